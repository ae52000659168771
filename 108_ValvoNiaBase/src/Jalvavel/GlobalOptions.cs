using System;
using System.Xml.Serialization;
using ValvoNia.Base.Enums;

namespace ValvoNia.Base
{
    /// <summary>
    /// The general options of the local settings file (the GlobalOptions element).
    /// </summary>
    [Serializable]
    [XmlRoot("GlobalOptions")]
    public class GlobalOptions : ICloneable
    {
        /// <summary>
        /// Level of the log written by Log.
        /// </summary>
        public LogLevel LogLevel { get; set; }

        /// <summary>
        /// Size in kilobytes above which the log file rolls over; zero or less uses the default.
        /// </summary>
        public int MaxLogFileSize { get; set; }

        public bool WriteInLogFile { get; set; }

        public bool UseProxy { get; set; }

        public string ProxyUserName { get; set; }

        public string ProxyUserPassword { get; set; }

        public SearchEngine SearchEngine { get; set; }

        /// <summary>
        /// Version of the plate-nesting application chosen in the local settings (ActcutManager reads it, the local
        /// settings screen writes it).
        /// </summary>
        public ActcutVersion ActcutVersion { get; set; }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
