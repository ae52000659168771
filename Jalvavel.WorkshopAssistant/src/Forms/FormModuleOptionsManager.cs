/*
 * Runs the production-feedback options dialog, keeping label printers, project grouping and the
 * current workstation's CNC settings. The constructor points three report boxes at report queries,
 * one per label kind. Load fills the controls from local settings and looks up the workstation by
 * its stored id; the CNC tab and the DLL lists appear only when that workstation exists. OK writes
 * the controls back into local settings, saves them to file, saves the workstation database and
 * resets the context's workstation row before closing. HandleEvents wires the button handlers and
 * UnhandleEvents removes the same four.
 */
namespace Jalvavel.WorkshopAssistant.Forms
{
    using System;
    using ValvoNia.UI;
    using ElnoRa;
    using NormeLin;
    using NormeLin.Plm.Ws;
    using Jalvavel.Edition;
    using Jalvavel.Forms.Base.WA;
    using Jalvavel.Processes.Plm.Cnc;
    using Jalvavel.WorkshopAssistant.Modules;
    using ValvoNia.Base.Configuration;

    public class FormModuleOptionsManager : FormDialogManager<FormModuleOptions>
    {
        /// <summary>
        /// Created only in Load, when a workstation row exists and CNC mode is on; otherwise it
        /// stays null.
        /// </summary>
        private CncDllLoader cncDllHelper;
        private Ws_Table wsTab;
        /// <summary>
        /// First row of wsTab, or null when no workstation matches the stored id; Load uses it to
        /// decide whether the CNC tab is shown.
        /// </summary>
        private Ws_Row wsRow;
        /// <summary>
        /// Holds wsTab so that OK can persist the workstation with a single Save call.
        /// </summary>
        private SP_Database wsDatabase;

        public FormModuleOptionsManager(Context context) : base(context)
        {
            // Each report box runs a query for the current company, filtered by a report module:
            // part labels here, then remain labels, then packaging.
            this.Form.dbstbLabelReport.ModeRequete = true;
            this.Form.dbstbLabelReport.Requete = ReportCRFull_Factory.GetQueryByCpyUserNLic(this.Context.CpyId,
                ValvoNia.Base.TradCombos.ReportModule.PartLabel, null, false);
            this.Form.dbstbFeedbackRemainLabelReport.ModeRequete = true;
            this.Form.dbstbFeedbackRemainLabelReport.Requete = ReportCRFull_Factory.GetQueryByCpyUserNLic(this.Context.CpyId,
                ValvoNia.Base.TradCombos.ReportModule.RemainLabel, null, false);
            this.Form.dbstbPackagingLabelReport.ModeRequete = true;
            this.Form.dbstbPackagingLabelReport.Requete = ReportCRFull_Factory.GetQueryByCpyUserNLic(this.Context.CpyId,
                ValvoNia.Base.TradCombos.ReportModule.Packaging, null, false);
        }

