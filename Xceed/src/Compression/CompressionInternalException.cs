namespace Xceed.Compression
{
    using System;

    /// <summary>
    /// The exception that is thrown when an internal exception occurs inside the
    /// compression library.
    /// </summary>
    public class CompressionInternalException : CompressionException
    {
        /// <summary>
        /// Used when a non-public exception is wrapped.
        /// </summary>
        const string m_defaultMessage = "An unexpected internal failure occurred in the compression engine.";

        /// <summary>
        /// Initializes a new instance of the <see cref="CompressionInternalException"/> class. 
        /// </summary>
        public CompressionInternalException()
            : base(m_defaultMessage)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompressionInternalException"/> class. 
        /// </summary>
        public CompressionInternalException(Exception inner)
            : base(m_defaultMessage, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompressionInternalException"/> class. 
        /// </summary>
        public CompressionInternalException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompressionInternalException"/> class. 
        /// </summary>
        public CompressionInternalException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
