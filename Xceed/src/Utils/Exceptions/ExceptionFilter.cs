namespace Xceed.Utils.Exceptions
{
   using System;

   /// <summary>
   /// Tells which exceptions a library call lets through as they are; the caller wraps any other
   /// failure in its own internal exception.
   /// </summary>
   internal class ExceptionFilter
   {
      private ExceptionFilter()
      {
      }

      public static bool IsPublicException( Exception exception )
      {
         // The caller's own argument errors, and running out of memory.
         return ( exception is ArgumentException )
             || ( exception is OutOfMemoryException );
      }
   }
}
