namespace Jalvavel.Solrozo.Base
{
    public class SolrozoCamConstants
    {
        /// <summary>
        /// Extensions are given without a leading dot, so callers must add it.
        /// </summary>
        public const string BackupFileExt = "dbBackup";

        public const string PartialBackupFileExt = "SolrozoCam";

        public const string MachinesBackupFileExt = "Machines";
        
        public const string DumpMaxDelayWarning = "DumpMaxDelayWarning";
        /// <summary>
        /// Paired with the DumpMaxDelayWarning key; the unit is not set here.
        /// </summary>
        public const int DumpMaxDelayWarningValue = 30;

        /// <summary>
        /// The cutting tools the 4.1.3 drafter (042) names: connect tools are told by the prefix of their name, and the drill made
        /// before a through hole is cut has its own tool code (values chosen).
        /// </summary>
        public static class CuttingToolInfo
        {
            public const string ToolConnectPrefix = "CON_";
            public const string BeforeThroughConnectDrill = "CON_PREDRILL";
        }

        public static class SolrozoCam
        {
            public const string SolrozoCamDefaultModelName = "SteelProject";

            /// <summary>
            /// Wildcard pattern for file filters, matching any name ending in .CAM.
            /// </summary>
            public const string CAMFileFilter = "*.CAM";
        }

        public static class Binaries
        {
            public const string ExeActcut = "Wpm.Implement.Editor.exe";

            public const string ExeRscEditor = "RscEditor.exe";

            public const string Drafter = "Drafter.exe";

            /// <summary>
            /// Not a file name with an extension like the others.
            /// </summary>
            public const string ExeLicenceApi ="SolrozoCam";

        }

        public static class Drafter
        {
            /// <summary>
            /// Whether an exported part is created anew or replaces an existing one.
            /// </summary>
            public enum ExportPartAction
            {
                Create,
                Update,
                // The 4.1.0 wrapper's (067) part export: a preview only, and the rollback of an automatic machining that
                // deleted the machinable part.
                CreatePreviewOnly,
                RollBackAutoMachinableDelete
            }
        }

        /// <summary>
        /// Const value
        /// </summary>
        public static class MaterialParameter
        {


            /// <summary>
            /// Gap for part to nearest cutting
            /// </summary>
            public const string DefaultGap = "STANDARD_GAP";

            /// <summary>
            /// Gap for part to other part fix segment cutting
            /// </summary>
            public const string DefaultSkeletonGap = "SKELETON_GAP";

            /// <summary>
            /// Format left
            /// </summary>
            public const string DefaultSheetLeft = "FORMAT_LEFT_GAP";

            /// <summary>
            /// Format right
            /// </summary>
            public const string DefaultSheetRight = "FORMAT_RIGHT_GAP";

            /// <summary>
            /// Format top
            /// </summary>
            public const string DefaultSheetTop = "FORMAT_TOP_GAP";

            /// <summary>
            /// Format bot;
            /// </summary>
            public const string DefaultSheetBottom = "FORMAT_BOTTOM_GAP";

            /// <summary>
            /// Kerf parameter
            /// </summary>
            public const string CommonCut = "KERF";
        }

        public static class Registry
        {
            public const string SolrozoCamKey = "WPM";

            /// <summary>
            /// Value names below are stored under SolrozoCamPath.
            /// </summary>
            public const string LastModelDatabaseNameKey = "LastModelDatabaseName";

            public const string LastUserIdKey = "LastUserId";

            /// <summary>
            /// Subkey for user settings; its last segment matches SolrozoCamKey.
            /// </summary>
            public const string SolrozoCamPath = @"SOFTWARE\Solrozo\WPM";

            /// <summary>
            /// Wow6432Node is the 32-bit registry view on 64-bit Windows, so this path is only
            /// found there; the GUID key names the uninstall entry.
            /// </summary>
            public const string SolrozoCamSetupPath = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{8615992D-F681-48C8-8723-98EEC95EF22D}_is1";

            /// <summary>
            /// Value name read under SolrozoCamSetupPath for the install folder.
            /// </summary>
            public const string SetupPathNameKey = "InstallLocation";

            public const string SetupVersion ="SetupVersion";
        }
    }
}
