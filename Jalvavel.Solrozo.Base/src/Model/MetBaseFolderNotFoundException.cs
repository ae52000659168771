/*
 * Signals that the Met_Base folder is missing, with a fixed message, no caller details and the
 * Unexpected classification.
 */
using System;
using System.Runtime.Serialization;
using ValvoNia.Base.Exceptions;

namespace Jalvavel.Solrozo.Base.Model
{
    /// <summary>
    /// Raised when the Met_Base folder is absent.
    /// </summary>
    [Serializable]
    public class MetBaseFolderNotFoundException : BaseException
    {
        public MetBaseFolderNotFoundException() : base("Met_Base folder not found !", ExceptionType.Unexpected) { }

        /// <summary>
        /// The runtime serializer calls this to rebuild the exception, and it only forwards to the
        /// base because this class adds no fields of its own.
        /// </summary>
        protected MetBaseFolderNotFoundException(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext) { }
    }
}
