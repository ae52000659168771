/*
 * Runs an options dialog for an import. The constructor binds the options object and its base
 * sub-options (tooling, drillings, header) to the form's controls, then sets which tabs and
 * buttons are visible or enabled. HandleEvents wires the handlers and UnhandleEvents removes them.
 * On form load the handlers load the CAD parameter controls, a unit change refreshes the drilling
 * control, the header reset reloads header options, and the save button takes a snapshot. Accept
 * first checks the autocad and tooling controls, saves CAD parameters only if both pass, and only
 * then calls the base accept.
 */
using DevComponents.DotNetBar;

using ValvoNia.Base;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Control = System.Windows.Forms.Control;

namespace Jalvavel.Interfaces.Ixrevio.Import
{
    /// <summary>
    /// Options dialog manager for IXREVIO import; binds the options object and its sub-options to the
    /// form's controls and accepts only when verification passes.
    /// </summary>
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>, SOLVEVANReadOnly
    {
        #region Private Fields

        private IxrevioImportOptions importOptions;
        /// <summary>
        /// Stays null until the save button is clicked, so SavedImportOtpions returns null if the
        /// dialog closes without saving.
        /// </summary>
        private IxrevioImportOptions savedImportOptions;

        #endregion

        #region Public Properties

        public IxrevioImportOptions SavedImportOtpions => savedImportOptions;

        #endregion

        #region Public Constructor

        public FormImportOptionsManager(IxrevioImportOptions options, bool isReadOnly, bool showSaveButton = false, bool lockReport = false) : base(isReadOnly)
        {
            CadParamsHelper<FormImportOptions>.UpdateForm(Form);

            importOptions = options;
            // The binding source is given the caller's object itself, so edits made in the bound
            // controls go into that object.
            form.bsOptions.DataSource = importOptions;

			form.autocadOptionControl.bsOptions.DataSource = importOptions.BaseImportOptions;

			form.toolingOptionControl.Toolings = importOptions.BaseImportOptions.Toolings;

			form.drillingOptionControl.DrillingsBindingSource.DataSource = importOptions.BaseImportOptions.Drillings;

			form.headerOptionControl.bsOptions.DataSource = importOptions.BaseImportOptions.HeaderOptions;
			if (lockReport)
			{
				form.tiHeader.Visible = false;
			}

            // The unit picker is enabled only when Param.UniteDefaut is false, but the save-button
            // branch below disables it in every case.
            Form.upImportUnit.Enabled = !Param.UniteDefaut;
            Form.ts.SelectedTab = Form.tiOptions;

            // The debug tab is visible only when the application runs in debug mode.
            if (Variables.IsModeDebug)
            {
				Form.tiDebug.Visible = true;
            }
            else
            {
                Form.tiDebug.Visible = false;
            }

            if (showSaveButton)
            {
                Form.btnSave.Visible = true;
                Form.upImportUnit.Enabled = false;
            }

            controlExceptionList = new List<object>();
            controlExceptionList.Add(form.lblB);
            controlExceptionList.Add(form.lblBT);
            controlExceptionList.Add(form.lblC);
            controlExceptionList.Add(form.lblLM);
            controlExceptionList.Add(form.lblR);
        }

        #endregion

        #region Protected Methods

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnSave.Click += BtnSaveClick;
            Form.headerOptionControl.OnBtnResetClick +=  HeaderOptionControlOnBtnResetClick;
            Form.upImportUnit.UnitChanged += UpImportUnitUnitChanged;
            Form.Load += FormImportOptionsLoad;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnSave.Click -= BtnSaveClick;
            Form.Load -= FormImportOptionsLoad;
            Form.upImportUnit.UnitChanged -= UpImportUnitUnitChanged;
            Form.headerOptionControl.OnBtnResetClick -= HeaderOptionControlOnBtnResetClick;
        }

        protected override void Accept()
        {
            // If verification fails, nothing is saved and base.Accept is not called, so the dialog
            // stays open for correction.
            if (Verify())
            {
                // The macro and analysis parameter controls are used only when the form contains
                // CAD parameters, which matches the check made on load.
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
            // The && short-circuits, so the tooling control is not verified when the autocad
            // control fails.
            return Form.autocadOptionControl.Verify() && form.toolingOptionControl.Verify();
        }

        protected void FormImportOptionsLoad(object sender, EventArgs e)
        {
            if (CadParamsHelper<FormImportOptions>.ContainsCadParams(Form))
            {
                CadParamsHelper<FormImportOptions>.GetMacroParamsControl(Form).LoadParams();
                CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(Form).LoadParams();
            }
        }

        protected void BtnSaveClick(object sender, EventArgs e)
        {
            // The flag is set on the clone, so importOptions keeps its own SaveAfterRun value and
            // only the snapshot is marked.
            savedImportOptions = importOptions.Clone() as IxrevioImportOptions;
            savedImportOptions.SaveAfterRun = true;
        }

        private void HeaderOptionControlOnBtnResetClick(object c, EventArgs e)
        {
            // Resetting reloads the header through the options object, not through the header
            // control.
            importOptions.LoadHeader();
        }

        protected void UpImportUnitUnitChanged(object sender, EventArgs e)
        {
            // The drilling control recalculates its values whenever the import unit changes.
            form.drillingOptionControl.UpdateUnit();
        }

        #endregion
    }
}
