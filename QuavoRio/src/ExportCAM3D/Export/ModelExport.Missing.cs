namespace QuavoRio.ExportCAM3D.Export
{
    public partial class ModelExport
    {
        // The method and file names ExportModel logs under; no piece holds them (chosen).
        private const string Meth = "ExportModel";
        private const string File = "ModelExport";
    }

    /// <summary>
    /// The translation keys of the model export's steps, which ModelExport reads; no part holds the class.
    /// Each key is its own name (TradWord shows an untranslated key in capitals).
    /// </summary>
    internal static class TradConstExpCAM3D
    {
        internal const string ApiNull = "ApiNull";
        internal const string AssCount = "AssCount";
        internal const string AssLocked = "AssLocked";
        internal const string ExportModel = "ExportModel";
        internal const string GetAddress = "GetAddress";
        internal const string GetCustomer = "GetCustomer";
        internal const string GetGeometry = "GetGeometry";
        internal const string GetLotting = "GetLotting";
        internal const string GetPartsFolds = "GetPartsFolds";
        internal const string GetProjAddress = "GetProjAddress";
        internal const string GetProjectStructure = "GetProjectStructure";
        internal const string Lot = "Lot";
        internal const string Lotting = "Lotting";
        internal const string ModelError = "ModelError";
        internal const string NoPackageCode = "NoPackageCode";
        internal const string ParCount = "ParCount";
        internal const string ParLocked = "ParLocked";
        internal const string PartsFolds = "PartsFolds";
        internal const string ProjInfoNull = "ProjInfoNull";
        internal const string Summary = "Summary";
    }

    /// <summary>
    /// The pieces ModelExport builds its progress-log lines from: translation keys (their own names) and the marks
    /// around them (chosen); no part holds the class.
    /// </summary>
    internal static class TradConstMess
    {
        internal const string Assemblies = "Assemblies";
        internal const string Parts = "Parts";
        internal const string Exported = "Exported";
        internal const string Part = "   ";
        internal const string Begin = "   ";
        internal const string PartDot = "   . ";
        internal const string EndPart = "...";
        internal const string Number = "   ";
        internal const string IsoColon = " : ";
        internal const string TwoPoints = " : ";
        internal const string Colon = ": ";
        internal const string Dash = " - ";
        internal const string Space = " ";
    }
}
