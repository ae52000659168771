namespace ValvoNia.Base
{
    // Options of another version's local settings file that Jalvavel.Forms.Base's local settings screen (112) shows and
    // writes; written from that screen, each kept as set.
    public partial class GlobalOptions
    {
        /// <summary>Whether the Tekla link is used; its version row is enabled only while it is set.</summary>
        public bool UseTeklaLink { get; set; }

        /// <summary>The Tekla version chosen, by its TeklaVersion name.</summary>
        public string TeklaVersion { get; set; }

        /// <summary>Folder of the Minosse simulation, offered with the 3D robot simulation.</summary>
        public string SimulationMinosseFolder { get; set; }

        public bool DisableWebServiceTest { get; set; }

        /// <summary>Whether lengths are shown in inches only, without millimetres.</summary>
        public bool DisplayInchesOnly { get; set; }

        public bool KeepProjectManagerConfig { get; set; }

        public bool KeepFabjobManagerConfig { get; set; }

        public bool ReportFolderForUser { get; set; }
    }
}
