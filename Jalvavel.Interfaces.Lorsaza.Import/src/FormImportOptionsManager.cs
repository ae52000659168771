/*
 * Builds the options dialog around an existing ImportOptions object. The constructor binds that
 * object to the form and hands its DSTV sub-options and drilling rules to the matching controls.
 * When the form loads, it loads the CAD macro and analysis parameters if the form holds them. On
 * accept, the global DSTV and drilling controls must both verify before the global DSTV control
 * commits, the CAD parameters are saved and the base accept runs.
 */
using System;
using DevComponents.DotNetBar;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Plm.Dstv.Import;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Interfaces.Lorsaza.Import
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>, SOLVEVANReadOnly
    {
        ImportOptions importOptions;

		public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            CadParamsHelper<FormImportOptions>.UpdateForm(Form);
          	this.importOptions = options;
            Form.bsOptions.DataSource = this.importOptions;
            // The unit control is locked when the application imposes a default unit, because
            // Import then overwrites Unit with that unit anyway.
            Form.upImportUnit.Enabled = !ValvoNia.Base.Param.UniteDefaut;
            Form.dstvGlobalOptionsControl.DstvOptions = importOptions.Dstv;
            Form.dstvOptionsControl.DstvOptions =  importOptions.Dstv.DstvOptions;
            // Drilling rules are passed only when the nested DSTV options exist; otherwise the
            // drilling control is left unset.
            if (importOptions.Dstv != null && importOptions.Dstv.DstvOptions != null) {
            	Form.dstvDrillingControl.DrillingMappingRules = importOptions.Dstv.DstvOptions.DrillingMappingRules;
            }
            Form.ts.SelectedTab = Form.tiPointing;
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
            // If either check fails, nothing is saved and base.Accept is not reached.
            if(Verify())
            {
                Form.dstvGlobalOptionsControl.Accept();
                if (CadParamsHelper<FormImportOptions>.ContainsCadParams(Form)) {
                    CadParamsHelper<FormImportOptions>.GetMacroParamsControl(Form).SaveParams();
                    CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(Form).SaveParams();
                }
                base.Accept();
            }
        }
        
        protected virtual bool Verify()
        {
            return Form.dstvGlobalOptionsControl.Verify() && Form.dstvDrillingControl.Verify();
        }
        
        void FormImportOptionsLoad(object sender, EventArgs e)
        {
            if (CadParamsHelper<FormImportOptions>.ContainsCadParams(Form)) {
                CadParamsHelper<FormImportOptions>.GetMacroParamsControl(Form).LoadParams();
                CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(Form).LoadParams();
            }
        }
    }
}
