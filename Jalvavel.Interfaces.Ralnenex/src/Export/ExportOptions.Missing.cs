namespace Jalvavel.Interfaces.Ralnenex.Export
{
    // Written from its caller (Export.Name); no piece holds it.
    public partial class ExportOptions
    {
        /// <summary>The export's name in the link lists (chosen, as the import's "Import Interface Ralnenex").</summary>
        public const string ME = "Export Interface Ralnenex";
    }
}
