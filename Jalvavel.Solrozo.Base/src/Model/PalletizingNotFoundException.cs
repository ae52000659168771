/*
 * Defines an exception type whose two public constructors both call BaseException with
 * ExceptionType.Warning, either alone or with a message.
 */
using System;
using System.Runtime.Serialization;
using ValvoNia.Base.Exceptions;

namespace Jalvavel.Solrozo.Base.Model
{
    [Serializable]
    public class PalletizingNotFoundException : BaseException
    {
        public PalletizingNotFoundException() : base(ExceptionType.Warning)
        {
        }

        public PalletizingNotFoundException(string message) : base(message, ExceptionType.Warning)
        {

        }

        /// <summary>
        /// Serialization constructor that goes with the Serializable attribute; it hands the stored
        /// data straight to the base class.
        /// </summary>
        protected PalletizingNotFoundException(SerializationInfo serializationInfo,
            StreamingContext streamingContext) :base(serializationInfo, streamingContext)
        {
            
        }
    }
}
