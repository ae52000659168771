/*
 * Handles the employee feedback form's calendar context menu, its attendance check-in and
 * check-out buttons, the tab-by-tab loading of data and the locking of controls while work runs.
 * The popup handler sets which calendar actions are shown or enabled, based on the Show toggles,
 * the current date selection in cvSchedule and the state of btnAttActivate. Check-in and check-out
 * read the current Employee_Row from bsEmployee, ask for a time in a modal dialog, call
 * EmployeeActivity_Factory, and on success set EMA_PRESENT on that row. Calendar add actions read
 * the DateSelectionStart and DateSelectionEnd pair, create an operation or an attendance over it,
 * draw the result on the calendar, and then clear the selection.
 */
namespace Jalvavel.Forms.Plm.Analysis.Employee
{
    using DevComponents.DotNetBar;
    using DevComponents.Schedule;
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;
    using ValvoNia.UI;
    using NormeLin;
    using NormeLin.Base.Employee;
    using NormeLin.Base.Operation;
    using NormeLin.Plm;
    using NormeLin.Plm.EmployeeActivity;
    using Jalvavel.Forms.Data;
    using System.Windows.Forms;

    public sealed partial class FormEmployeesFeedbackManager : FormStandardManager<FormEmployeesFeedback>
    {
        /// <summary>
        /// Runs each time the calendar menu opens, so every flag is worked out again from the
        /// current state. The two Add items need their Show toggle checked, IsDisabled true for
        /// btnAttActivate, and both ends of the date selection set. The Edit, Fix and Delete items
        /// are shown only when IsEnabled is true for btnAttActivate.
        /// </summary>
        private void CalendarContextMenu_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            this.Form.btnCalendarAddAttendance.Enabled = this.Form.btnShowAttendance.Checked && this.IsDisabled(this.Form.btnAttActivate) && this.Form.cvSchedule.DateSelectionStart.HasValue && this.Form.cvSchedule.DateSelectionEnd.HasValue;
            this.Form.btnCalendarAddOperation.Enabled = this.Form.btnShowOperation.Checked && this.IsDisabled(this.Form.btnAttActivate) && this.Form.cvSchedule.DateSelectionStart.HasValue && this.Form.cvSchedule.DateSelectionEnd.HasValue;
            this.Form.btnCalendarEditAttendance.Visible = this.IsEnabled(this.Form.btnAttActivate);
            this.Form.btnCalendarEditAttendance.Enabled = this.IsDisabled(this.Form.btnCalendarEditAttendance);
            this.Form.btnCalendarFixAttendance.Visible = this.IsEnabled(this.Form.btnAttActivate);
            this.Form.btnCalendarFixAttendance.Enabled = this.IsDisabled(this.Form.btnCalendarFixAttendance);
            this.Form.btnCalendarDelAttendance.Enabled = this.IsDisabled(this.Form.btnCalendarDelAttendance);
            this.Form.btnCalendarDelAttendance.Visible = this.IsEnabled(this.Form.btnAttActivate);
        }

        private void BtnAttActivate_Click(object sender, System.EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnAttActivate);
            // Returns without a dialog when there is no binding source or no current row.
            if ((null == this.Form.bsEmployee) || (null == this.Form.bsEmployee.Current))
            {
                return;
            }

            // The as cast gives null when the current item is not an Employee_Row, and the next
            // check then returns.
            NormeLin.Base.Employee.Employee_Row employee = this.Form.bsEmployee.Current as NormeLin.Base.Employee.Employee_Row;

            if (null == employee)
            {
                return;
            }

