/*
 * Connects an ImportOptions object to the import options dialog. The constructor binds the options
 * to the form, the Load handler fills the CAD parameter controls, and Accept saves those controls
 * and then calls base.Accept, but only when Verify returns true. HandleEvents and UnhandleEvents
 * attach and detach the Load handler together with the base handlers.
 */
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Solvivan.JobImport
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        ImportOptions importOptions;

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            CadParamsHelper<FormImportOptions>.UpdateForm(Form);

            importOptions = options;

            // The check boxes are bound through bsOptions to ImportOptions properties, so toggling
            // them writes straight into this instance.
            Form.bsOptions.DataSource = importOptions;
            Form.dstvOptionsControl1.DstvOptions = importOptions.dstvOption;
            Form.chkDeleteExistingMEF.Visible = importOptions.DeleteExistingMEFVisible;
            Form.ts.SelectedTab = Form.tiOptions;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.Load += FormImportOptionsLoad;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.Load -= FormImportOptionsLoad;
        }


        protected override void Accept()
        {
            // Verify always returns true here, so a subclass override is the only thing that can
            // skip saving and base.Accept.
            if (Verify())
            {
                if (CadParamsHelper<FormImportOptions>.ContainsCadParams(Form))
                {
                    CadParamsHelper<FormImportOptions>.GetMacroParamsControl(Form).SaveParams();
                    CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(Form).SaveParams();
                }
                base.Accept();
            }
        }

        protected virtual bool Verify()
        {
            return true;
        }

        private void FormImportOptionsLoad(object sender, System.EventArgs e)
        {
            if (CadParamsHelper<FormImportOptions>.ContainsCadParams(Form))
            {
                CadParamsHelper<FormImportOptions>.GetMacroParamsControl(Form).LoadParams();
                CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(Form).LoadParams();
            }
        }
    }
}
