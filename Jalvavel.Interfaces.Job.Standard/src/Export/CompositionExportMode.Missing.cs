// Written from its callers (ExportOptions, FormExportOptionsManager, Export's row layout); no piece holds it.
namespace Jalvavel.Interfaces.Job.Standard.Export
{
    /// <summary>Where the export writes a bar's parts (values chosen).</summary>
    public enum CompositionExportMode
    {
        /// <summary>The first part on the bar's row, each further part on the next row.</summary>
        SameLine = 0,
        /// <summary>The bar on its own row, its parts on the rows below it.</summary>
        Below = 1,
        /// <summary>All the bar's parts on the bar's row, one part-column group after another.</summary>
        Combined = 2,
    }
}
