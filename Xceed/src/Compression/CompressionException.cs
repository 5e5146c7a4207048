namespace Xceed.Compression
{
    using System.IO;
    using System;

    /// <summary>
    /// The exception that is thrown when an exception occurs during a
    /// compression event.
    /// </summary>
    public class CompressionException : System.IO.IOException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompressionException"/> class. 
        /// </summary>
        public CompressionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompressionException"/> class. 
        /// </summary>
        public CompressionException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
