/*
 * Builds and wires the feedback mismatch manager screen around the dgvFbkMan grid.
 * InitializeControls sets the graph toggle from configuration, the default period and the two
 * query-mode lookup boxes, then defines the grid's columns through FillGridViewStructure and its
 * edit flags, and sets controlsInitialized last. SubscribeManualEvents and UnsubscribeManualEvents
 * attach and detach one matching list of handlers, so they must be called in pairs. The filter and
 * refresh buttons both lead to Btn_PltEtOrdersFilterCancel_Click, which offers to save or discard
 * pending edits before reloading the grid. LoadGraph sends mdtFbkMan and the selected lookup keys
 * to the graph control.
 */
using System;
using ZalneBex;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data.Alridex.Plan;
using Jalvavel.Forms.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Plan;
using NormeLin.Plm.Feedback.Processing_Monitor_Man;

namespace Jalvavel.Forms.Plm.Feedback
{
    public partial class FormFixMissmatchManager : FormStandardManager<FormFixMissmatch>
    {
        /// <summary>
        /// Defines every column of the grid passed in, and the order of the Add calls is the
        /// display order from left to right. Only the health and task type columns are frozen;
        /// because they are added first, they stay pinned at the left edge during horizontal
        /// scrolling.
        /// </summary>
        private void FillGridViewStructure(SP_DataGridView gridView)
        {
            // Inline row adding is turned off, while EnableButtonNewInBar is set to true a few
            // lines below.
            gridView.AllowUserToAddRows = false;

            #region def et display
            gridView.AllowUserToDeleteRows = true;
            gridView.EnableButtonNewInBar = true;
            gridView.AllowUserToResizeRows = false;

            // Image column for the task health state; Frozen is set on it before it is added to
            // the grid.
            var health = SP_DataGridViewColumn.AddImageColumn(global::ValvoNia.Base.TradAps.TradAps.CsvMemberTaskFeedbackTableColumnName_GANTT_TASK_GRID_TASK_HEALTH/* @"GANTT_TASK_GRID_TASK_HEALTH" */, SP_ImageColumnType.StateHealth, true);
            health.Frozen = true;
            gridView.Columns.Add(health);

            var image = SP_DataGridViewColumn.AddImageColumn(global::ValvoNia.Base.TradAps.TradAps.CsvMemberTaskFeedbackTableColumnName_TASK_TYPE//@"TASK_TYPE"
                                          , SP_ImageColumnType.TaskType, true);
            image.Frozen = true;
            gridView.Columns.Add(image);

            var sequence = SP_DataGridViewColumn.AddTextBoxColumn(global::ValvoNia.Base.TradAps.TradAps.CsvMemberTaskFeedbackTableColumnName_TASK_SEQUENCE_ID/* @"TASK_SEQUENCE_ID" */, global::ValvoNia.Base.TradAps.TradAps.CsvMemberProcessingMonitorManTableColumnName_PMM_QTY_PREV_, true, true, true);
            // Sequence and notices columns get a fixed width of 120, while the other text columns
            // keep the factory's width.
            sequence.Width = 120;
            gridView.Columns.Add(sequence);

            var notices = SP_DataGridViewColumn.AddTextBoxColumn(global::ValvoNia.Base.TradAps.TradAps.CsvMemberTaskFeedbackTableColumnName_FEEDBACK_NOTICES/* @"FEEDBACK_NOTICES" */, global::ValvoNia.Base.TradAps.TradAps.CsvMemberProcessingMonitorManTableColumnName_NOTICE, true, true, true);
            notices.Width = 120;
            gridView.Columns.Add(notices);

            gridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::ValvoNia.Base.TradAps.TradAps.CsvMemberProcessingMonitorManTableColumnName_EXTERNAL_NOM/* @"EXTERNAL_NOM" */, global::ValvoNia.Base.TradAps.TradAps.CsvMemberProcessingMonitorManTableColumnName_N_EXTERNAL/* @"N_EXTERNAL" */, true, true, false));

