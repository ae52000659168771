/*
 * Prepares the feedback screen when it is shown, and also holds scan-mode setup, disposal and
 * tooltip translation. OnShown locks the fabrication and validation panels and starts the wait
 * animations on four grids. It then hides the phase and job controls when the company does not use
 * phases, and loads the operations projects. Next it shapes the operations grid for CNC or normal
 * mode and loads the feedback rows. If restoring is allowed, it either re-selects the checked rows
 * of an earlier session or starts an import, then unlocks the panels. ConfigureScanMode reads a
 * per-workstation parameter to show the scan button and to switch grid editing together with the
 * scan state object.
 */
namespace Jalvavel.WorkshopAssistant.Forms
{
    using System.Collections.Generic;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.UI;
    using NormeLin;
    using NormeLin.Base;
    using NormeLin.Base.Project;
    using NormeLin.Plm.Feedback;
    using NormeLin.Plm.Feedback.View_Feedback_Man;
    using NormeLin.Plm.WSPARAM;
    using Jalvavel.Forms;
    using Jalvavel.Forms.Metro;
    using Jalvavel.Forms.Plm;
    using ZalneBex.Enums;
    using Jalvavel.Processes;
    using Jalvavel.Processes.Base;
    using Jalvavel.RabbitMQ;
    using Jalvavel.WorkshopAssistant.Modules;
    using Jalvavel.WorkshopAssistant.Properties;
    using Jalvavel.WorkshopAssistant.ScanMode;
    using System;
    using System.Collections.Concurrent;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Traduction = ValvoNia.Base.Traduction;

    internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>, IWorkstationSwitch
    {
        protected override void OnShown()
        {
            // The toolbar is laid out and repainted before the base show logic runs, so it is
            // drawn at its final size.
            this.Form.lcToolBar.PerformLayout();
            this.Form.lcToolBar.Refresh();
            base.OnShown();
            // Fabrication layout is suspended for the whole drag of a resize and resumed once at
            // its end, rather than recalculated on every size step.
            this.Form.ParentForm.ResizeBegin += this.SuspendFabricationLayout;
            this.Form.ParentForm.ResizeEnd += this.ResumeFabricationLayout;
            this.Form.lblTrackId.Text = string.Empty;
            // The wait animations and the disabled panels stop the user from acting on grids that
            // are still loading; the block after the restore logic puts every one of these
            // settings back.
            this.Form.dgvBars.EnableWaitAnim = true;
            this.Form.dgvParts.EnableWaitAnim = true;
            this.Form.dgvBundles.EnableWaitAnim = true;
            this.Form.dgvPlates.EnableWaitAnim = true;
            this.Form.gpFabrication.Enabled = false;
            this.Form.gpValidation.Enabled = false;
            this.Form.pnlIconesSelect.Enabled = false;
            if (!this.Context.Company.Parameters.bPhase)
            {
                // A percent-sized column with a width of 0 takes no room, so the phase and job
                // label and box pair disappear from the layout along with their hidden controls.
                this._columnStyle.SizeType = System.Windows.Forms.SizeType.Percent;
                this._columnStyle.Width = 0;
                this.Form.lblPhase.Visible = false;
                this.Form.lblJob.Visible = false;
                this.Form.dbstbPhase.Visible = false;
                this.Form.dbstbJob.Visible = false;
            }
            // Operations projects are loaded before the lookups of the operations grid's combo columns, which
            // are populated from them right after.
            this._projects = Project_Factory.GetProjectForOperations(this.Context.EmpId, this.Context.CpyId);
            OperationHelper.SetDrawingPhaseAndJobSPTable(this._projects);
            if (this.Context.CncMode)
            {
                // In CNC mode column 0 must be a DataGridViewCheckBoxXColumn, because the cast
                // result is used without a null check.
                var oChkColumn = this.Form.dgvOpsApi.Columns[0] as DataGridViewCheckBoxXColumn;
                this.ConfigureSelectionCheckBox(oChkColumn);
                // With ThreeState off, each selection box is only checked or unchecked, never
                // indeterminate.
                oChkColumn.ThreeState = false;
                // CNC rows are 22 pixels high, against 36 in the else branch.
                this.Form.dgvOpsApi.RowTemplateHeight = 22;
            }
            else
            {
                this.Form.dgvOpsApi.RowTemplateHeight = 36;
            }
            // The feedback rows must be loaded before the checking mode is refreshed and before
            // _feedbackView is inspected below.
            this.LoadFeedbackData();
            this.RefreshCheckingMode();
            if (this.CanRestoreFeedback())
            {
                if (this._feedbackView != null && this._feedbackView.Count > 0)
                {
                    // Any row that is aborted, checked or fetched counts as a session to resume,
                    // and then no import is made. For example, a view with one fetched row and no
                    // checked row gives a non-empty list here, an empty list below, and neither
                    // toggling nor import.
                    List<View_Feedback_Man_Row> rows =
                        this._feedbackView.Where(row =>
                                row.CheckingState == CheckingState.Aborted ||
                                row.CheckingState == CheckingState.Checked ||
                                row.CheckingState == CheckingState.Fetched)
                            .ToList();

                    if (rows.Any())
                    {
                        // The sort key is looked up by name through TypeDescriptor, so the string
                        // must match a property of View_Feedback_Man_Row; the collection indexer
                        // returns null for an unknown name.
                        PropertyDescriptor sortProperty =
                            TypeDescriptor.GetProperties(typeof(View_Feedback_Man_Row))["fbk_pdetyporder"];
                        // Sorting _feedbackView in place changes the order the grid shows. The checked rows
                        // are then re-ordered ascending by ToPdeTypOrder before scrolling, so the
                        // two orders differ on purpose.
                        this._feedbackView.Sort(sortProperty, ListSortDirection.Descending);

                        // Only checked rows are re-toggled; aborted and fetched rows just prevent
                        // the import.
                        var result = this._feedbackView
                            .Where(fbkRow => fbkRow.CheckingState == CheckingState.Checked)
                            .OrderBy(fbkRow => fbkRow.ToPdeTypOrder())
                            .ToList();

                        if (result.Count > 0)
                        {
                            // The call is skipped for an empty list, so ToggleRows only ever
                            // receives checked rows.
                            this.ToggleRows(result, false, false);
                        }
                    }
                    else
                    {
                        this.ManageImport();
                    }
                }
                else
                {
                    // A null or empty _feedbackView after loading is treated the same as "nothing to resume"
                    // and goes through ManageImport.
                    this.ManageImport();
                }
            }
            // The loading state is undone here whether the screen restored rows, imported, or
            // skipped restoring.
            this.Form.dgvBars.EnableWaitAnim = false;
            this.Form.dgvParts.EnableWaitAnim = false;
            this.Form.dgvBundles.EnableWaitAnim = false;
            this.Form.dgvPlates.EnableWaitAnim = false;
            this.Form.gpFabrication.Enabled = true;
            this.Form.gpValidation.Enabled = true;
            this.Form.pnlIconesSelect.Enabled = true;
            // Buttons and the filter count are refreshed last so they reflect the rows toggled or
            // imported above.
            this.RefreshButtons();
            this.UpdateFilterCount();
        }

        private void ConfigureScanMode()
        {
            // The scan mode setting is read per workstation through WsParamGetter using
            // Context.WsId.
            if (this.WsParamGetter.IsWaScanModeEnabled(this.Context.WsId))
            {
                this.Form.btnScanMode.Visible = true;
                // When scan mode is enabled the button starts checked, so the screen opens already
                // in scan mode.
                this.Form.btnScanMode.Checked = true;
                this.ConfigureDgvForScanMode(true);
            }
            else
            {
                // When disabled, the button is hidden, and the grids are made editable again by
                // passing false.
                this.Form.btnScanMode.Visible = false;
                this.ConfigureDgvForScanMode(false);
            }
        }

        /// <summary>
        /// Scan mode locks editing on all five grids together. _scanModeData holds scan state only while the
        /// mode is active and is null otherwise, so code using it must check for null.
        /// </summary>
        private void ConfigureDgvForScanMode(bool spActive)
        {
            this.Form.dgvParts.EditGrid = !spActive;
            this.Form.dgvBars.EditGrid = !spActive;
            this.Form.dgvBundles.EditGrid = !spActive;
            this.Form.dgvPlates.EditGrid = !spActive;
            this.Form.dgvOpsApi.EditGrid = !spActive;
            if (spActive)
            {
                // A fresh ScanModeData is created on every activation, so any earlier scan state
                // is dropped even if scan mode was already active.
                this._scanModeData = new ScanModeData();
            }
            else
            {
                this._scanModeData = null;
            }
        }

        public override void Dispose()
        {
            // _database may never have been created, so it is disposed only when present and before the
            // base cleanup runs.
            if (this._database != null)
            {
                this._database.Dispose();
            }
            base.Dispose();
        }

        protected override void Trad()
        {
            // The base translation runs first and the tooltips are set after it. Several keys
            // differ from the control names, such as btnPrintLabels using "btnPrint" and
            // btnDetails using "btnInfosEnum", so renaming a control does not change its key.
            base.Trad();
            this.Form.btnPreview2D.Tooltip = Traduction.TradWord("btnPreview2D");
            this.Form.btnWeld.Tooltip = Traduction.TradWord("btnWeld");
            this.Form.btnCheckingEdit.Tooltip = Traduction.TradWord("btnCheckingEdit");
            this.Form.btnTraceability.Tooltip = Traduction.TradWord("btnTraceability");
            this.Form.btnPrintLabels.Tooltip = Traduction.TradWord("btnPrint");
            this.Form.btnSelectAll.Tooltip = Traduction.TradWord("btnSelectAll");
            this.Form.btnUnSelect.Tooltip = Traduction.TradWord("btnUnSelect");
            this.Form.btnTotal.Tooltip = Traduction.TradWord("btnTotal");
            this.Form.btnClearFilters.Tooltip = Traduction.TradWord("btnClearFilters");
            this.Form.btnShowKbd.Tooltip = Traduction.TradWord("btnOskBoard");
            this.Form.btnDisplayPreviewAss.Tooltip = Traduction.TradWord("btnDisplayPreviewAss");
            this.Form.btnDetails.Tooltip = Traduction.TradWord("btnInfosEnum");
            this.Form.btnScanMode.Tooltip = Traduction.TradWord("btnScanMode");
            this.Form.btnCncSent.Tooltip = Traduction.TradWord("btnTActivateCncSend");
            this.Form.btnRefresh.Tooltip = Traduction.TradWord("btnRefresh");
            this.Form.btnValidate.Tooltip = Traduction.TradWord("btnValidate");
            this.Form.btnGuid.Tooltip = Traduction.TradWord("btnGuid");
            this.Form.btnUnselectNext.Tooltip = Traduction.TradWord("btnUnselectNext");
            this.Form.btnShowDocuments.Tooltip = Traduction.TradWord("btnShowDocuments");
            this.Form.btnDisplayPreviewPart.Tooltip = Traduction.TradWord("btnInfosPart");
            this.Form.btnFabJobProdImport.Tooltip = Traduction.TradWord("btnFabJobProdImport");
            this.Form.btnlogOut.Tooltip = Traduction.TradWord("btnlogOut");
            this.Form.btnChangeWorkstation.Tooltip = Traduction.TradWord("btnChangeWorkstation");
            this.Form.btnCheckingStop.Tooltip = Traduction.TradWord("btnCheckingStop");
            this.Form.btnCheckingRecordPause.Tooltip = Traduction.TradWord("btnCheckPause");
            this.Form.btnCheckingPartialStop.Tooltip = Traduction.TradWord("btnCheckingPartialStop");
            this.Form.btnCheckingCancel.Tooltip = Traduction.TradWord("btnCheckingCancel");
            this.Form.btnInvert.Tooltip = Traduction.TradWord("btnPieceInvert");
            this.Form.btnShowAssemblyInfos.Tooltip = Traduction.TradWord("btnShowAssemblyInfos");
            this.Form.btnMessage.Tooltip = Traduction.TradWord("btnMessage");
            // The operations tab gets translated title text rather than a tooltip.
            this.Form.tiOpsApi.Text = Traduction.TradWord("tiOpsApi");
        }

    }
}