        public override void Load()
        {
            base.Load();

            this.Form.psLabelPrinter.LoadPrinter();
            // The printer list is loaded first so that the saved printer name can be matched
            // against its entries.
            this.Form.psLabelPrinter.SelectedPrinterName = ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.LabelPrinter;
            this.Form.psPackagingLabelPrinter.LoadPrinter();
            this.Form.psPackagingLabelPrinter.SelectedPrinterName = ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.PackagingLabelPrinter;
            this.Form.chbGroupByProject.Checked = ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.GroupByProject;

            this.wsDatabase = new SP_Database();
            var cncMode = ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.CncModeEnable();

            // Sets visibility before the workstation lookup, so the packaging tab and the CNC
            // controls are hidden whenever CNC mode is off.
            SetCncMode(cncMode);
            this.wsTab = Ws_Factory.GetById(ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.WorkstationId);
            this.wsRow = this.wsTab.GetFirst();
            // The table is added even when it is empty, so OK always has something to save.
            this.wsDatabase.Add(this.wsTab);

            if (this.wsRow != null)
            {
                // The text is appended, so every Load adds to the tab's existing caption.
                this.Form.tiCnc.Text += "Work station: " + this.wsRow.WS_NAM.ToString().Trim() + ")";
                this.Form.tiCnc.Visible = true;

                if (cncMode)
                {
                    // Without this branch the DLL combos get no data source, and their config
                    // buttons were already hidden by SetCncMode.
                    this.cncDllHelper = new CncDllLoader(true);
                    this.Form.cbDllPostpro.DataSource = this.cncDllHelper.GetPostProDllList();
                    this.Form.cbDllTrans.DataSource = this.cncDllHelper.GetTransmissionDllList();
                }

                // Binds the row to the form's binding source so the controls can show and edit it.
                this.Form.bsWsRow.DataSource = this.wsRow;
            }
            else
            {
                this.Form.tiCnc.Visible = false;
            }

            this.Form.tsMainTabStrip.SelectedTab = this.Form.tiFeedback;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.BtnOk.Click += this.OnBtnOkClick;
            this.Form.BtnCancel.Click += this.OnBtnCancelClick;
            this.Form.btnPostproConfig.Click += this.OnBtnPostproConfigClick;
            this.Form.btnTransConfig.Click += this.OnBtnTransConfigClick;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.BtnOk.Click -= this.OnBtnOkClick;
            this.Form.BtnCancel.Click -= this.OnBtnCancelClick;
            this.Form.btnPostproConfig.Click -= this.OnBtnPostproConfigClick;
            this.Form.btnTransConfig.Click -= this.OnBtnTransConfigClick;
        }

        private void OnBtnOkClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.BtnOk);

            try
            {
                // If validation fails, nothing is written and the dialog stays open.
                if (this.Form.Validate())
                {
                    ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.LabelPrinter = this.Form.psLabelPrinter.SelectedPrinterName;
                    ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.PackagingLabelPrinter = this.Form.psPackagingLabelPrinter.SelectedPrinterName;
                    ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.GroupByProject = this.Form.chbGroupByProject.Checked;
                    LocalSettingsHelper.SaveFile();
                    this.wsDatabase.Save();
                    // Runs after both saves, so the context is reset only when the file and the
                    // database saves did not throw.
                    this.Context.ResetWsRow();

                    this.Close(System.Windows.Forms.DialogResult.OK);
                }
            }
            catch (Exception ex)
            {
                // The dialog stays open on error; settings already assigned in memory keep their
                // new values even if SaveFile or Save threw.
                MessageBox.Show(ex);
            }
        }

        private void OnBtnCancelClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.BtnCancel);

            try
            {
                this.Close(System.Windows.Forms.DialogResult.Cancel);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        private void OnBtnPostproConfigClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnPostproConfig);

            // Passes the button's own DLL first and the other one second; the cast gives null when
            // no item is selected.
            CncDllFileHelper.OpenOptionsPostPro(this.wsRow, this.Form.cbDllPostpro.SelectedItem as ICncDllFile,
                this.Form.cbDllTrans.SelectedItem as ICncDllFile, false);
        }

        private void OnBtnTransConfigClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnTransConfig);

            // Same call shape as the post-processor button, with the transmission DLL in the first
            // position.
            CncDllFileHelper.OpenOptionsTransmission(this.wsRow, this.Form.cbDllTrans.SelectedItem as ICncDllFile,
                this.Form.cbDllPostpro.SelectedItem as ICncDllFile, false);
        }

        /// <summary>
        /// One flag drives all the CNC controls and the packaging tab, so they are always shown or
        /// hidden together.
        /// </summary>
        private void SetCncMode(bool cncMode)
        {
            this.Form.lblPostpro.Visible = cncMode;
            this.Form.cbDllPostpro.Visible = cncMode;
            this.Form.btnPostproConfig.Visible = cncMode;
            this.Form.lblTransmission.Visible = cncMode;
            this.Form.cbDllTrans.Visible = cncMode;
            this.Form.btnTransConfig.Visible = cncMode;
            this.Form.lblFeedbackAuto.Visible = cncMode;
            this.Form.chbFeedbackAuto.Visible = cncMode;
            this.Form.tiPackaging.Visible = cncMode;
        }
    }
}
