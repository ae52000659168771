/*
 * Defines a base exception for a missing Solrozo executable and three subclasses, one per
 * application, each fixing the executable name in its message. GetException picks the subclass
 * from an ActcutApplication value and passes the optional version on, so callers need not choose
 * the type themselves.
 */
using System;
using System.Runtime.Serialization;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Enums;


namespace Jalvavel.Solrozo.Base.Model
{
    [Serializable]
    public class SolrozoApplicationNotFoundException : BaseException
    {
        /// <summary>
        /// Any value other than the three matched cases returns ActcutNotFoundException with a null
        /// version, so a version given here is dropped from the message.
        /// </summary>
        public static SolrozoApplicationNotFoundException GetException(ActcutApplication actcutApplication, ActcutVersion? actcutVersion = null)
        {
            switch (actcutApplication)
            {
                case ActcutApplication.Actcut:
                    return new ActcutNotFoundException(actcutVersion);
                case ActcutApplication.RscEditor:
                    return new RscEditorNotFoundException(actcutVersion);
                case ActcutApplication.Drafter:
                    return new DrafterNotFoundException(actcutVersion);
            }


            // Should never happen...
            return new ActcutNotFoundException(null);
        }



        #region CONSTRUCTORS

        /// <summary>
        /// Constructor
        /// </summary>
        public SolrozoApplicationNotFoundException()
            : base(ExceptionType.Unexpected)
        {
        }
        /// <summary>
        /// Constructor to use for deserialisation
        /// </summary>
        /// <param name="serializationInfo"></param>
        /// <param name="streamingContext"></param>
        protected SolrozoApplicationNotFoundException(SerializationInfo serializationInfo, StreamingContext streamingContext)
          : base(serializationInfo, streamingContext)
        {
        }

        /// <summary>
        /// Shared by the subclasses to build the message: the name, then a space and the version
        /// when one is given, then " was not found...". For example, a null version with "Solrozo
        /// Drafter.exe" gives "Solrozo Drafter.exe was not found...".
        /// </summary>
        protected SolrozoApplicationNotFoundException(ActcutVersion? actcutVersion, string applicationName)
            : base(null, applicationName, applicationName + (actcutVersion == null ? "" : " " + actcutVersion) + " was not found...", ExceptionType.Unexpected)
        {
        }


        #endregion CONSTRUCTORS

    }

    [Serializable]
    public class ActcutNotFoundException : SolrozoApplicationNotFoundException
    {
        public ActcutNotFoundException(ActcutVersion? actcutVersion)
            : base(actcutVersion, "Solrozo Actcut.exe")
        {
        }
        /// <summary>
        /// Each subclass declares its own serialization constructor because constructors are not
        /// inherited, and deserialization looks for one on the concrete type.
        /// </summary>
        protected ActcutNotFoundException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }

    }

    /// <summary>
    /// Same pattern as ActcutNotFoundException, with the RscEditor executable name fixed in the
    /// message.
    /// </summary>
    [Serializable]
    public class RscEditorNotFoundException : SolrozoApplicationNotFoundException
    {
        public RscEditorNotFoundException(ActcutVersion? actcutVersion)
            : base(actcutVersion, "Solrozo RscEditor.exe")
        {
        }
        protected RscEditorNotFoundException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }

    }

    [Serializable]
    public class DrafterNotFoundException : SolrozoApplicationNotFoundException
    {
        public DrafterNotFoundException(ActcutVersion? actcutVersion)
            : base(actcutVersion, "Solrozo Drafter.exe")
        {
        }
        protected DrafterNotFoundException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }

    }

}
