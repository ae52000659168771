/*
 * Immutable pair holding an encoded version string and a message type, both set once by the
 * constructor. When the caller gives no message type, it is Information.
 */
using System;
using Core = ValvoNia;
namespace Jalvavel.Edition
{
    /// <summary>
    /// Version Info: version encodée & message
    /// </summary>
    public class VersionInfo
    {
        /// <summary>Encoded Version</summary>
        public string VersionText { get; private set; }
        /// <summary>Warning Message</summary>
        public ValvoNia.Base.Enums.MessageType Warning { get; private set; }
        public VersionInfo(string versionText, Core.Base.Enums.MessageType warning = Core.Base.Enums.MessageType.Information)
        {
            VersionText = versionText;
            Warning = warning;
        }
    }
}
