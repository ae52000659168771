namespace Jalvavel.Interfaces.Plm.Nomenclature.Import
{
    /// <summary>
    /// The Excel BOM import's options manager, which did not come with the commit; written from ExcelBomImport.ShowDialogOptions.
    /// Its screen FormImportExcelOptions is out of the build (its tree view ElnoRa.Data.Cad.Cam3DTreeviewControl and its
    /// ExcelViewer are in no part), so it opens the BOM options screen that FormImportExcelOptions derives from, over the
    /// Excel options (format, sheet, first line, CSV separator and column properties are edited there).
    /// </summary>
    public class FormImportExcelOptionsManager : FormImportOptionsManager
    {
        public FormImportExcelOptionsManager(ExcelBomImportOptions options, bool isReadOnly)
            : base(options, isReadOnly)
        {
        }
    }
}