            using (FormInputDateTimeManager inputManager = new FormInputDateTimeManager(FormInputDateTimeManager.InputMode.StartAttendance, false, true))
            {
                inputManager.Load();
                inputManager.SetTitle(string.Empty);
                // The translated text is used as a format string, with the employee's EMP_NAME as
                // {0} and EMP_1ST_NAME as {1}.
                inputManager.SetMessage(string.Format(ValvoNia.Base.Traduction.TradWord(global::aps.aicm(526172)), employee.EMP_NAME, employee.EMP_1ST_NAME));
                inputManager.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
                System.DateTime now = System.DateTime.Now;
                // Rebuilding the DateTime drops both seconds and milliseconds. For example,
                // 14:37:42.500 becomes 14:37:00.
                now = new System.DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);
                inputManager.ValueObject = now;
                // The maximum is one second past the truncated time, so the default value is still
                // allowed but no later minute can be picked. With the example above, MaxDate is
                // 14:37:01.
                inputManager.MaxDate = now.AddSeconds(1);
                inputManager.AllowEmptyState = false;
                // Any result other than OK, such as a cancel, ends the handler with no database
                // call.
                if (inputManager.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                // Check-in goes ahead only when the dialog returns a DateTime value. Any other
                // value leaves the employee as they were.
                if (inputManager.ValueObject is System.DateTime)
                {
                    System.DateTime checkInDate = inputManager.ValueObject.ToDateTime(true);
                    // The null connection flavor, the EmployeeAttendanceAnalysis parameter, -1 and
                    // the Manual source are passed as given. The row is changed only when the
                    // factory returns true.
                    if (EmployeeActivity_Factory.CheckInEmployee(employee.EMP_ID.ToInt32(0), checkInDate, (NormeLin.ConnectionFlavorBase)null, ValvoNia.Base.Param.EmployeeAttendanceAnalysis, -1, ValvoNia.Base.Enums.InformationSourceType.Manual))
                    {
                        // After a successful check-in, the bound row's EMA_PRESENT is set to 0.
                        // Check-out sets it to -1.
                        employee.EMA_PRESENT = 0;
                    }
                }
            }
        }

        private void BtnAttDeactivate_Click(object sender, System.EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnAttDeactivate);
            if ((null == this.Form.bsEmployee) || (null == this.Form.bsEmployee.Current))
            {
                return;
            }

            NormeLin.Base.Employee.Employee_Row employee = this.Form.bsEmployee.Current as NormeLin.Base.Employee.Employee_Row;

            if (null == employee)
            {
                return;
            }

            // The provisional presences are read before the dialog opens. They set its earliest
            // allowed time and are passed on to CheckOutEmployee.
            NormeLin.Plm.EmployeeActivity.EmployeeActivity_Table lastPresences = NormeLin.Plm.EmployeeActivity.EmployeeActivity_Factory.GetLastPresenceProvisionalForEmployee(employee.EMP_ID.ToInt32(0), (NormeLin.ConnectionFlavorBase)null, ValvoNia.Base.Param.EmployeeAttendanceAnalysis);

            using (FormInputDateTimeManager inputManager = new FormInputDateTimeManager(FormInputDateTimeManager.InputMode.StartAttendance, false, true))
            {
                inputManager.Load();
                inputManager.SetTitle(string.Empty);
                inputManager.SetMessage(string.Format(ValvoNia.Base.Traduction.TradWord(global::aps.aicm(525863)), employee.EMP_NAME, employee.EMP_1ST_NAME));
                inputManager.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
                // When at least one presence is found, the first row's EMA_DAT_IN becomes the
                // earliest time that can be picked. With no rows, no lower limit is set.
                if (lastPresences.Count > 0)
                {
                    inputManager.MinDate = System.Convert.ToDateTime(lastPresences[0].EMA_DAT_IN);
                }

                // Same rounding to the current minute, and the same one-second upper limit, as in
                // the check-in handler.
                System.DateTime now = System.DateTime.Now;
                now = new System.DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);
                inputManager.ValueObject = now;
                inputManager.MaxDate = now.AddSeconds(1);
                inputManager.AllowEmptyState = false;
                if (inputManager.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                // Unlike check-in, the value is converted directly, with no type check first.
                System.DateTime checkOutDate = inputManager.ValueObject.ToDateTime(true);

                // After a successful check-out, EMA_PRESENT is set to -1 on the bound row.
                if (NormeLin.Plm.EmployeeActivity.EmployeeActivity_Factory.CheckOutEmployee(employee.EMP_ID.ToInt32(0), checkOutDate, lastPresences, (NormeLin.ConnectionFlavorBase)null, (System.Nullable<int>)null, ValvoNia.Base.Enums.InformationSourceType.Manual, ValvoNia.Base.Param.EmployeeAttendanceAnalysis))
                {
                    employee.EMA_PRESENT = -1;
                }
            }
        }

        private void AddAttendanceNow_Click(object sender, System.EventArgs e)
        {
            // Subtracting the seconds part keeps the milliseconds. For example, 14:37:42.500
            // becomes 14:37:00.500. No end time is passed, and the result is not drawn on the
            // calendar here.
            System.DateTime now = System.DateTime.Now;
            this.InputManualInOut(now.AddSeconds(now.Second * -1), (System.Nullable<System.DateTime>)null, this.employeeActivities);
        }

        private void BtnCalendarAddOperation_Click(object sender, System.EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnCalendarAddOperation);
            // An operation is created only when both ends of the selection are set.
            if (this.Form.cvSchedule.DateSelectionStart.HasValue && this.Form.cvSchedule.DateSelectionEnd.HasValue)
            {
                NormeLin.Base.Operation.Operation_Row operation = this.CreateOperation(
                    this.Form.cvSchedule.DateSelectionStart.Value,
                    this.Form.cvSchedule.DateSelectionEnd.Value);
                // A null result from CreateOperation adds nothing to the calendar.
                if (null != operation)
                {
                    this.GetTaskFromRow(operation, true);
                }
            }

            // The selection is cleared in every case, whether or not anything was created.
            this.Form.cvSchedule.DateSelectionStart = (System.Nullable<System.DateTime>)null;
            this.Form.cvSchedule.DateSelectionEnd = (System.Nullable<System.DateTime>)null;
        }

        private void BtnCalendarAddAttendance_Click(object sender, System.EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnCalendarAddAttendance);
            // Builds an attendance over the selected range against employeeActivities. A non-null
            // row is then turned into a calendar appointment.
            if (this.Form.cvSchedule.DateSelectionStart.HasValue && this.Form.cvSchedule.DateSelectionEnd.HasValue)
            {
                NormeLin.Plm.EmployeeActivity.EmployeeActivity_Row activity = this.InputManualInOut(
                    this.Form.cvSchedule.DateSelectionStart.Value,
                    this.Form.cvSchedule.DateSelectionEnd.Value,
                    this.employeeActivities);
                if (null != activity)
                {
                    this.AttendanceRowToAppointment(activity, true);
                }
            }

            // As with operations, the selection is cleared even when no attendance was created.
            this.Form.cvSchedule.DateSelectionStart = (System.Nullable<System.DateTime>)null;
            this.Form.cvSchedule.DateSelectionEnd = (System.Nullable<System.DateTime>)null;
        }

        private void BtnCalendarDelAttendance_Click(object sender, System.EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnCalendarDelAttendance);
            this.ExecuteDelete();
        }

        private void BtnCalendarEditAttendance_Click(object sender, System.EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnCalendarEditAttendance);
            this.ExecuteCalendarEditAttendance();
        }

        private void BtnCalendarFixAttendance_Click(object sender, System.EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnCalendarFixAttendance);
            this.ExecuteCalendarFixAttendance();
        }

        private void BuildColumns()
        {
            // Editing in the grids is allowed only when a function is set and its bModification
            // flag is true. With no function, the columns are read-only.
            bool allowModification = this.function != null && this.function.bModification;

            Jalvavel.Forms.Plm.Analysis.Workstations.BuildWorkstationsFbkColumns.WorkstationsBarsFeedback(this.Form.dgvBars, allowModification);
            Jalvavel.Forms.Plm.Analysis.Workstations.BuildWorkstationsFbkColumns.WorkstationsPartsFeedback(this.Form.dgvParts, allowModification);
            BuildEmployeesFbkColumns.EmployeesFilter(this.Form.dgvEmployeeFilter);
        }

        /// <summary>
        /// Loads only the tab that is now selected. btnTimeDispatch is disabled first in every
        /// case, even when no known tab matches.
        /// </summary>
        private void LoadSelectedLevel()
        {
            this.Form.btnTimeDispatch.Enabled = false;

            if (this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelEmployee)
            {
                this.LoadEmployeeLevel();
            }
            else if (this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelInformations)
            {
                this.LoadInformationsLevel();
            }
            else if (this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelBars)
            {
                this.LoadBarsLevel();
            }
            else if (this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelParts)
            {
                this.LoadPartsLevel();
            }
            else if (this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelCalendrier)
            {
                // The calendar tab first runs the view-change handler and then calls LoadData with
                // false.
                this.onSelectedViewChanged();
                this.LoadData(false);
            }
        }

        private void LoadEmployeeLevel()
        {
            // Clears the element chosen on the Informations, Bars and Parts tabs, resets the
            // information control's data sources, and runs both feedback data-source-changed
            // handlers. This is done before the filter grid reloads.
            this.Form.btnLevelInformations.SelectedElement = string.Empty;
            this.Form.btnLevelBars.SelectedElement = string.Empty;
            this.Form.btnLevelParts.SelectedElement = string.Empty;
            this.Form.employeeInformationControl1.ResetDatasources();
            this.FeedbackFbkCsl_BindingSource_DataSourceChanged();
            this.FeedbackFbkCsl_BindingSource_Part_DataSourceChanged();

            // The reload is skipped while the grid reports IsBusy.
            if (!this.Form.dgvEmployeeFilter.IsBusy)
            {
                this.Form.dgvEmployeeFilter.LoadDataAuto();
            }
        }

        private void LoadInformationsLevel()
        {
            // Initialize is called before LoadDataAuto on each visit to this tab.
            this.Form.employeeInformationControl1.Initialize();
            this.Form.employeeInformationControl1.LoadDataAuto();
        }

        private void LoadBarsLevel()
        {
            // Runs the Part data-source-changed handler before the bars grid loads. The load is
            // skipped while the grid is busy.
            this.FeedbackFbkCsl_BindingSource_Part_DataSourceChanged();

            if (!this.Form.dgvBars.IsBusy)
            {
                this.Form.dgvBars.LoadDataAuto();
            }
        }

        private void LoadPartsLevel()
        {
            // The parts grid loads only when it is not already busy.
            if (!this.Form.dgvParts.IsBusy)
            {
                this.Form.dgvParts.LoadDataAuto();
            }
        }

        /// <summary>
        /// Locks or unlocks the tab strip, the ribbon tab and the period toolbar together, and
        /// shows a wait cursor while they are locked.
        /// </summary>
        private void SetControlsEnabled(bool enabled)
        {
            this.Form.spTabStrip1.Enabled = enabled;
            this.RibbonToolPanel.TabEnabled = enabled;
            this.Form.Cursor = enabled ? Cursors.Default : Cursors.WaitCursor;
            // The group-by and show buttons are enabled only when controls are unlocked and the
            // Calendrier tab is selected. On any other tab they stay disabled even after
            // unlocking.
            this.Form.btnGroupByProject.Enabled = enabled && this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelCalendrier;
            this.Form.btnGroupByWs.Enabled = enabled && this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelCalendrier;
            this.Form.btnShowOperation.Enabled = enabled && this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelCalendrier;
            this.Form.btnShowAttendance.Enabled = enabled && this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelCalendrier;
            this.Form.periodToolBar1.Enabled = enabled;

            // The state text is cleared only when locking. Unlocking does not restore it.
            if (!enabled)
            {
                this.SetStateString(string.Empty);
            }
        }
    }
}
