using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Nomenclature.Import
{
    /// <summary>
    /// The Excel BOM import's options manager, which did not come with the commit; written from ExcelBomImport.ShowDialogOptions
    /// and FormImportOptionsManager, whose steps it takes over its own screen FormImportExcelOptions (format, sheet, first
    /// line, CSV separator, the columns of each BOM field, the excluded rows and the tree of the file's parts).
    /// </summary>
    public class FormImportExcelOptionsManager : FormBaseOptionsManager<FormImportExcelOptions>
    {
        public FormImportExcelOptionsManager(ExcelBomImportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            CadParamsHelper<FormImportExcelOptions>.UpdateForm(this.Form);

            this.Form.ExcelImportOptions = options;
            this.Form.UpdateForm();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.UnhandleEvents();
        }

        protected override void Accept()
        {
            if (this.Form.Verify())
            {
                if (CadParamsHelper<FormImportExcelOptions>.ContainsCadParams(this.Form))
                {
                    CadParamsHelper<FormImportExcelOptions>.GetMacroParamsControl(this.Form).SaveParams();
                    CadParamsHelper<FormImportExcelOptions>.GetAnalysisParamsControl(this.Form).SaveParams();
                }

                base.Accept();
            }
        }
    }
}
