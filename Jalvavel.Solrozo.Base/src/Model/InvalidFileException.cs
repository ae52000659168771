/*
 * Exception for an invalid file extension with a fixed message; the second constructor also passes
 * caller-supplied details, and the protected one rebuilds an instance from serialization data.
 */
using System;
using System.Runtime.Serialization;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base;

namespace Jalvavel.Solrozo.Base.Model
{
    [Serializable]
    public class InvalidFileException : BaseException
    {
        public InvalidFileException() : base("File extension not valid !", ExceptionType.Unexpected) { }

        public InvalidFileException(string details) : base(null, "File extension not valid !", details, ExceptionType.Unexpected) { }

        protected InvalidFileException(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext) { }
    }
}
