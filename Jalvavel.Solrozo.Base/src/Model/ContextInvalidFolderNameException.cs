/*
 * Exception for an invalid folder name; it passes null, a fixed text, a message made of the
 * TradWord text with the folder name in parentheses, and the Unexpected type to the base.
 */
using System;
using System.Runtime.Serialization;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base;

namespace Jalvavel.Solrozo.Base.Model
{
    [Serializable]
    public class ContextInvalidFolderNameException : BaseException
    {
        public ContextInvalidFolderNameException(string folderName) : base(null,
                               "Met_Base folder has a constex folder not valid", 
                               Traduction.TradWord("Solrozo_Actcut.exe") + " (" + folderName + ") Folder name is invalid", 
                               ExceptionType.Unexpected) { } 

        protected ContextInvalidFolderNameException(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext) { } 
    }
}
