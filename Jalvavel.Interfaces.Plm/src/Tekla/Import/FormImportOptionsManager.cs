/*
 * Drives FormImportOptions by binding it to the Import part of an ImportOptions instance. It
 * disables the unit picker when a default unit is set. CAD parameter controls are loaded when the
 * form loads and saved on accept.
 */
using System;
using Jalvavel.Forms.Data;
using ValvoNia.Cad.Tekla.Import;
using Jalvavel.Processes.Api.Model;
using ValvoNia.Base;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Tekla.Import
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>, SOLVEVANReadOnly
    {
        ImportOptions options;

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
             : base(isReadOnly)
        {
            CadParamsHelper<FormImportOptions>.UpdateForm(this.Form);
 
            // When Param.UniteDefaut is true, the picker is disabled and the user cannot change
            // the unit through it.
            Form.upImportUnit.Enabled = !Param.UniteDefaut;

            this.options = options;
            // Bindings update OnPropertyChanged, so edits land in options.Import as they happen,
            // before Accept runs.
            this.form.bsOptions.DataSource = this.options.Import;
         
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.Load += new System.EventHandler(this.FormLoad);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Removing with a fresh delegate works because delegate equality compares target and
            // method.
            this.Form.Load -= new System.EventHandler(this.FormLoad);
        }

        protected override void Accept()
        {
            // A false Verify skips both saving the CAD params and base.Accept.
            if (this.Verify())
            {
                if(CadParamsHelper<FormImportOptions>.ContainsCadParams(this.Form))
                {
                    CadParamsHelper<FormImportOptions>.GetMacroParamsControl(this.Form).SaveParams();
                    CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(this.Form).SaveParams();
                }
                base.Accept();
            }
        }

        protected virtual bool Verify()
        {
            // Here it always returns true; overrides can return false to block acceptance.
            return true;
        }

        private void FormLoad(object s, EventArgs e)
        {
            // Mirrors Accept: params load only when the form holds CAD param controls.
            if (CadParamsHelper<FormImportOptions>.ContainsCadParams(this.Form))
            {
                CadParamsHelper<FormImportOptions>.GetMacroParamsControl(this.Form).LoadParams();
                CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(this.Form).LoadParams();
            }
        }
    }
}
