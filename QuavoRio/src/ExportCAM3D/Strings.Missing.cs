namespace ValvoNia.Resources
{
    /// <summary>
    /// The texts ExportCAM3D reads through <c>using static ValvoNia.Resources.Strings</c>; no part holds the class.
    /// Messages are translation keys (TradWord shows an untranslated key in capitals), so each key is its own name.
    /// The file name pieces are chosen: Import4D reads back the ".cam3d" files the export writes.
    /// </summary>
    internal static class Strings
    {
        // File names (chosen).
        internal const string ExportCAM3DElt002 = "_";
        internal const string ExportCAM3DElt005U1 = ".cam3d";
        internal const string ExportCAM3DElt007 = "/";
        internal const string ExportCAM3DElt008 = "\\";
        internal const string ExportCAM3DElt009 = ".cam3d";
        internal const string CadOptionsBasDeDonneesCAMpa = "BaseData.cam3d";
        internal const string CadOptionsBasDeDonneesCAMpb = "BaseData.cam3d";
        internal const string PluginNameAction = "ExportCAM3D";
        internal const string PlateMark = "PL";

        // Messages (translation keys).
        internal const string ExportCAM3DElt004 = "ExportCAM3DElt004";
        internal const string Cam3DNullLog = "Cam3DNullLog";
        internal const string Cam3DPhaseNullLog = "Cam3DPhaseNullLog {0}";
        internal const string CreationOfMessage = "CreationOfMessage";
        internal const string DeselectOBJSMsg = "DeselectOBJSMsg";
        internal const string DoYouWantToContinueMsg = "DoYouWantToContinueMsg";
        internal const string EmptySelectionMsg = "EmptySelectionMsg";
        internal const string ExportAbortedLog = "ExportAbortedLog";
        internal const string ExportAbortedMsg = "ExportAbortedMsg";
        internal const string FinishMark = "FinishMark";
        internal const string GlobalCoordinateSystemMsg = "GlobalCoordinateSystemMsg";
        internal const string ModelNameFault = "ModelNameFault";
        internal const string NoActiveViewMsg = "NoActiveViewMsg";
        internal const string NothingToExportMsg = "NothingToExportMsg";
        internal const string NumberingNotUpToDateMsg = "NumberingNotUpToDateMsg";
        internal const string ObsoleteTeklaVersionMsg = "ObsoleteTeklaVersionMsg";
        internal const string Project = "Project";
        internal const string TeklaOptionsReadingDone = "TeklaOptionsReadingDone";
        internal const string TeklaOptionsReadingFault = "TeklaOptionsReadingFault";
        internal const string TeklaStructuresOptions = "TeklaStructuresOptions";
        internal const string TradLowerCasePage = "TradLowerCasePage";
        internal const string TradOftener = "TradOftener";
        internal const string FunctionFailurePage = "FunctionFailurePage";
    }
}
