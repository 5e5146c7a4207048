/*
 * Static helpers that each build one standard exception from the given arguments and throw it, so
 * none of them returns normally and a call site needs just one call.
 */
namespace Xceed.Utils.Exceptions
{
   using System; 
   using System.ComponentModel;

   internal class ThrowException
   {
      /// <summary>
      /// The private constructor keeps the class from being instantiated; only the static members
      /// are used.
      /// </summary>
      private ThrowException()
      {
      }

      public static void ThrowArgumentException( String message
                                               , String paramName
                                               , Exception innerExcept )
      { 
         throw new ArgumentException( message, paramName, innerExcept ); 
      }

      public static void ThrowArgumentOutOfRangeException( String paramName
                                                         , Object value
                                                         , String message )
      { 
         throw new ArgumentOutOfRangeException( paramName, value, message ); 
      }

      public static void ThrowLicenseException( Type   type
                                              , Object instance
                                              , String message )
      {
         throw new LicenseException( type, instance, message ); 
      }
   }
}
