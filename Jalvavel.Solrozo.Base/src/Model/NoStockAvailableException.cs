/*
 * Exception for when no stock is available, passing null, a fixed text, caller-supplied details
 * and the Unexpected type to the base, plus a deserialization constructor.
 */
using System;
using System.Runtime.Serialization;
using ValvoNia.Base.Exceptions;

namespace Jalvavel.Solrozo.Base.Model
{
    [Serializable]
    public class NoStockAvailableException : BaseException
    {
        public NoStockAvailableException(string details) : base(null, "No stock available", details, ExceptionType.Unexpected) { }

        protected NoStockAvailableException(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext) { }
    }
}
