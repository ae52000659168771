namespace Jalvavel.Solrozo.Base
{
    // Names that SolrozoHelper, SolrozoPathHelper and ActcutManager read and that no piece of SolrozoConstants holds.
    // Values are chosen: each name equal to itself, unless the name or a member beside it shows the value (noted).
    public static partial class SolrozoConstants
    {
        /// <summary>The property names of the nester's zone and clamp results, which the 4.1.2 R2 CAM wrapper (102) reads by
        /// reflection (the names the 4.1.2 R1 wrapper (178) reads them by).</summary>
        public static class IPnZone
        {
            public const string Prop_Length = "Length";
            public const string Prop_Width = "Width";
            public const string Prop_Position = "Position";
            public const string Prop_Clamps = "Clamps";
        }
        public static class IPnClamp
        {
            public const string Prop_IsActive = "IsActive";
            public const string Prop_Position = "Position";
        }
        public const string BarCodeSolrozoQuotes = "\"";  // the quotes stripped from a bar code description (the name shows it)
        public const string Begintools = "Begintools";
        public const string Commentenddelim = "Commentenddelim";
        public const string Commentstartstr = "Commentstartstr";
        public const string Drrsuffix = "Drrsuffix";
        public const string Fullreplacementname = "Fullreplacementname";
        public const string JollyProp = "JOLLYPROP";  // compared with an upper-cased field
        public const string Jumpedreplacementname = "Jumpedreplacementname";
        public const string Replacementstock = "Replacementstock";
        public const string Tuningstartstr = "Tuningstartstr";
        public const string Ureanotation = "Ureanotation";

        public static class NameCodes
        {
            public const string SafeUnderOneMeterBoring = "SafeUnderOneMeterBoring";  // the tool name AgiApplication's tool reading compares with
        }

        public static partial class Common
        {
            public const string Actcut3DServiceName = "Actcut3DServiceName";
            public const string ActcutService2020Name = "ActcutService2020Name";
            public const string ActcutServiceXXXXName = "ActcutServiceXXXXName";
            public const string Bin = "Bin";  // as MaintenancePlanProcess (082) names the program folder (Bin)
            public const string BinX86 = "BinX86";
            public const string DoubleQuote = "\"";  // the name shows it
            public const string NotepadPath = "notepad.exe";  // the name shows it
            public const string Software = "SOFTWARE\\";  // the name shows it; a sub key follows
            public const string SoftwareWow6432Node = "SOFTWARE\\Wow6432Node\\";  // as MaintenancePlanProcess (082) spells it
        }

        public static partial class DprFile
        {
            /// <summary>The same as Extension.</summary>
            public const string FileExtension = Extension;
        }

        public static partial class Registry
        {
            public const string ActcutInstallPath = "ActcutInstallPath";
            public const string ActcutModelName = "ActcutModelName";
            public const string ActcutVersion = ActcutVersionKeyPrefix;  // followed by the version's description, like ActcutVersionKeyPrefix
            public const string CurrentUserActcut = "CurrentUserActcut";
            public const string InstallLocation = "InstallLocation";  // as MaintenancePlanProcess (082) names it (KeyInstallLocation)
            public const string RootActcut = "RootActcut";
            public const string SolrozoModelName = "SolrozoModelName";
            public const string Uninstall = "Uninstall";
            public const string UninstallRegistrykey = "UninstallRegistrykey";
        }

        public static class BarFile
        {
            public const string FileExtension = ".bar";  // the name shows it
            public const string PlateNestingFileExtension = "PlateNestingFileExtension";
        }

        public static class DxfFile
        {
            public const string FileExtension = ".dxf";  // the name shows it
        }

        public static class Emf
        {
            public const string AGIFIleExtension = Common.AgiExtension;  // the name shows it
        }

        public static class Mef
        {
            public const string CtnFileWildcardExtension = "CtnFileWildcardExtension";
            public const string MetCnFile = "MetCnFile";
            public const string MetCnFileName = "MetCnFileName";
            public const string MetCommonFolderName = "MetCommonFolderName";
            public const string MetIniFolderName = "MetIniFolderName";
            public const string MetOffcutFolderName = "MetOffcutFolderName";
            public const string MetOriFolderName = "MetOriFolderName";
            public const string MetPartFolderName = "MetPartFolderName";
            public const string MetResultFolderName = "MetResultFolderName";
            public const string MetRscFolderName = "MetRscFolderName";
            public const string MetWorkDocFolderName = "MetWorkDocFolderName";
            public const string NesBonFileExtension = "NesBonFileExtension";
            public const string WsResourcesPath = "WsResourcesPath";
        }

        public static class Notepad
        {
            public const string Exe = "notepad.exe";  // the name shows it
            public const string RegistryKey = "RegistryKey";
        }

        public static class Tube
        {
            public const string TubeBaseFolder = "TubeBaseFolder";
            public const string TubeWorkshopSheetFolderName = "TubeWorkshopSheetFolderName";
        }
    }
}
