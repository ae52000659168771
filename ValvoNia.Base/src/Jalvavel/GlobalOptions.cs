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
    public partial class GlobalOptions : ICloneable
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

        /// <summary>
        /// Whether closing the main window with a screen open asks for confirmation (the local settings screen writes it).
        /// </summary>
        public bool AskBeforeExit { get; set; }

        /// <summary>
        /// Whether the 3D robot simulation is offered (the local settings screen writes it; the main window clears it when
        /// no robot feature is licensed).
        /// </summary>
        public bool UseSimulationRobot3D { get; set; }

        /// <summary>
        /// Folder of the 3D robot simulation that 082's nesting time calculation (TimeCalcNestingProcess) hands to its
        /// time calculator.
        /// </summary>
        public string SimulationRobot3DFolder { get; set; }

        /// <summary>
        /// How often the updater (120's UpdateChecker) looks for a new version; the local settings screen reads and writes it.
        /// </summary>
        public UpdateIntervalChecking UpdateIntervalChecking { get; set; }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