            var typeMach = SP_DataGridViewColumn.AddTextBoxColumn(global::ValvoNia.Base.TradAps.TradAps.CsvMemberOperationGroupTableColumnName_OPERATION_GROUP/* @"OPERATION_GROUP" */, global::ValvoNia.Base.TradAps.TradAps.CsvMemberMachineTypeTableColumnName_NOM, true, true, false);

            gridView.Columns.Add(typeMach);
            gridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::ValvoNia.Base.TradAps.TradAps.CsvMemberMachineTypeTableColumnName_MACHINE_TYPE_1/* @"MACHINE_TYPE_1" */, global::ValvoNia.Base.TradAps.TradAps.CsvMemberMachineTypeTableColumnName_NOM, true, true, false));

            var information = SP_DataGridViewColumn.AddTextBoxColumn(global::ValvoNia.Base.TradAps.TradAps.CsvMemberGanttFeedbackColumnName_FEEDBACK_INFORMATION/* @"FEEDBACK_INFORMATION" */, global::ValvoNia.Base.TradAps.TradAps.CsvMemberProcessingMonitorManTableColumnName_PMM_QTY_PREV_, true, true, false);
            // The header set by the factory is overwritten with the translation of FBK_INFO_, so
            // this header does not come from the factory's arguments.
            information.HeaderText = Traduction.TradWord(global::ValvoNia.Base.TradAps.TradAps.CsvMemberGanttFeedbackColumnName_FBK_INFO_);
            gridView.Columns.Add(information);

            // The only integer input column, and the third factory argument is false here where
            // the text columns pass true.
            var pmmQtyPrev = SP_DataGridViewColumn.AddIntegerInputColumn(global::ValvoNia.Base.TradAps.TradAps.CsvMemberProcessingMonitorManTableColumnName_PMM_QTY_PREV_T/* @"PMM_QTY_PREV_T" */, global::ValvoNia.Base.TradAps.TradAps.CsvMemberProcessingMonitorManTableColumnName_PMM_QTY_PREV_, false);
            // Sets a lower bound of 1 on the quantity entered.
            pmmQtyPrev.MinValue = 1;
            // The max-quantity property names the same PMM_QTY_PREV_T field that the column itself
            // is bound to.
            pmmQtyPrev.DataPropertyMaxQuantityName = global::ValvoNia.Base.TradAps.TradAps.CsvMemberProcessingMonitorManTableColumnName_PMM_QTY_PREV_T/* @"PMM_QTY_PREV_T" */;

            gridView.Columns.Add(pmmQtyPrev);

            #region delay
            // Built by hand rather than through the SP_DataGridViewColumn factory, so header,
            // binding, name and null handling are all set explicitly below.
            var delay = new LongTimeSpanEditColumn();
            // Cell values are handled in minutes, so a stored value of 90 is a delay of one and a
            // half hours.
            delay.CellValueType = ElnoRa.ValueType.Minutes;
            // The translated word gets CSEndOfLine appended, which places a line break at the end
            // of the header text.
            delay.HeaderText = Traduction.TradWord(@"FBK_TIME_DELAY") + CSEndOfLine;
            delay.DataPropertyName = global::ValvoNia.Base.TradAps.TradAps.CsvMemberGanttFeedbackColumnName_FBK_TIME_DELAY/* @"FBK_TIME_DELAY" */;
            delay.Nullable = false;
            // A fixed name, so code can find this column by name rather than by its position.
            delay.Name = @"colFbkTimeDelay";
            gridView.Columns.Add(delay);
            #endregion

            gridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::ValvoNia.Base.TradAps.TradAps.CsvMemberTaskFeedbackTableColumnName_FEEDBACK_ALERT/* @"FEEDBACK_ALERT" */, global::ValvoNia.Base.TradAps.TradAps.CsvMemberProcessingMonitorManTableColumnName_FBK_ALERT/* @"FBK_ALERT" */, true, true, false));
            gridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::ValvoNia.Base.TradAps.TradAps.CsvMemberTaskFeedbackColumnName_FEEDBACK_ID/* @"FEEDBACK_ID" */, global::ValvoNia.Base.TradAps.TradAps.CsvMemberProcessingMonitorManTableColumnName_PROC_MONITOR_MAN_ID/* @"N°" */, true, true, false));

            gridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::ValvoNia.Base.TradAps.TradAps.CsvMemberProcessingMonitorManTableColumnName_PMM_TIME_PREV_T/* @"PMM_TIME_PREV_T" */, global::ValvoNia.Base.TradAps.TradAps.CsvMemberProcessingMonitorManTableColumnName_PMM_QTY_PREV_, true, true, false));
            gridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::ValvoNia.Base.TradAps.TradAps.CsvMemberProcessingMonitorManTableColumnName_TOTAL_TIME_PREV_T/* @"TOTAL_TIME_PREV_T" */, global::ValvoNia.Base.TradAps.TradAps.CsvMemberProcessingMonitorManTableColumnName_PMM_QTY_PREV_, true, true, false));
            gridView.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::ValvoNia.Base.TradAps.TradAps.CsvMemberPersonnelColumnName_PERS_INITIAL/* @"PERS_INITIAL" */, global::ValvoNia.Base.TradAps.TradAps.CsvMemberProcessingMonitorManTableColumnName_PMM_QTY_PREV_));

            var iClosedBySP = SP_DataGridViewColumn.AddTextBoxColumn(global::ValvoNia.Base.TradAps.TradAps.CsvMemberProcessingMonitorManTableColumnName_FOLLOW_UP_PAPER_NAME/* @"FOLLOW_UP_PAPER_NAME" */, global::ValvoNia.Base.TradAps.TradAps.CsvMemberProcessingMonitorManTableColumnName_PMM_QTY_PREV_, true, true, false);
            gridView.Columns.Add(iClosedBySP);
            // Called only after all columns are in the grid, and it takes the notices column.
            gridView.SetColumnRecherche(notices);
            #endregion
        }

        private void InitializeControls()
        {
            // The configuration value comes back as text and bool.Parse turns it into the checked
            // state; bool.Parse throws if the text is not "true" or "false" in any letter case.
            Form.btnGraphics.Checked = bool.Parse(ValvoNia.Base.Configuration.SpConfiguration.GetAttribute(SP_Const.ConstConfigPref_ShowMonitGraph, ConstConfigCat_Features.ConstConfigCat_Features_rtpProcessingMonitor, true));

            // Runs after the checked state has been set, so the graph visibility matches the
            // configured preference from the start.
            RefreshGraphVisibility();

            Form.periodSelector.Value = CalendarView.Week;

            // Query mode is switched on before each query is assigned, for both lookup boxes.
            Form.dbstbFbkManWs.ModeRequete = true;
            Form.dbstbFbkManWs.Requete = Processing_Monitor_Man_Factory.GetWsQuery();
            Form.dbstbEmployee.ModeRequete = true;
            Form.dbstbEmployee.Requete = Processing_Monitor_Man_Factory.GetEmployeeQuery();

            Form.barPeriodFilter.View = CalendarView.Null;
            // The filter bar's own view is set to Null and it is linked to periodSelector, whose
            // value starts at Week.
            Form.barPeriodFilter.PeriodSelector = Form.periodSelector;

            // Columns are defined first, then the flags below are applied to the finished grid.
            FillGridViewStructure(Form.dgvFbkMan);

            Form.dgvFbkMan.AllowUserToAddRows = false;
            Form.dgvFbkMan.AllowUserToChangeEditGrid = true;
            Form.dgvFbkMan.AllowUserToDeleteRows = true;
            Form.dgvFbkMan.EnableButtonNewInBar = true;
            Form.dgvFbkMan.CanEditGrid = true;
            // The grid starts outside edit mode. CanEditGrid and AllowUserToChangeEditGrid let the
            // user switch edit mode on.
            Form.dgvFbkMan.EditGrid = false;
            Form.dgvFbkMan.MultiSelect = true;

            // Set last, so it becomes true only if every step above ran without throwing.
            controlsInitialized = true;
        }

        /// <summary>
        /// When execute is false, the save prompt is skipped and the grid reloads at once. When
        /// true and there are pending edits, Yes saves and No discards before the reload, while
        /// Cancel leaves without reloading.
        /// </summary>
        private void Btn_PltEtOrdersFilterCancel_Click(bool execute = true)
        {
            if (execute)
            {
                // An enabled Save button is taken as the sign that there are unsaved edits; the
                // cast reads the Enabled property of the DotNetBar item.
                if (((DevComponents.DotNetBar.BaseItem)Form.tsBtnSave).Enabled)
                {
                    // Shown with an empty caption and Yes, No and Cancel buttons.
                    DialogResult dr = ElnoRa.MessageBox.Show(Traduction.TradWord(@"PlanEditScg_NotifDirty"), "", SP_Message_Image.Save, MessageBoxButtons.YesNoCancel);
                    if (dr == DialogResult.Yes)
                    {
                        Action_Save();
                    }

                    else if (dr == DialogResult.No)
                    {
                        Action_Cancel();
                    }
                    else if (dr == DialogResult.Cancel)
                    {
                        return;
                    }
                }
            }

            // A reload request that arrives while the grid is still busy is dropped, not queued.
            if (!Form.dgvFbkMan.IsBusy)
                Form.dgvFbkMan.LoadDataAuto();
        }

        /// <summary>
        /// Uses the same save, discard or cancel prompt, but it checks the busy state of
        /// dgvRawFeedback and reloads by clicking btnRefresh in code. That runs whatever handler
        /// btnRefresh has, and btnRefresh is a different button from btnRefreshFbkMan.
        /// </summary>
        private void RefreshRawFeedback(bool execute = true)
        {
            if (execute)
            {
                if (((DevComponents.DotNetBar.BaseItem)Form.tsBtnSave).Enabled)
                {
                    DialogResult dr = ElnoRa.MessageBox.Show(Traduction.TradWord(@"Save all datas before refreshing (all datas will be lost)"), "", SP_Message_Image.Save, MessageBoxButtons.YesNoCancel);
                    if (dr == DialogResult.Yes)
                    {
                        Action_Save();
                    }
                    else if (dr == DialogResult.No)
                    {
                        Action_Cancel();
                    }
                    else if (dr == DialogResult.Cancel)
                    {
                        return;
                    }
                }
            }

            if (!Form.dgvRawFeedback.IsBusy)
                Form.btnRefresh.PerformClick();
        }

        /// <summary>
        /// Does nothing while the graph button is unchecked. An empty lookup box leaves its filter
        /// as null. For example, an employee key of 42 with an empty second box calls
        /// StartLoad(mdtFbkMan, 42, null).
        /// </summary>
        private void LoadGraph()
        {
            if (Form.btnGraphics.Checked)
            {
                int? wsId = null;
                int? employeeId = null;

                // Keys that are null or DBNull are skipped; any other key goes through ToInt32
                // with 0 as its second argument.
                if (!ValvoNia.Base.Extensions.ObjectExtensions.IsNullOrDbNull(Form.dbstbEmployee.ValeurCleInt))
                    employeeId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(Form.dbstbEmployee.ValeurCleInt, 0);

                if (!ValvoNia.Base.Extensions.ObjectExtensions.IsNullOrDbNull(Form.dbstbFbkManWs.ValeurCleInt))
                    wsId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(Form.dbstbFbkManWs.ValeurCleInt, 0);

                Form.pmmGraphControl1.StartLoad(mdtFbkMan, employeeId, wsId);
            }
        }

        /// <summary>
        /// Each call adds every handler once more. A second call without UnsubscribeManualEvents in
        /// between makes each handler run twice per event.
        /// </summary>
        private void SubscribeManualEvents()
        {
            Form.periodSelector.ValueChanged += ChangeDate;
            Form.dgvFbkMan.BeginLoadDataAuto += Data_BeginLoading;
            Form.dgvFbkMan.LoadDataAutoCompleted += Data_LoadDataCompleted;
            Form.dgvFbkMan.LoadingDataAuto += Data_Loading;
            Form.dgvFbkMan.CellFormatting += dgvFbkMan_CellFormatting;
            Form.dgvFbkMan.CellDoubleClick += dgvFbkMan_rptrGridCellContentClicked;
            Form.barPeriodFilter.FindButtonClick += Btn_FilterExecute_Click;
            ((DevComponents.DotNetBar.BaseItem)Form.btnRefreshFbkMan).Click += btnRefresh_Click;
            ((DevComponents.DotNetBar.BaseItem)Form.btnSelect).Click += tsBtnSelectTasks_Click;
            ((DevComponents.DotNetBar.BaseItem)Form.btnUnselect).Click += tsBtnUnSelectTasks_Click;
            ((DevComponents.DotNetBar.BaseItem)Form.btnInvert).Click += tsBtnInvertSelection_Click;
            ((DevComponents.DotNetBar.BaseItem)Form.btnGraphics).Click += btnGraphics_Click;
        }

        /// <summary>
        /// Must remove exactly the same handlers that SubscribeManualEvents adds, in the same set,
        /// so the two lists have to be changed together.
        /// </summary>
        private void UnsubscribeManualEvents()
        {
            Form.periodSelector.ValueChanged -= ChangeDate;
            Form.dgvFbkMan.BeginLoadDataAuto -= Data_BeginLoading;
            Form.dgvFbkMan.LoadDataAutoCompleted -= Data_LoadDataCompleted;
            Form.dgvFbkMan.LoadingDataAuto -= Data_Loading;
            Form.dgvFbkMan.CellFormatting -= dgvFbkMan_CellFormatting;
            Form.dgvFbkMan.CellDoubleClick -= dgvFbkMan_rptrGridCellContentClicked;
            Form.barPeriodFilter.FindButtonClick -= Btn_FilterExecute_Click;
            ((DevComponents.DotNetBar.BaseItem)Form.btnRefreshFbkMan).Click -= btnRefresh_Click;
            ((DevComponents.DotNetBar.BaseItem)Form.btnSelect).Click -= tsBtnSelectTasks_Click;
            ((DevComponents.DotNetBar.BaseItem)Form.btnUnselect).Click -= tsBtnUnSelectTasks_Click;
            ((DevComponents.DotNetBar.BaseItem)Form.btnInvert).Click -= tsBtnInvertSelection_Click;
            ((DevComponents.DotNetBar.BaseItem)Form.btnGraphics).Click -= btnGraphics_Click;
        }

        /// <summary>
        /// Select, unselect and invert each pass straight to their own cell helper.
        /// </summary>
        private void tsBtnSelectTasks_Click(object a, EventArgs b)
        {
            validateCell();
        }

        private void tsBtnUnSelectTasks_Click(object a, EventArgs b)
        {
            invalidateCell();
        }

        private void tsBtnInvertSelection_Click(object a, EventArgs b)
        {
            validateInvalidatCell();
        }

        /// <summary>
        /// The period bar's find button and the refresh button both go through the same path with
        /// execute true, so both can show the save prompt.
        /// </summary>
        private void Btn_FilterExecute_Click(object sender, EventArgs e)
        {
            Btn_PltEtOrdersFilterCancel_Click(true);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            Btn_PltEtOrdersFilterCancel_Click(true);
        }

        /// <summary>
        /// Only updates the graph's visibility; this handler does not call LoadGraph.
        /// </summary>
        private void btnGraphics_Click(object sender, EventArgs e)
        {
            RefreshGraphVisibility();
        }

        /// <summary>
        /// Reports the grid's own EnableWaitAnim setting.
        /// </summary>
        private bool IsWaitAnimEnabled()
        {
            return Form.dgvFbkMan.EnableWaitAnim;
        }
    }
}
