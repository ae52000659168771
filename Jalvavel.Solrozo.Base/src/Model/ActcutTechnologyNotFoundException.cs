/*
 * Defines two exceptions about Solrozo_Actcut.exe. The first reports a technology that could not
 * be found and keeps the technology name in a property. It writes that property into serialization
 * data and reads it back under the same "Technology" key. The second has a fixed message for when
 * no technology is active.
 */
using System;
using System.Runtime.Serialization;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base;

namespace Jalvavel.Solrozo.Base.Model
{
    [Serializable]
    public class ActcutTechnologyNotFoundException : BaseException
    {
        public string Technology { get; private set; }

        /// <summary>
        /// The message joins the TradWord text for the executable name, a space, the technology and
        /// " was not found..."; a null technology just leaves two spaces together.
        /// </summary>
        public ActcutTechnologyNotFoundException(string technology)
            : base(null, "Solrozo_Actcut.exe", Traduction.TradWord("Solrozo_Actcut.exe")+" "+technology+" was not found...", ExceptionType.Unexpected)
        {
            Technology = technology;
        }

        #region SERIALISATION
        protected ActcutTechnologyNotFoundException(SerializationInfo serializationInfo, StreamingContext streamingContext)
          : base(serializationInfo, streamingContext)
        {
            if(serializationInfo != null)
            {
                Technology = serializationInfo.GetString("Technology");
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            if (info != null)
            {
                info.AddValue("Technology", Technology);
            }
        }

        #endregion
    }

    [Serializable]
    public class ActcutNoActiveTechnologyException : BaseException
    {
        public ActcutNoActiveTechnologyException() : base("Solrozo_Actcut.exe was not started, launch it and load a technology from the Ini menu !", ExceptionType.Unexpected) { }

        protected ActcutNoActiveTechnologyException(SerializationInfo serializationInfo, StreamingContext streamingContext)
          : base(serializationInfo, streamingContext) { }
    }
}
