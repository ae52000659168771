/*
 * Exception for a technology resource folder that cannot be found; the message joins the TradWord
 * text for the executable name with the technology in parentheses and " was not found...".
 */
using System;
using System.Runtime.Serialization;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base;

namespace Jalvavel.Solrozo.Base.Model
{
    [Serializable]
    public class TechnologyResourcesFolderNotFoundException : BaseException
    {
        public TechnologyResourcesFolderNotFoundException(string technology) : base(null, 
                                    "Technology resource folder not found !", 
                                    Traduction.TradWord("Solrozo_Actcut.exe") + " (" + technology + ") was not found...", 
                                    ExceptionType.Unexpected) { }

        protected TechnologyResourcesFolderNotFoundException(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext) { }
    }
}
