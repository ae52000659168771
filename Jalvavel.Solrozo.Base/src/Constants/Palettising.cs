/*
 * Names used by the palletizing side: the app-data root folder, the executable, subfolder names, a
 * registry subkey, file names and patterns, XPath expressions into the layout and settings XML,
 * and user configuration keys. Because they sit in nested static classes, several groups can each
 * have a member named Layout, so every use must be qualified.
 */
namespace Jalvavel.Solrozo.Base.Constants
{
    public static class Palettising
    {
        public static class AppData
        {
            public const string AppDataRoot = "VALBEREN_S.r.l";
        }

        public static class Binaries
        {
            public const string ExePalletizing = "Sortware.exe";
        }

        public static class Folders
        {
            public const string ContextPalletFolderName = "Pallet";
            public const string ContextResulFolderName = "Resul";
            public const string ContextPartFolderName = "Parts";
            public const string ContextCNFolderName = "Cn_Pallet";
            public const string Layout = "Layouts";
            public const string CellElement = "CellElements";
        }

        public static class Registry
        {
            /// <summary>
            /// This is a relative subkey path. In the Windows shell-verb layout, the default value
            /// of a shell\open\command key holds the command line that opens files of that ProgID.
            /// </summary>
            public const string AppPath = @"Classes\SortwareJobProgId\shell\open\command";
        }

        public static class File
        {
            public const string AppName = "Sortware";
            /// <summary>
            /// It contains a * wildcard, so it is a search pattern and not a literal file name.
            /// </summary>
            public const string JobFileFilterPrefix = "Job*_";
            public const string JobFileExtension = ".job";
            public const string Setting = "Settings.xml";
            public const string Layout = "layout.xml";
        }

        public static class Layout
        {
            /// <summary>
            /// The // prefix makes this XPath match the element at any depth in the document, and
            /// the same holds for both Settings paths.
            /// </summary>
            public const string NCExporterAlgorithm = "//NCExporterAlgorithm";
            public const string NCExporterAlgorithm_ExportPath = "Property";
        }

        public static class Settings
        {
            public const string NestingsFilePath = "//NestingsFilePath";
            public const string ProjectsFilePath = "//ProjectsFilePath";
        }

        #region Clef de configuration résultat CUserCfg.Instance

        public static class UserConfig
        {
            public const string Language = "language";
            public const string Layout = "layout";
            public const string DataPath = "datapath";
        }

        #endregion
    }
}
