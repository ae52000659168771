/*
 * Connects the import-options dialog to an ImportOptions instance and to its optional CAD
 * parameter controls. The constructor runs CadParamsHelper.UpdateForm on the form, binds the given
 * options to the form's binding source and selects the options tab. When the form loads, the macro
 * and analysis parameter controls load their values, but only if the form contains them. On
 * Accept, Verify must pass first; then those controls save their values before the base accept
 * runs.
 */
#region Imports

using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms;
using VelviLor;

using System;
using SWFC = System.Windows.Forms;
using SD = System.Drawing;
using SP = Jalvavel.Processes;
using SPP = Jalvavel.Processes.Plm;
using SDP = NormeLin.Plm;
using SPB = Jalvavel.Processes.Base;
using NormeLin.Plm;
using DevComponents.DotNetBar;
using Jalvavel.Processes;

#endregion

namespace Jalvavel.Interfaces.Pronest.JobImport
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        #region Private Fields

        /// <summary>
        /// This is the instance passed to the constructor and exposed to the form's controls
        /// through bsOptions.
        /// </summary>
        ImportOptions _options = null;
        #endregion

        #region Instance Constructors/Destructors

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            CadParamsHelper<FormImportOptions>.UpdateForm(this.Form);

            this._options = options;

            // This replaces the design-time ImportOptions type with the real instance, so bound
            // controls show its values.
            this.Form.bsOptions.DataSource = this._options;

            this.Form.OptionTabs.SelectedTab = this.Form.tiOptions;
        }

        #endregion

        #region Protected Methods

        #region Override Form Event Implementations

        protected override void HandleEvents()
        {
            base.HandleEvents();

            // Load is subscribed here and removed in UnhandleEvents, so each subscribe/unsubscribe
            // pair leaves exactly one handler attached.
            this.Form.Load += Form_Load;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.Load -= Form_Load;
        }

        void Form_Load(object sender, EventArgs e)
        {
            // When the form has no CAD parameter controls, neither LoadParams call is made.
            if (CadParamsHelper<FormImportOptions>.ContainsCadParams(this.Form))
            {
                CadParamsHelper<FormImportOptions>.GetMacroParamsControl(this.Form).LoadParams();
                CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(this.Form).LoadParams();
            }
        }

        protected override void Accept()
        {
            // If Verify returns false, nothing is saved and base.Accept is not called.
            if (this.Verify())
            {
                if (CadParamsHelper<FormImportOptions>.ContainsCadParams(this.Form))
                {
                    CadParamsHelper<FormImportOptions>.GetMacroParamsControl(this.Form).SaveParams();
                    CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(this.Form).SaveParams();
                }

                // base.Accept runs only after both parameter controls have saved.
                base.Accept();
            }
        }

        /// <summary>
        /// By default every input passes; a subclass can override this to block Accept.
        /// </summary>
        protected virtual bool Verify()
        {
            return true;
        }

        #endregion

        #endregion
    }
}
