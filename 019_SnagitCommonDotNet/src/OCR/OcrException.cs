using System;
using System.Runtime.Serialization;

namespace SnagitCommonDotNet.OCR
{
    /// <summary>
    /// Exception class containing details about the OCR failure.
    /// </summary>
    [Serializable]
    public class OcrException : Exception
    {
        /// <summary>
        /// Standard constructor
        /// </summary>
        public OcrException() { }

        /// <summary>
        /// Wraps engine failures thrown on the worker thread.
        /// </summary>
        public OcrException(string message) : base(message) { }

        public OcrException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Serialization constructor required by [Serializable] exception types.
        /// </summary>
        protected OcrException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
