/*
 * Drives the PCS import options dialog. The constructor prepares the form's CAD parameter
 * controls, fills the mark combo with one entry per MarkLocation value and binds the form to the
 * given ImportOptions through bsOptions. HandleEvents and UnhandleEvents attach and detach
 * LoadForm, which loads the macro and analysis parameter controls when the form contains them.
 * Accept saves those same controls only when Verify returns true, then runs the base accept.
 */
using System;
using ValvoNia.Base;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Pcs.Import
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        private ImportOptions options;

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            CadParamsHelper<FormImportOptions>.UpdateForm(Form);
            ((System.Windows.Forms.ComboBox)form.cboNivMark).DataSource = (object) MarkLocationCollection.GetAll();
            this.options = options;

            Form.bsOptions.DataSource = this.options;
            // The import unit can only be edited when Param.UniteDefaut does not impose a default
            // unit.
            Form.upImportUnit.Enabled = !Param.UniteDefaut;

            Form.ts.SelectedTab = Form.tiOptions;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.Load += new EventHandler(this.LoadForm);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Removing a new delegate instance works because delegates compare by target and
            // method.
            this.Form.Load -= new EventHandler(this.LoadForm);
        }

        protected override void Accept()
        {
            if (Verify())
            {
                // Forms without CAD parameter controls skip saving, and Accept still proceeds.
                if (CadParamsHelper<FormImportOptions> .ContainsCadParams(Form))
                {
                    CadParamsHelper<FormImportOptions>.GetMacroParamsControl(Form).SaveParams();
                    CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(Form).SaveParams();
                }
                base.Accept();
            }
        }

        /// <summary>
        /// Returns true here, so Accept always saves; a derived class can override it to block
        /// Accept.
        /// </summary>
        protected virtual bool Verify()
        {
            return true;
        }

        private void LoadForm(object sender, EventArgs e)
        {
            if (CadParamsHelper<FormImportOptions> .ContainsCadParams(Form))
            {
                CadParamsHelper<FormImportOptions>.GetMacroParamsControl(Form).LoadParams();
                CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(Form).LoadParams();
            }
        }
    }
}
