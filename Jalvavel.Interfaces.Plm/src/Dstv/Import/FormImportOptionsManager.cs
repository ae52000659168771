/*
 * Connects one ImportOptions object to the import options form. The binding source and the global
 * options control receive the whole object, while the categories and drilling controls receive its
 * DstvOptions part. On load, and on a successful accept, it loads or saves the CAD macro and
 * analysis parameter controls when the form contains them.
 */
using ValvoNia.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Model;
using System;

namespace Jalvavel.Interfaces.Plm.Dstv.Import
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>, SOLVEVANReadOnly
    {
        private ImportOptions _options;

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            CadParamsHelper<FormImportOptions>.UpdateForm(this.Form);
            this._options = options;
            this.Form.bsOptions.DataSource        = this._options;
            // The import unit can be changed only while Param.UniteDefaut is false.
            this.Form.upImportUnit.Enabled        = !Param.UniteDefaut;
            this.Form.dstvGlobalOptionsControl.DstvOptions = this._options;
            this.Form.dstvOptionsControl.DstvOptions = this._options.DstvOptions;
            // Drilling rules stay at the designer's null unless both the options and their
            // DstvOptions exist.
            if (this._options != null && this._options.DstvOptions != null)
            {
                this.Form.dstvDrillingControl.DrillingMappingRules = this._options.DstvOptions.DrillingMappingRules;
            }
            this.Form.ts.SelectedTab = this.Form.tiOptions;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.Load += Form_Load;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.Load -= Form_Load;
        }

        /// <summary>
        /// When Verify fails, nothing is saved and base.Accept is not called.
        /// </summary>
        protected override void Accept()
        {
            if (this.Verify())
            {
                this.Form.dstvGlobalOptionsControl.Accept();
                if (CadParamsHelper<FormImportOptions>.ContainsCadParams(this.Form))
                {
                    CadParamsHelper<FormImportOptions>.GetMacroParamsControl(this.Form).SaveParams();
                    CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(this.Form).SaveParams();
                }
                base.Accept();
            }
        }

        protected virtual bool Verify()
        {
            // Because && short-circuits, the drilling control is not checked once the global
            // options control fails.
            return this.Form.dstvGlobalOptionsControl.Verify() && this.Form.dstvDrillingControl.Verify();
        }

        private void Form_Load(Object sender, EventArgs e)
        {
            // Loads the same two parameter controls that Accept saves, under the same presence
            // check.
            if (CadParamsHelper<FormImportOptions>.ContainsCadParams(this.Form))
            {
                CadParamsHelper<FormImportOptions>.GetMacroParamsControl(this.Form).LoadParams();
                CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(this.Form).LoadParams();
            }
        }
    }
}
