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
using Jalvavel.Forms.Plm.Analysis.Employee.Feedbacks;
using ZalneBex.Enums.Plm.Shared;
using Jalvavel.Processes.Plm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Forms.Plm.Analysis.Employee
{
    public sealed partial class FormEmployeesFeedbackManager : FormStandardManager<FormEmployeesFeedback>
    {
        /// <summary>
        /// Detaches every handler this manager attached to the form and its controls, so the form's
        /// controls no longer hold references back to this manager after it closes. Each line here
        /// must mirror a subscription; a handler left attached keeps the manager reachable and can
        /// fire against a closed screen.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.bsEmployee.CurrentItemChanged -= bsEmployee_CurrentItemChanged;
            this.Form.spTabStrip1.SelectedTabChanged -= spTabStrip1_SelectedTabChanged;
            this.Form.btnGroupByProject.Click -= btnGroupByProject_Click;
            this.Form.btnGroupByWs.Click -= btnGroupByWs_Click;
            this.Form.sldZoom.ValueChanged -= sldZoom_ValueChanged;
            this.Form.dtSchedule.DateChanged -= dtSchedule_DateChanged;
            this.Form.btnLevelBars.MouseDown -= btnLevelBars_MouseDown;
            this.Form.btnTimeDispatch.Click -= btnTimeDispatch_Click;
            this.Form.btnShowOperation.Click -= btnShow_Click;
            this.Form.btnShowAttendance.Click -= btnShow_Click;
            this.Form.cvSchedule.ItemClick -= cvSchedule_ItemClick;
            this.Form.cvSchedule.ItemDoubleClick -= cvSchedule_ItemDoubleClick;
            this.Form.cvSchedule.SelectedViewChanged -= cvSchedule_SelectedViewChanged;
            this.Form.cvSchedule.KeyDown -= cvSchedule_KeyDown;
            this.Form.dgvEmployeeFilter.CellFormatting -= dgvEmployeeFilter_CellFormatting;
            this.Form.periodToolBar1.FindButtonClick -= periodToolBar1_FindButtonClick;
            this.Form.dgvEmployeeFilter.LoadDataAutoCompleted -= dgvEmployeeFilter_LoadDataAutoCompleted;
            this.Form.dgvEmployeeFilter.BeginLoadDataAuto -= dgvEmployeeFilter_BeginLoadDataAuto;
            this.Form.spTabStrip1.SelectedTabChanging -= spTabStrip1_SelectedTabChanging;
            this.Form.dgvEmployeeFilter.LoadingDataAuto -= dgvEmployeeFilter_LoadingDataAuto;
            this.Form.employeeInformationControl1.BeginLoadDataAuto -= employeeInformationControl1_BeginLoadDataAuto;
            this.Form.employeeInformationControl1.DgvEmpActivity.LoadingDataAuto -= DgvEmpActivity_LoadingDataAuto;
            this.Form.periodSelector.ValueChanged -= periodSelector_ValueChanged;
            this.Form.btnRefresh.Click -= btnRefresh_Click;
            this.Form.btnHistoEmpActivity.Click -= btnHistoEmpActivity_Click;
            this.Form.btnEmpActivityFix.Click -= btnEmpActivityFix_Click;
            this.Form.employeeInformationControl1.DgvEmpActivity.ClickBtnNew -= DgvEmpActivity_ClickBtnNew;
            // The mood grid handler is removed only under the same flag, so the subscription and
            // the removal must stay guarded by the same condition.
            if (this.ahta) this.Form.employeeInformationControl1.DgvEmpMood.LoadingDataAuto -= DgvEmpMood_LoadingDataAuto;
            this.Form.btnCalendarFixAttendance.Click -= btnCalendarFixAttendance_ClickEvent;
            this.Form.dgvParts.RowsRemoved -= dgvParts_RowsRemoved;
            this.Form.employeeInformationControl1.DgvProdTimes.LoadingDataAuto -= DgvProdTimes_LoadingDataAuto;
            this.Form.employeeInformationControl1.DgvProdTimes.CellDoubleClick -= DgvProdTimes_CellDoubleClick;
            this.Form.btnAttDeactivate.Click -= BtnAttDeactivate_Click;
            this.Form.employeeInformationControl1.DgvOperations.ClickBtnNew -= DgvPro_ClickBtnNew;
            this.Form.cmBtnEmployee.PopupOpen -= cmBtnEmployee_PopupOpen;
            this.Form.employeeInformationControl1.DgvOperations.LoadingDataAuto -= DgvPro_LoadingDataAuto;
            this.Form.btnAttActivate.Click -= BtnAttActivate_Click;
            this.Form.cmBtnEmpActivity.PopupOpen -= cmBtnEmpActivity_PopupOpen;
            this.Form.dgvParts.LoadDataAutoCompleted -= DgvPart_LoadDataAutoCompleted;
            this.Form.btnCalendarAddAttendance.Click -= btnCalendarAddAttendance_ClickEvent;
            this.Form.dgvParts.BeginLoadDataAuto -= DgvPart_BeginLoadDataAuto;
            this.Form.dgvBars.BeginLoadDataAuto -= dgvBars_BeginLoadDataAuto;
            this.Form.employeeInformationControl1.LoadDataAutoCompleted -= employeeInformationControl1_LoadDataAutoCompleted;
            this.Form.dgvParts.LoadingDataAuto -= DgvPart_LoadingDataAuto;
            this.Form.dgvBars.LoadingDataAuto -= dgvBars_LoadingDataAuto;
            this.Form.dgvBars.LoadDataAutoCompleted -= dgvBars_LoadDataAutoCompleted;
            this.Form.dgvBars.CellDoubleClick -= dgvBars_CellDoubleClick;
            this.Form.dgvBars.DataGridViewKeyPressEnter -= dgvBars_DataGridViewKeyPressEnter;
            // The filter column fields can be null, so each pair is detached only when its field
            // was set.
            if (ahto != null)
            {
                ahto.Enter -= FilterColumn1_Enter;
                ahto.ValueChanged -= FilterColumn1_ValueChanged;
            }
            if (ahtp != null)
            {
                ahtp.Enter -= FilterColumn2_Enter;
                ahtp.ValueChanged -= FilterColumn2_ValueChanged;
            }
            if (ahtq != null)
            {
                ahtq.Enter -= FilterColumn3_Enter;
                ahtq.ValueChanged -= FilterColumn3_ValueChanged;
            }
            if (ahtr != null)
            {
                ahtr.Enter -= FilterColumn4_Enter;
                ahtr.ValueChanged -= FilterColumn4_ValueChanged;
            }
            if (ahts != null)
            {
                ahts.Enter -= FilterColumn5_Enter;
                ahts.ValueChanged -= FilterColumn5_ValueChanged;
            }
            if (ahtt != null)
            {
                ahtt.Enter -= FilterColumn6_Enter;
                ahtt.ValueChanged -= FilterColumn6_ValueChanged;
            }

        }
        private void btnEmpActivityFix_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnEmpActivityFix);
            try
            {
                // Closing the year's activity cannot be undone, so anything but OK on the warning
                // stops here before a row is touched.
                if (MessageBox.Show(Traduction.TradWord("Etes vous sûr de vouloir clotûrer l'activité de cet année.\nAttention il n'y a pas de retour en arrière."), Traduction.TradWord("Attention"), SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.OKCancel) != System.Windows.Forms.DialogResult.OK)
                    return;
                if (this.Form.employeeInformationControl1.DgvEmpActivity.CurrentRow != null)
                {
                    if (this.Form.employeeInformationControl1.DgvEmpActivity.CurrentRow.DataBoundItem is EmployeeActivity_Row)
                    {
                        EmployeeActivity_Row row = ((EmployeeActivity_Row)this.Form.employeeInformationControl1.DgvEmpActivity.CurrentRow.DataBoundItem);
                        // Validate runs only when the row reports it can, so an activity that is
                        // not ready to close is left unchanged without an error.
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
        private void btnHistoEmpActivity_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnHistoEmpActivity);
            try
            {
                // The history dialog opens only after pending edits are saved; if the user
                // declines, nothing is shown.
                if (this.ForceUserToSave())
                {
                    if (this.Form.employeeInformationControl1.DgvEmpActivity.CurrentRow != null)
                    {
                        EmployeeActivity_Row row = this.Form.employeeInformationControl1.DgvEmpActivity.CurrentRow.DataBoundItem as EmployeeActivity_Row;
                        if (row != null)
                        {
                            // The history manager is disposed as soon as the modal dialog returns.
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
            FixGroupingDependingOnFilterDate();
        }
        private void bsEmployee_CurrentItemChanged(object sender, System.EventArgs e)
        {
            // The current selection is kept as a copy so the reload below runs only when the
            // selected employee actually changes, not on every item notification.
            var tmp = ahss.Clone();
            int id = -1;
            ahsv = this.Form.bsEmployee.Current as Employee_Row;
            // With several employees selected the dispatch button is disabled, but a valid current
            // employee turns it back on just below.
            if (this.Form.dgvEmployeeFilter.SelectedRow.Count > 1)
                this.Form.btnTimeDispatch.Enabled = false;

            // An employee id that cannot be read as an integer falls back to -1 and is treated
            // like no selection.
            if (ahsv != null && (id = ahsv.EMP_ID.ToInt32(-1)) != -1)
            {
                ahss.Set(ahsv.EMP_FULL_NAME.ToTrim(), id);
                this.Form.btnLevelEmployee.SelectedElement = ahsv.EMP_FULL_NAME.ToTrim();
                this.Form.btnTimeDispatch.Enabled = true;
            }
            else
            {
                ahss.Set(string.Empty, -1);
                this.Form.btnLevelEmployee.SelectedElement = string.Empty;
            }
            if (tmp != ahss)
            {
                FixElement();
                this.Form.employeeInformationControl1.ResetDatasources();
                RefreshEmployeeView();
                // Without a current employee the resource id becomes 0.
                ahst = ahsv != null ? ahsv.RSC_ID.ToInt32(0) : 0;

                // The date bounds are reset to the widest range, so the next load treats the
                // period as not yet loaded for the new employee.
                ahtk = DateTime.MinValue;
                ahtl = DateTime.MaxValue;

            }
        }
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            FixGroupingDependingOnFilterDate();
        }
        private void btnGroupByWs_Click(object sender, EventArgs e)
        {
            // Clicking the already checked button does nothing, so the two grouping buttons always
            // stay mutually exclusive with exactly one checked. The schedule is reloaded only when
            // the calendar tab is showing.
            if (this.Form.btnGroupByWs.Checked == false)
            {
                this.Form.btnGroupByProject.Checked = false;
                this.Form.btnGroupByWs.Checked = true;
                if (this.Form.spTabStrip1.SelectedTab == base.Form.btnLevelCalendrier)
                    FillScheduleDataSource(true);
            }
        }
        private void btnGroupByProject_Click(object sender, EventArgs e)
        {
            if (this.Form.btnGroupByProject.Checked == false)
            {
                base.Form.btnGroupByProject.Checked = true;
                base.Form.btnGroupByWs.Checked = false;
                if (this.Form.spTabStrip1.SelectedTab == base.Form.btnLevelCalendrier)
                    FillScheduleDataSource(true);
            }
        }
        private void btnLevelBars_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only a right click on the bars tab, while it is not the selected tab and it already
            // holds an element, reapplies the element and regroups.
            if (e.Button == System.Windows.Forms.MouseButtons.Right && this.Form.spTabStrip1.SelectedTab != this.Form.btnLevelBars && !string.IsNullOrWhiteSpace(base.Form.btnLevelBars.SelectedElement))
            {
                FixElement();
                FixGroupingDependingOnFilterDate();
            }
        }
        private void btnTimeDispatch_Click(object sender, System.EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnTimeDispatch);

            // Pending edits are offered for saving first. If the cancel button is still enabled
            // afterwards, changes remain unsaved and the dispatch screen is not opened.
            if (this.Form.tsBtnCancel.Enabled)
                base.ForceUserToSave();

            if (this.Form.tsBtnCancel.Enabled == false)
            {
                // The dispatch covers the whole week containing the toolbar start date, using the
                // toolbar's first day of week. For example, with a start date on a Wednesday and
                // Monday as first day, the range runs from that Monday to that Sunday.
                var startDate = DateTimeFunctions.GetFirstDayOfWeek(this.Form.periodToolBar1.StartDate, this.Form.periodToolBar1.FirstDayOfWeek);
                var endDate = DateTimeFunctions.GetLastDayOfWeek(this.Form.periodToolBar1.StartDate, this.Form.periodToolBar1.FirstDayOfWeek);
                var function = new Function();
                var parameters = new List<object>()
                {
                    ahsv, startDate, endDate
                };
                function.Parameter = parameters.ToArray();
                function.TypeFunction = typeof(FormTimeDispatchManager);
                function.bModification = true;
                function.bDelete = true;
                // The opened manager is kept so it can be cleared when it is disposed.
                ahtn = this.SendRibbonDroitManager(function);
                
                if (ahtn != null)
                    ahtn.SpDisposing += _ribbonHistoManager_SpDisposing;
            }
        }
        private void _ribbonHistoManager_SpDisposing(object sender, EventArgs e)
        {
            // Unsubscribes before clearing the field, so the disposed manager no longer holds this
            // handler and the field no longer points at it.
            ahtn.SpDisposing -= _ribbonHistoManager_SpDisposing;
            ahtn = null;
        }
        private void btnShow_Click(object sender, EventArgs e)
        {
            if (this.Form.spTabStrip1.SelectedTab == base.Form.btnLevelCalendrier)
                FillScheduleDataSource(true);
        }
        private void spTabStrip1_SelectedTabChanged(object sender, ElnoRa.Data.SelectedTabChangedEventArgs e)
        {
            // While the form reports a validation error, switching tabs does not reload the
            // grouping.
            if (!this.Form.errorProviderForm.HasError)
                FixGroupingDependingOnFilterDate();
        }
        private void spTabStrip1_SelectedTabChanging(object sender, ElnoRa.Data.SelectedTabChangingEventArgs e)
        {
            // A tab switch is refused while unsaved changes exist, which is shown by the save
            // button being enabled.
            e.Cancel = this.Form.tsBtnSave.Enabled;
        }
        private void periodSelector_ValueChanged(object sender, EventArgs e)
        {
            // A period change only rebuilds the schedule while the calendar tab is showing.
            if (this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelCalendrier)
            {
                DymanicSchedule();
                // Reloads with false here, while the grouping and show buttons pass true.
                FillScheduleDataSource(false);
            }
        }
        private void dtSchedule_DateChanged(object sender, DevComponents.DotNetBar.Schedule.DateNavigator.DateChangedEventArgs e)
        {
            // The navigation buttons are updated before the schedule is reloaded for the new date.
            DynamicButtonToDayNavigation();
            FillScheduleDataSource(false);
        }
    }
}
