namespace Jalvavel.Solrozo.Base.Helpers
{
    /// <summary>
    /// Registry names and file markers that SolrozoHelper reads as Constants.X; no part holds this class.
    /// Values are chosen: each name equal to itself, unless the code around shows the value (noted).
    /// </summary>
    internal static class Constants
    {
        public const string BIN_FILE_EXTENSION = ".bin";  // the name shows it
        public const string DefaultRegKeys = "DefaultRegKeys";
        public const string REG_TECHNOLOGY_ = "REG_TECHNOLOGY";  // the caller adds the underscore
        public const string REG_TECHNO_COUNT = "REG_TECHNO_COUNT";
        public const string REG_XML_ROOT_NODE = "REG_XML_ROOT_NODE";
        public const string RNS_ACTIVCAD5PLM_DIR = "RNS_ACTIVCAD5PLM_DIR";
        public const string RNS_SOLROZO_DIR = "RNS_SOLROZO_DIR";
        public const string RegHKEYLocalMachine = "";  // the root SolrozoPathHelper.GetRegistryKey puts before SOFTWARE\ of the local machine hive, which it opens itself
        public const string RegNameSolrozoCutAppDir = "RegNameSolrozoCutAppDir";
        public const string RegNameSolrozoCutDefaultDrawingDefaultMeasure = "RegNameSolrozoCutDefaultDrawingDefaultMeasure";
        public const string RegNameSolrozoCutDefaultDrawingDefaultMeasureMacro = "RegNameSolrozoCutDefaultDrawingDefaultMeasureMacro";
        public const string RegNameSolrozoCutDefaultDrawingDir = "RegNameSolrozoCutDefaultDrawingDir";
        public const string RegNameSolrozoCutDefaultDrawingDirDefSubDir = "RegNameSolrozoCutDefaultDrawingDirDefSubDir";
        public const string RegNameSolrozoCutDefaultTechnology = "RegNameSolrozoCutDefaultTechnology";
        public const string RegNameSolrozoCutDialogSplashScreen = "RegNameSolrozoCutDialogSplashScreen";
        public const string RegNameSolrozoCutResourceDir = "RegNameSolrozoCutResourceDir";
        public const string RegSolrozoCutMachines = "RegSolrozoCutMachines";
        public const string RegSolrozoCutRoot = "RegSolrozoCutRoot";
        public const string RegSolrozoCutRootCurrentUser = "RegSolrozoCutRootCurrentUser";
        public const string TEMP_TEXT = "TEMP_TEXT";
        public const string AWARD_NAME = "{0}_{1}";  // the 3.10 library (014) formats it with the file date and the plate nesting id

        // The attribute the 3.9 library (148) links a nesting file's component to its new format under.
        public static class AGI_PROP_NAMES
        {
            public static class ElementIdSp
            {
                public const string Identifier = "Identifier";
            }
        }
    }
}
