namespace QuavoRio.ExportXML
{
    /// <summary>
    /// The texts ExportXML reads; no part holds the class. Messages and log texts are translation keys, each its own name
    /// (TradWord shows an untranslated key in capitals); the other values are marked.
    /// </summary>
    internal static class ProjectTranslation
    {
        internal const string ApplicationStart = "ApplicationStart";
        internal const string DoYouWantToContinue = "DoYouWantToContinue";
        // Mark (chosen).
        internal static readonly string Done = string.Empty;
        internal const string Export = "Export";
        internal const string ExportCancelled = "ExportCancelled";
        // The tool's first arguments, before -ExportType (chosen: none).
        internal static readonly string ExportXmlArguments = string.Empty;
        internal const string ImportMessage = "ImportMessage";
        // Mark (chosen).
        internal const string LaunchedMessage = " ...";
        internal const string MessageEmptyModel = "MessageEmptyModel";
        internal const string MessageIncorrectProgramVersion = "MessageIncorrectProgramVersion";
        internal const string MessageInvalidModelName = "MessageInvalidModelName";
        // Mark (chosen).
        internal const string MessageLaunch = " ...";
        internal const string MessageNumberingNotUpToDate = "MessageNumberingNotUpToDate";
        internal const string MessageSelectAssemblies = "MessageSelectAssemblies";
        internal const string MessageSelectionEmpty = "MessageSelectionEmpty";
        internal const string ModelChecking = "ModelChecking";
        internal const string ModelEmpty = "ModelEmpty";
        internal const string ModelIncompatible = "ModelIncompatible";
        internal const string ModelNotConnected = "ModelNotConnected";
        internal const string NumberOfAssemblyType = "NumberOfAssemblyType";
        // The module name of the log lines (chosen).
        internal const string Program = "ExportXML";
        internal const string SelectionEmpty = "SelectionEmpty";
        internal const string StartExportModel = "StartExportModel";
        internal const string TS__ApiNotConnected = "TS__ApiNotConnected";
        internal const string TS__ApiNull = "TS__ApiNull";
        internal const string TS__EndOfPrecessExportXML = "TS__EndOfPrecessExportXML";
        internal const string TS__ExportCancelled = "TS__ExportCancelled";
        internal const string TS__ExportModelNotManaged = "TS__ExportModelNotManaged";
        internal const string TS__ExportXmlMissing = "TS__ExportXmlMissing";
        internal const string TS__ExportXmlPath = "TS__ExportXmlPath";
        internal const string TS__ExportXmlProcess = "TS__ExportXmlProcess";
        internal const string TS__LaunchProcessExportXml = "TS__LaunchProcessExportXml";
        internal const string TS__ModelEmpty = "TS__ModelEmpty";
        internal const string TS__ModelIncompatible = "TS__ModelIncompatible";
        internal const string TS__ModelNotConnected = "TS__ModelNotConnected";
        internal const string TS__ModelNumberingNotUpToDate = "TS__ModelNumberingNotUpToDate";
        internal const string TS__NumberOfAssemblyType = "TS__NumberOfAssemblyType";
        internal const string TS__SelectionEmpty = "TS__SelectionEmpty";
        internal const string TS__TsVersion = "TS__TsVersion";
        internal const string TeklaInstalled = "TeklaInstalled";
        internal const string TeklaModelNumberingNotUpToDate = "TeklaModelNumberingNotUpToDate";
        internal const string TeklaNeeded = "TeklaNeeded";
        // The zeros ProcessXmlExport removes from the program version.
        internal const string ZeroChar = "0";
    }

    /// <summary>
    /// The marks ExportXML puts around the lines it adds to the progress window's log; no part holds the class (chosen).
    /// </summary>
    internal static class Translation
    {
        internal const string Error = "   ! ";
        internal const string Warning = "   ";
        internal const string Information = "   ";
        internal const string Point = ".";
        internal const string TwoPoints = " : ";
    }

    /// <summary>
    /// The plug-in name ExportXML passes to the outside export tool (-PluginName); no part holds the class (chosen: this
    /// assembly's name).
    /// </summary>
    internal static class Configuration
    {
        internal const string AppName = "QuavoRio";
    }
}
