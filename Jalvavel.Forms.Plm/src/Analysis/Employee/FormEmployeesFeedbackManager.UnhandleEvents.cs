/*
 * Detaches the form's control and grid-column event handlers and implements the handlers for
 * employee selection, tab switching, grouping, zoom, period and date navigation, and the
 * employee-activity buttons. Most handlers end in LoadSelectedLevel or LoadData; the calendar
 * handlers first check that the calendar tab is selected. The handlers share the manager's
 * element, currentEmployee, _resourceId, periodStart/periodEnd and _ribbonHistoManager fields.
 * Each removal in UnhandleEvents must name the same handler method that was subscribed, or the
 * subscription stays alive.
 */
using DevComponents.DotNetBar.Schedule;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.Plan;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Single;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Employee;
using NormeLin.Plm.EmployeeActivity;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm;
using System;
using System.Collections.Generic;
using System.Linq;
using Log = ValvoNia.UI.Log;
using MessageBox = ElnoRa.MessageBox;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Analysis.Employee
{
    public sealed partial class FormEmployeesFeedbackManager : FormStandardManager<FormEmployeesFeedback>
    {
        /// <summary>
        /// Calls the base teardown first, then unsubscribes each control event; in .NET, removing a
        /// delegate that was never added does nothing, so a control without a subscription is
        /// harmless here.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.bsEmployee.CurrentItemChanged -= bsEmployee_CurrentItemChanged;
            this.Form.spTabStrip1.SelectedTabChanged -= spTabStrip1_SelectedTabChanged;
            this.Form.btnGroupByProject.Click -= btnGroupByProject_Click;
            this.Form.btnGroupByWs.Click -= btnGroupByWs_Click;
            this.Form.sldZoom.ValueChanged -= OnSldZoomChanged;
            this.Form.dtSchedule.DateChanged -= dtSchedule_DateChanged;
            this.Form.btnLevelBars.MouseDown -= btnLevelBars_MouseDown;
            this.Form.btnTimeDispatch.Click -= btnTimeDispatch_Click;
            this.Form.btnShowOperation.Click -= btnShow_Click;
            // Both show buttons share btnShow_Click, so each needs its own removal.
            this.Form.btnShowAttendance.Click -= btnShow_Click;
            this.Form.cvSchedule.ItemClick -= cvSchedule_ItemClick;
            this.Form.cvSchedule.ItemDoubleClick -= OnMouseDoubleClick;
            this.Form.cvSchedule.SelectedViewChanged -= OnSelectedViewChanged;
            this.Form.cvSchedule.KeyDown -= OnPreviewKeyDown;
            this.Form.dgvEmployeeFilter.CellFormatting -= Form_onCellFormatting;
            this.Form.periodToolBar1.FindButtonClick -= periodToolBar1_FindButtonClick;
            this.Form.dgvEmployeeFilter.LoadDataAutoCompleted -= Form_onLoadDataAutoCompleted;
            this.Form.dgvEmployeeFilter.BeginLoadDataAuto -= Form_onLoad;
            this.Form.spTabStrip1.SelectedTabChanging -= spTabStrip1_SelectedTabChanging;
            this.Form.dgvEmployeeFilter.LoadingDataAuto -= Form_onLoadingData;
            this.Form.employeeInformationControl1.BeginLoadDataAuto -= VerticalToolBar_BeginLoadDataAuto;
            this.Form.employeeInformationControl1.DgvEmpActivity.LoadingDataAuto -= EmployeeActivity_LoadingDataAuto;
            this.Form.periodSelector.ValueChanged -= periodSelector_ValueChanged;
            this.Form.btnRefresh.Click -= btnRefresh_Click;
            this.Form.btnHistoEmpActivity.Click -= btnHistoEmpActivity_Click;
            this.Form.btnEmpActivityFix.Click -= btnEmpActivityFix_Click;
            this.Form.employeeInformationControl1.DgvEmpActivity.ClickBtnNew -= AddAttendanceNow_Click;
            // The mood grid's handler is removed only when moodEnabled is set, matching a
            // subscription made under the same flag.
            if (this.moodEnabled) this.Form.employeeInformationControl1.DgvEmpMood.LoadingDataAuto -= Operation_LoadingDataAuto;
            this.Form.btnCalendarFixAttendance.Click -= BtnCalendarFixAttendance_Click;
            this.Form.dgvParts.RowsRemoved -= grdOrders_RowsRemoved;
            this.Form.employeeInformationControl1.DgvProdTimes.LoadingDataAuto -= Employee_LoadingDataAuto;
            this.Form.employeeInformationControl1.DgvProdTimes.CellDoubleClick -= DgvProdTimes_CellDoubleClick;
            this.Form.btnAttDeactivate.Click -= BtnAttDeactivate_Click;
            this.Form.employeeInformationControl1.DgvOperations.ClickBtnNew -= DgvOperations_ClickBtnNew;
            this.Form.cmBtnEmployee.PopupOpen -= OnButtonMenuOpen;
            this.Form.employeeInformationControl1.DgvOperations.LoadingDataAuto -= tableOperation_LoadingDataAutoCompleted;
            this.Form.btnAttActivate.Click -= BtnAttActivate_Click;
            this.Form.cmBtnEmpActivity.PopupOpen -= OnButtonEmpActivityOpen;
            this.Form.dgvParts.LoadDataAutoCompleted -= tableFeedbackFbkCsl_LoadingDataAutoCompleted;
            this.Form.btnCalendarAddAttendance.Click -= BtnCalendarAddAttendance_Click;
            this.Form.dgvParts.BeginLoadDataAuto -= grdOrders_Feedback_BeginLoadingDataProgress;
            this.Form.dgvBars.BeginLoadDataAuto -= grdOrders_BeginLoadingDataProgress;
            this.Form.employeeInformationControl1.LoadDataAutoCompleted -= InitFilter;
            this.Form.dgvParts.LoadingDataAuto -= grdOrders_Feedback_LoadingDataProgress;
            this.Form.dgvBars.LoadingDataAuto -= grdOrders_LoadingDataProgress;
            this.Form.dgvBars.LoadDataAutoCompleted -= grdOrders_EndLoadingDataCompleted;
            this.Form.dgvBars.CellDoubleClick -= grdOrders_Feedback_CellDoubleClick;
            this.Form.dgvBars.DataGridViewKeyPressEnter -= grdOrders_Feedback_ItemClicked;
            // The lookup columns may not exist, so each pair of removals is guarded against null
            // to avoid a NullReferenceException during teardown.
            if (operationTypeColumn != null)
            {
                operationTypeColumn.Enter -= searchTextBoxOTY_NAM_ShowFilteredLookup;
                operationTypeColumn.ValueChanged -= bsOperations_CurrentChanged;
            }
            if (companyColumn != null)
            {
                companyColumn.Enter -= searchTextBoxCOM_NAM_ShowFilteredLookup;
                companyColumn.ValueChanged -= bsOperations_AddingNew;
            }
            if (wsColumn != null)
            {
                wsColumn.Enter -= searchTextBoxWS_NAM_ShowFilteredLookup;
                wsColumn.ValueChanged -= bsOperations1_CurrentChanged;
            }
            if (phaseColumn != null)
            {
                phaseColumn.Enter -= bsOperations_WhatDesign;
                phaseColumn.ValueChanged -= bsOperations_PositionChanged;
            }
            if (jobColumn != null)
            {
                jobColumn.Enter -= grdOrders_Jobs_BeginLoadingDataProgress;
                jobColumn.ValueChanged -= OnLoadOrders_Jobs;
            }
            if (drawingColumn != null)
            {
                drawingColumn.Enter -= grdOrders_Drawings_BeginLoadingDataProgress;
                drawingColumn.ValueChanged -= OnLoadOrders_Drawings;
            }

        }
        /// <summary>
        /// Closes the selected employee-activity row after an OK/Cancel warning; any exception is
        /// shown in a message box rather than propagated.
        /// </summary>
        private void btnEmpActivityFix_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnEmpActivityFix);
            try
            {
                // The warning says closing the year's activity cannot be undone; any answer other
                // than OK, including closing the dialog, leaves without changes.
                if (MessageBox.Show(Traduction.TradWord("Etes vous sûr de vouloir clotûrer l'activité de cet année.\nAttention il n'y a pas de retour en arrière."), Traduction.TradWord("Attention"), SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.OKCancel) != System.Windows.Forms.DialogResult.OK)
                    return;
                if (this.Form.employeeInformationControl1.DgvEmpActivity.CurrentRow != null)
                {
                    // A current row bound to another item type is skipped silently.
                    if (this.Form.employeeInformationControl1.DgvEmpActivity.CurrentRow.DataBoundItem is EmployeeActivity_Row)
                    {
                        EmployeeActivity_Row row = ((EmployeeActivity_Row)this.Form.employeeInformationControl1.DgvEmpActivity.CurrentRow.DataBoundItem);
                        // Validate runs only when the row reports CanValidate, so a row that
                        // cannot be closed is left as is with no message.
                        if (row.CanValidate())
                            row.Validate();
                    }
                }
            }
            catch (System.Exception E)
            {
                MessageBox.Show(E);
            }
        }
        /// <summary>
        /// Opens the history dialog for the selected activity row once pending edits are settled.
        /// </summary>
        private void btnHistoEmpActivity_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnHistoEmpActivity);
            try
            {
                // ForceUserToSave must return true before the dialog opens; otherwise nothing
                // happens.
                if (this.ForceUserToSave())
                {
                    if (this.Form.employeeInformationControl1.DgvEmpActivity.CurrentRow != null)
                    {
                        EmployeeActivity_Row row = this.Form.employeeInformationControl1.DgvEmpActivity.CurrentRow.DataBoundItem as EmployeeActivity_Row;
                        if (row != null)
                        {
                            // The using block disposes the history manager after its modal dialog
                            // closes.
                            using (FormEmployeeActivityHistoManager mgr = new FormEmployeeActivityHistoManager(row))
                            {
                                mgr.Load();
                                mgr.ShowDialog();
                            }
                        }
                    }
                }
            }
            catch (System.Exception E)
            {
                MessageBox.Show(E);
            }
        }
        private void periodToolBar1_FindButtonClick(object sender, EventArgs e)
        {
            LoadSelectedLevel();
        }
        /// <summary>
        /// Tracks the employee chosen in the binding source and reloads dependent views only when
        /// the selected element really changes.
        /// </summary>
        private void bsEmployee_CurrentItemChanged(object sender, System.EventArgs e)
        {
            // The clone is a snapshot of element taken before it is updated, used below to detect
            // a change.
            var tmp = element.Clone();
            int id = -1;
            currentEmployee = this.Form.bsEmployee.Current as Employee_Row;
            // With more than one employee row selected, the time-dispatch button is disabled.
            if (this.Form.dgvEmployeeFilter.SelectedRow.Count > 1)
                this.Form.btnTimeDispatch.Enabled = false;

            // The assignment inside the condition converts EMP_ID with -1 as fallback, so a null
            // or unconvertible id goes to the else branch like a missing employee.
            if (currentEmployee != null && (id = currentEmployee.EMP_ID.ToInt32(-1)) != -1)
            {
                element.Set(currentEmployee.EMP_FULL_NAME.ToTrim(), id);
                this.Form.btnLevelEmployee.SelectedElement = currentEmployee.EMP_FULL_NAME.ToTrim();
                this.Form.btnTimeDispatch.Enabled = true;
            }
            else
            {
                // With no valid employee, element and the level button are cleared to an empty
                // name and id -1.
                element.Set(string.Empty, -1);
                this.Form.btnLevelEmployee.SelectedElement = string.Empty;
            }
            // Reselecting the same employee leaves the snapshot equal, so the reset and reload
            // below are skipped.
            if (tmp != element)
            {
                FixElement();
                this.Form.employeeInformationControl1.ResetDatasources();
                RefreshEmployeeView();
                // The resource id falls back to 0 when no employee is current or RSC_ID cannot be
                // converted.
                _resourceId = currentEmployee != null ? currentEmployee.RSC_ID.ToInt32(0) : 0;

                // The stored period is reset to the full DateTime range whenever the employee
                // changes.
                periodStart = DateTime.MinValue;
                periodEnd = DateTime.MaxValue;

            }
        }
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadSelectedLevel();
        }
        /// <summary>
        /// Clicking an already checked grouping button does nothing; otherwise it becomes the only
        /// checked grouping, and data reloads only on the calendar tab.
        /// </summary>
        private void btnGroupByWs_Click(object sender, EventArgs e)
        {
            if (this.Form.btnGroupByWs.Checked == false)
            {
                this.Form.btnGroupByProject.Checked = false;
                this.Form.btnGroupByWs.Checked = true;
                if (this.Form.spTabStrip1.SelectedTab == base.Form.btnLevelCalendrier)
                    LoadData(true);
            }
        }
        /// <summary>
        /// Mirror of btnGroupByWs_Click: checks project grouping, unchecks workstation grouping,
        /// and reloads only on the calendar tab.
        /// </summary>
        private void btnGroupByProject_Click(object sender, EventArgs e)
        {
            if (this.Form.btnGroupByProject.Checked == false)
            {
                base.Form.btnGroupByProject.Checked = true;
                base.Form.btnGroupByWs.Checked = false;
                if (this.Form.spTabStrip1.SelectedTab == base.Form.btnLevelCalendrier)
                    LoadData(true);
            }
        }
        /// <summary>
        /// A right-click loads the bars level without switching tabs; it acts only when another tab
        /// is selected and the bars button already has a selected element.
        /// </summary>
        private void btnLevelBars_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right && this.Form.spTabStrip1.SelectedTab != this.Form.btnLevelBars && !string.IsNullOrWhiteSpace(base.Form.btnLevelBars.SelectedElement))
            {
                FixElement();
                LoadSelectedLevel();
            }
        }
        /// <summary>
        /// Opens the time-dispatch screen for the current employee over the week around the
        /// toolbar's start date.
        /// </summary>
        private void btnTimeDispatch_Click(object sender, System.EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnTimeDispatch);

            // While cancel is enabled the user is asked to save; the second check below opens the
            // screen only if nothing remains pending after that prompt.
            if (this.Form.tsBtnCancel.Enabled)
                base.ForceUserToSave();

            if (this.Form.tsBtnCancel.Enabled == false)
            {
                // Both bounds come from the same StartDate and FirstDayOfWeek, so the range is the
                // week containing that date as computed by DateTimeFunctions.
                var startDate = DateTimeFunctions.GetFirstDayOfWeek(this.Form.periodToolBar1.StartDate, this.Form.periodToolBar1.FirstDayOfWeek);
                var endDate = DateTimeFunctions.GetLastDayOfWeek(this.Form.periodToolBar1.StartDate, this.Form.periodToolBar1.FirstDayOfWeek);
                var function = new Function();
                // The target screen receives its parameters in this order: employee, week start,
                // week end.
                var parameters = new List<object>()
                {
                    currentEmployee, startDate, endDate
                };
                function.Parameter = parameters.ToArray();
                function.TypeFunction = typeof(FormTimeDispatchManager);
                function.bModification = true;
                function.bDelete = true;
                _ribbonHistoManager = this.SendRibbonDroitManager(function);
                
                // The manager may be null when none is returned, so the disposal subscription is
                // added only for a real instance.
                if (_ribbonHistoManager != null)
                    _ribbonHistoManager.SpDisposing += _ribbonHistoManager_SpDisposing;
            }
        }
        /// <summary>
        /// Unsubscribes itself and clears the field so the disposed manager is no longer
        /// referenced.
        /// </summary>
        private void _ribbonHistoManager_SpDisposing(object sender, EventArgs e)
        {
            _ribbonHistoManager.SpDisposing -= _ribbonHistoManager_SpDisposing;
            _ribbonHistoManager = null;
        }
        private void btnShow_Click(object sender, EventArgs e)
        {
            // The show buttons affect only the calendar, so other tabs ignore them.
            if (this.Form.spTabStrip1.SelectedTab == base.Form.btnLevelCalendrier)
                LoadData(true);
        }
        private void spTabStrip1_SelectedTabChanged(object sender, ElnoRa.Data.SelectedTabChangedEventArgs e)
        {
            // Loading is skipped while the form's error provider reports an error.
            if (!this.Form.errorProviderForm.HasError)
                LoadSelectedLevel();
        }
        private void spTabStrip1_SelectedTabChanging(object sender, ElnoRa.Data.SelectedTabChangingEventArgs e)
        {
            // The tab change is cancelled whenever the save button is enabled, so unsaved edits
            // keep the user on the current tab.
            e.Cancel = this.Form.tsBtnSave.Enabled;
        }
        private void periodSelector_ValueChanged(object sender, EventArgs e)
        {
            // Only the calendar tab reacts; the view settings are updated before LoadData(false)
            // so the reload uses the new period.
            if (this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelCalendrier)
            {
                onSelectedViewChanged();
                LoadData(false);
            }
        }
        private void dtSchedule_DateChanged(object sender, DevComponents.DotNetBar.Schedule.DateNavigator.DateChangedEventArgs e)
        {
            // Unlike periodSelector_ValueChanged, this runs on every tab; navigation buttons are
            // updated before the data reload.
            DynamicButtonToDayNavigation();
            LoadData(false);
        }
    }
}
