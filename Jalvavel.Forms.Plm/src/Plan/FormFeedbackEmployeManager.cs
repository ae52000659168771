/*
 * Shows employees on a DevComponents schedule (Gantt) control and lets the user add, edit or
 * delete attendance activities on it. On open it loads the company's employees, plus employee
 * resources linked to them by EMP_ID when the production scheduling module is present, and hands
 * the resulting resource data to the control. Edits change in-memory EmployeeActivity rows
 * together with their matching appointments. After a refresh, a cancel or an attendance toggle,
 * the control's activity table is removed from SpDatabase and added again. After a save,
 * appointments with negative ids take the ids of the saved rows whose start and end times match
 * theirs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Schedule;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.Schedule.Model;
using ElnoRa;
using ElnoRa.Data.Alridex.Plan;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin;
using NormeLin.Plm.EmployeeActivity;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.WorkResource.Resource;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Properties;
using Jalvavel.Forms.Plm.Analysis;
using Jalvavel.Forms.Plm.Production;
using Jalvavel.Forms.Printing;
using ZalneBex.Enums;

namespace Jalvavel.Forms.Plm.Plan
{
    /// <summary>
    /// Standard manager for FormFeedbackEmploye; the base class calls the overridden hooks, and the
    /// private handlers react to the form's buttons, context menu and Gantt events.
    /// </summary>
    public sealed class FormFeedbackEmployeManager : FormStandardManager<FormFeedbackEmploye>
    {
        /// <summary>
        /// Filled only on the ProductionScheduling path of AfterOpenAndNew; without that module it
        /// stays null.
        /// </summary>
        private Resource_Table resourceTable;
        /// <summary>
        /// Loaded on both paths of AfterOpenAndNew; it supplies the names shown in the time dialogs
        /// and, in AddActivityClick, the employee chosen by full name.
        /// </summary>
        private NormeLin.Base.Employee.Employee_Table employeeTable;
        /// <summary>
        /// Current user's rights for the main analysis function; bCreation, bModification and
        /// bDelete gate double-click editing and the context menu items.
        /// </summary>
        private Function functionAnalysis;

        public FormFeedbackEmployeManager()
        {
            // One context menu serves both appointments and empty content, so CmiCalendarPopupOpen
            // decides which items are enabled for the current selection.
            Form.frmFeebbackProdGantt.AppointmentContextMenu = Form.cmiCalendar;
            Form.frmFeebbackProdGantt.InContentContextMenu = Form.cmiCalendar;

            functionAnalysis = CurrentUser.GetFunctionByType(typeof(FormMainAnalysisManager));
        }



        /// <summary>
        /// Subscribes every handler this manager uses; UnhandleEvents must detach the same set, or
        /// a second HandleEvents call would run each handler twice.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.btnFilterOperation.Click += this.OpenOperations;
            Form.btnCalendarEditActivity.Click += this.EditActivityClick;
            Form.btnShowAttendance.Click += this.ShowAttendance;
            Form.btnCalendarDelActivity.Click += this.DeleteActivityClick;
            Form.btnFilterOperation.Icon = (System.Drawing.Icon)Resources.ResourceManager.GetObject("Activite");
            Form.btnRefresh.Click += this.RefreshClick;
            Form.cmiCalendar.PopupOpen += this.CmiCalendarPopupOpen;

            Form.frmFeebbackProdGantt.ItemDoubleClick += this.frmFeebb_ItemDoubleClick;
            Form.frmFeebbackProdGantt.UpdatedEmployeeActivityTable += this.employeeActivityTable_Updated;

            Form.btnCalendarAddActivity.Click += this.AddActivityClick;
            Form.tsBtnSave.EnabledChanged += this.tsBtnSave_EnabledChanged;
        }

        /// <summary>
        /// Mirrors HandleEvents handler for handler.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.frmFeebbackProdGantt.ItemDoubleClick -= this.frmFeebb_ItemDoubleClick;
            Form.frmFeebbackProdGantt.UpdatedEmployeeActivityTable -= this.employeeActivityTable_Updated;

            Form.btnCalendarDelActivity.Click -= this.DeleteActivityClick;
            Form.btnRefresh.Click -= this.RefreshClick;
            Form.btnShowAttendance.Click -= this.ShowAttendance;
            Form.btnCalendarEditActivity.Click -= this.EditActivityClick;
            Form.tsBtnSave.EnabledChanged -= this.tsBtnSave_EnabledChanged;
            Form.cmiCalendar.PopupOpen -= this.CmiCalendarPopupOpen;
            Form.btnFilterOperation.Click -= this.OpenOperations;
            Form.btnCalendarAddActivity.Click -= this.AddActivityClick;
        }

        protected override void FormVisible()
        {
            base.FormVisible();

            // The attendance toggle is usable only when Param.EmployeeAttendanceAnalysis is on.
            Form.btnShowAttendance.Enabled = Param.EmployeeAttendanceAnalysis;
            
            this.Enable_BtnPrint(true);
        }

        /// <summary>
        /// Builds the resource list for the Gantt control; which tables feed it depends on whether
        /// the ProductionScheduling module is licensed.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            EmployeeResourcesData tableData = new EmployeeResourcesData();

            if (ModuleManager.Manager.HaveModule(Features.ProductionScheduling))
            {
                resourceTable = Resource_Factory.GetByCpyIdAndType(CurrentCompany.ID, ResourceType.Employee);

                employeeTable = NormeLin.Base.Employee.Employee_Factory.GetByCpyId(CurrentCompany.ID);

                SpDatabase.Add(resourceTable);
                SpDatabase.Add(employeeTable);
                // The dependency between the employee EMP_ID and the resource EMP_ID column is
                // declared only after both tables are in SpDatabase.
                SpDatabase.AddDependency(employeeTable, new string[] { nameof(NormeLin.Base.Employee.Employee_Row.EMP_ID) }, resourceTable, new string[] { Resource_Row.EMP_IDDescriptor }, nameof(NormeLin.Base.Employee.Employee_Row.EMP_FULL_NAME));

                // On this path the rows shown come from the resource table; on the other path they
                // come straight from the employee table.
                tableData.LoadEmp(resourceTable);

            }
            else
            {
                employeeTable = NormeLin.Base.Employee.Employee_Factory.GetByCpyId(CurrentCompany.ID);

                SpDatabase.Add(employeeTable);

                tableData.Load(employeeTable);
            }

            // The control receives the view selector and the loaded resources only once the
            // loading branch has finished.
            Form.frmFeebbackProdGantt.CalendarViewSelector = Form.calendarViewSelector;
            Form.frmFeebbackProdGantt.ResourcesData = tableData;
        }

        /// <summary>
        /// Previews the schedule control in a modal print dialog that is disposed on close, then
        /// lets the base class finish printing.
        /// </summary>
        protected override void Print()
        {
            using (FormPrintPreviewManager fppManager = new FormPrintPreviewManager())
            {
                fppManager.Printable = Form.frmFeebbackProdGantt.scheduleDotNetBar;

                fppManager.Load();
                fppManager.ShowDialog();
            }

            base.Print();
        }

        /// <summary>
        /// After the base cancel, the view is rebuilt with a fresh parameter object, discarding
        /// what was displayed.
        /// </summary>
        protected override void Cancel()
        {
            base.Cancel();

          
            DisplayFormFeedbackEmploye();

           // The table is registered again only when it exists, the attendance toggle is enabled
           // and the attendance parameter is on; otherwise SpDatabase is left untouched.
           if(Form.frmFeebbackProdGantt.EmployeeActivityTable is not null)
            if (Form.btnShowAttendance.Enabled)
                    if (Param.EmployeeAttendanceAnalysis)
                    {
                        SpDatabase.Remove(Form.frmFeebbackProdGantt.EmployeeActivityTable);
                        SpDatabase.Add(Form.frmFeebbackProdGantt.EmployeeActivityTable);
                    }
        }

        /// <summary>
        /// Appointments with a negative Id count as unsaved. Each one is matched to the first row
        /// whose EMA_DAT_IN and EMA_DAT_OUT equal its start and end times, and takes that row's
        /// EMA_ID. For example, an appointment with Id -1 from 08:00 to 12:00 takes the EMA_ID of
        /// the row spanning 08:00 to 12:00. If two rows have identical times, both appointments get
        /// the first row's id.
        /// </summary>
        protected override void AfterSave()
        {
            base.AfterSave();

            using (IEnumerator<Appointment> appoIt = Form.frmFeebbackProdGantt.ScheduleCalendarView.CalendarModel.Appointments.Where(a => a.Id < 0).GetEnumerator())
            {
                while (appoIt.MoveNext())
                {
                    Appointment app = appoIt.Current;

                    EmployeeActivity_Row employeeActivityRow;

                    employeeActivityRow = Form.frmFeebbackProdGantt.EmployeeActivityTable.FirstOrDefault(e => e.EMA_DAT_IN.ToDateTime(true) == app.StartTime && e.EMA_DAT_OUT.ToDateTime(true) == app.EndTime);

                    app.Id = employeeActivityRow.EMA_ID.ToInt32();
                }
            }
        }

        /// <summary>
        /// While Save is enabled, meaning changes are pending, the controls that would reload or
        /// filter the view are disabled. The attendance toggle also still needs the parameter to be
        /// on.
        /// </summary>
        private void tsBtnSave_EnabledChanged(object sender, EventArgs e)
        {
            Form.calendarViewSelector.Enabled = !Form.tsBtnSave.Enabled;
            Form.btnFilterOperation.Enabled = !Form.tsBtnSave.Enabled;
            Form.btnShowAttendance.Enabled = !Form.tsBtnSave.Enabled && Param.EmployeeAttendanceAnalysis;
            Form.frmFeebbackProdGantt.timeLineViewToolBar.Enabled = !Form.tsBtnSave.Enabled;
        }

        /// <summary>
        /// Raised by the Gantt control when its activity table changes, so that SpDatabase holds
        /// the instance the control now exposes.
        /// </summary>
        private void employeeActivityTable_Updated(object sender, EventArgs e)
        {
            if(Form.frmFeebbackProdGantt.EmployeeActivityTable is not null)
            {
                SpDatabase.Remove(Form.frmFeebbackProdGantt.EmployeeActivityTable);
                SpDatabase.Add(Form.frmFeebbackProdGantt.EmployeeActivityTable);
            }             
        }

        /// <summary>
        /// Employee items open the time editor, but only with modification rights. Workstation
        /// items do nothing. Any other type opens the feedback details for e.Id. Any exception is
        /// shown to the user instead of escaping the event.
        /// </summary>
        private void frmFeebb_ItemDoubleClick(object sender, ItemEventArgs e)
        {
            try
            {
                if (e.ResourceType is ResourceType.Employee )
                {
                    if (!functionAnalysis.bModification) return;

                    // The appointment id is the activity's EMA_ID, which is how rows and calendar
                    // items are paired throughout this class.
                    EmployeeActivity_Row employeeActivityRow = Form.frmFeebbackProdGantt.EmployeeActivityTable.Where(p => p.EMA_ID.ToInt32() == e.Id).FirstOrDefault();

                    EditActivity(e.Appointment, employeeActivityRow);
                }
                else if(e.ResourceType is not ResourceType.Workstation)
                {
                    // The details dialog opens only if the lookup returns at least one row.
                    FeedbackFbkCsl_Table feedbackFbkCslTable = FeedbackFbkCsl_Factory.GetById(e.Id);

                    if (feedbackFbkCslTable is not null && feedbackFbkCslTable.Count > 0)
                    {
                        using (FormWorkstationFbkDetailsManager formFeedback = new FormWorkstationFbkDetailsManager(new BindingSource { DataSource = feedbackFbkCslTable }))
                        {
                            formFeedback.Load();
                            formFeedback.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// While Cancel is enabled there are unsaved edits, and the refresh continues only if
        /// ForceUserToSave returns true.
        /// </summary>
        private void RefreshClick(object sender, EventArgs e)
        {
            if (Form.tsBtnCancel.Enabled)
            {
                if (!ForceUserToSave()) return;
            }

            DisplayFormFeedbackEmploye();
            
            if (Form.frmFeebbackProdGantt.EmployeeActivityTable is not null)
            {
                SpDatabase.Remove(Form.frmFeebbackProdGantt.EmployeeActivityTable);
                SpDatabase.Add(Form.frmFeebbackProdGantt.EmployeeActivityTable);
            }
        }

        /// <summary>
        /// A new EmployeeResourcesDataParam resets the control's display parameters before it
        /// reloads.
        /// </summary>
        private void DisplayFormFeedbackEmploye()
        {
            Form.frmFeebbackProdGantt.Param = new EmployeeResourcesDataParam();

            Form.frmFeebbackProdGantt.Refresh();
        }

        /// <summary>
        /// Acts only when exactly one appointment is selected. It throws if no activity row has
        /// that appointment's id. The appointment is removed from the view before its row is
        /// removed from the table.
        /// </summary>
        private void DeleteActivityClick(object sender, EventArgs e)
        {
            if (Form.frmFeebbackProdGantt.ScheduleCalendarView.SelectedAppointments.Count != 1) return;

            AppointmentView appointmentView = Form.frmFeebbackProdGantt.ScheduleCalendarView.SelectedAppointments.First();

            EmployeeActivity_Row employeeActivityRow = Form.frmFeebbackProdGantt.EmployeeActivityTable.Where(p => p.EMA_ID.ToInt32() == appointmentView.Appointment.Id).FirstOrDefault();

            if (employeeActivityRow is null) throw new ArgumentNullException("employeeActivityRow");

            Form.frmFeebbackProdGantt.RemoveWsAppointment(appointmentView.Appointment);
            Form.frmFeebbackProdGantt.EmployeeActivityTable.Remove(employeeActivityRow);
        }

        /// <summary>
        /// Same single-selection rule and EMA_ID lookup as DeleteActivityClick, then delegates to
        /// EditActivity.
        /// </summary>
        private void EditActivityClick(object sender, EventArgs e)
        {
            if (Form.frmFeebbackProdGantt.ScheduleCalendarView.SelectedAppointments.Count != 1) return;

            Appointment appointment = Form.frmFeebbackProdGantt.ScheduleCalendarView.SelectedAppointments.First().Appointment;

            EmployeeActivity_Row employeeActivityRow = Form.frmFeebbackProdGantt.EmployeeActivityTable.Where(p => p.EMA_ID.ToInt32() == appointment.Id).FirstOrDefault();

            EditActivity(appointment, employeeActivityRow);
        }

        /// <summary>
        /// Opens the time dialog filled with the row's entry and exit times and the employee's
        /// name. The entry time may not be empty, but the exit time may be. On OK with an entry
        /// time, the row is updated first and the appointment times are then read back from it, so
        /// both hold the same values that AfterSave later compares.
        /// </summary>
        private void EditActivity(Appointment appointment, EmployeeActivity_Row employeeActivityRow)
        {
            if (employeeActivityRow is null) throw new ArgumentNullException("employeeActivityRow");

            NormeLin.Base.Employee.Employee_Row employeeRow = employeeTable.Where(p => p.EMP_ID.ToInt32() == employeeActivityRow.EMP_ID.ToInt32()).FirstOrDefault();
            
            using (FormInputDateTimeManager formTimeManager = new FormInputDateTimeManager(FormInputDateTimeManager.InputMode.FullAttendance, false, true))
            {
                formTimeManager.Load();
                // ValueObject1 holds the exit time and ValueObject holds the entry time, in this
                // method and in AddActivityClick.
                formTimeManager.ValueObject1 = employeeActivityRow.EMA_DAT_OUT.ToDateTimeNullable();
                formTimeManager.ValueObject = employeeActivityRow.EMA_DAT_IN.ToDateTimeNullable();
                formTimeManager.AllowEmptyState = false;
                formTimeManager.AllowEmptyState1 = true;
                formTimeManager.SetTitle("");
                formTimeManager.SetMessage(string.Format(Traduction.TradWord("{0} {1}"), employeeRow.EMP_NAME, employeeRow.EMP_1ST_NAME));
                formTimeManager.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Both;
                // Cancelling the dialog leaves both the row and the appointment unchanged.
                if (formTimeManager.ShowDialog() != DialogResult.OK) return;

                if (formTimeManager.ValueObject is not null)
                {
                    employeeActivityRow.EMA_DAT_IN = formTimeManager.ValueObject;
                    employeeActivityRow.EMA_DAT_OUT = formTimeManager.ValueObject1;
                    appointment.StartTime = employeeActivityRow.EMA_DAT_IN.ToDateTime(true);
                    appointment.EndTime = employeeActivityRow.EMA_DAT_OUT.ToDateTime(true);
                }
            }
        }

        /// <summary>
        /// The employee is found by comparing EMP_FULL_NAME with the selected owner's text, so the
        /// owner labels must equal the employees' full names.
        /// </summary>
        private void AddActivityClick(object sender, EventArgs e)
        {
            NormeLin.Base.Employee.Employee_Row employeeRow = employeeTable.Where( p => p.EMP_FULL_NAME.ToString() == Form.frmFeebbackProdGantt.ScheduleCalendarView.SelectedOwner
                ).FirstOrDefault();

            using (FormInputDateTimeManager formTimeManager = new FormInputDateTimeManager(FormInputDateTimeManager.InputMode.FullAttendance, false, true))
            {
                formTimeManager.Load();
                // Both fields start at the start of the current date selection; the user then
                // adjusts them.
                formTimeManager.ValueObject1 = Form.frmFeebbackProdGantt.ScheduleCalendarView.DateSelectionStart.Value;
                formTimeManager.ValueObject = Form.frmFeebbackProdGantt.ScheduleCalendarView.DateSelectionStart.Value;
                formTimeManager.AllowEmptyState = false;
                formTimeManager.AllowEmptyState1 = true;
                formTimeManager.SetTitle("");
                formTimeManager.SetMessage(string.Format(Traduction.TradWord("{0} {1}"), employeeRow.EMP_NAME, employeeRow.EMP_1ST_NAME));
                formTimeManager.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Both;
                if (formTimeManager.ShowDialog() != DialogResult.OK) return;

                if (formTimeManager.ValueObject is not null)
                {
                    EmployeeActivity_Row employeeActivityRow = null;

                    // The exit time stays nullable, because the dialog allows an empty exit.
                    DateTime? EMA_DAT_OUT1;
                    EMA_DAT_OUT1 = formTimeManager.ValueObject1.ToDateTimeNullable();

                    employeeActivityRow = new EmployeeActivity_Row(Form.frmFeebbackProdGantt.EmployeeActivityTable.GetTable());
                    employeeActivityRow.EMP_ID = employeeRow.EMP_ID.ToInt32();
                    employeeActivityRow.EMP_FULL_NAME = employeeRow.EMP_FULL_NAME.ToTrim();
                    employeeActivityRow.EMA_DAT_IN = formTimeManager.ValueObject.ToDateTime(true);
                    employeeActivityRow.EMA_DAT_OUT = EMA_DAT_OUT1;

                    // A typed exit time marks the exit as Manual. An empty exit marks it as
                    // Automatic; for example, an entry at 08:00 with no exit gives Automatic.
                    if (EMA_DAT_OUT1 is not null)
                        employeeActivityRow.EMA_OUT_MANUAL = InformationSourceType.Manual;
                    else
                        employeeActivityRow.EMA_OUT_MANUAL = InformationSourceType.Automatic;

                    // The row joins the table before an appointment is created for it on the
                    // calendar model.
                    Form.frmFeebbackProdGantt.EmployeeActivityTable.NewRow(employeeActivityRow);

                    Form.frmFeebbackProdGantt.AddEmployeeActivity(Form.frmFeebbackProdGantt.ScheduleCalendarView.CalendarModel, employeeActivityRow);
                }
            }
        }

        /// <summary>
        /// The menu opens only while attendance is shown and the parameter is on. Each item's
        /// enabled state comes from the user's rights and the selection, and its visibility comes
        /// from the module check.
        /// </summary>
        private void CmiCalendarPopupOpen(object sender, PopupOpenEventArgs e)
        {
            if (!Form.btnShowAttendance.Checked || !Param.EmployeeAttendanceAnalysis)
            {
                e.Cancel = true;
                return;
            }

            Form.btnCalendarAddActivity.Enabled = this.CheckAuthorizeCalendarItem(this.Form.btnCalendarAddActivity);
            Form.btnCalendarDelActivity.Enabled = this.CheckAuthorizeCalendarItem(this.Form.btnCalendarDelActivity);
            Form.btnCalendarEditActivity.Enabled = this.CheckAuthorizeCalendarItem(this.Form.btnCalendarEditActivity);

            Form.btnCalendarEditActivity.Visible = this.CheckAuthorizeCalendarItemVisibility(Form.btnCalendarEditActivity);
            Form.btnCalendarAddActivity.Visible = this.CheckAuthorizeCalendarItemVisibility(Form.btnCalendarAddActivity);
            Form.btnCalendarDelActivity.Visible = this.CheckAuthorizeCalendarItemVisibility(Form.btnCalendarDelActivity);
        }

        /// <summary>
        /// Delete needs bDelete and edit needs bModification, each with exactly one selected
        /// appointment. Add needs bCreation, a selected owner (index above -1) and no selected
        /// appointment. For example, with two appointments selected, delete and edit are both
        /// disabled. If the view is null or the item is none of these, the result is bCreation.
        /// </summary>
        private bool CheckAuthorizeCalendarItem(object item)
        {
            if (Form.frmFeebbackProdGantt.ScheduleCalendarView is not null)
            {
                if (item == Form.btnCalendarDelActivity) return functionAnalysis.bDelete && Form.frmFeebbackProdGantt.ScheduleCalendarView.SelectedAppointments.Count == 1;
                else if (item == Form.btnCalendarEditActivity) return functionAnalysis.bModification && Form.frmFeebbackProdGantt.ScheduleCalendarView.SelectedAppointments.Count == 1;
                else if (item == Form.btnCalendarAddActivity) return functionAnalysis.bCreation && Form.frmFeebbackProdGantt.ScheduleCalendarView.SelectedOwnerIndex > -1 && Form.frmFeebbackProdGantt.ScheduleCalendarView.SelectedAppointments.Count == 0;
            }

            return functionAnalysis.bCreation;
        }

        /// <summary>
        /// Ignores the item; all three menu items are visible only when the ProductionManager
        /// module is present.
        /// </summary>
        private bool CheckAuthorizeCalendarItemVisibility(object item)
        {
            return ModuleManager.Manager.HaveModule(Features.ProductionManager);
        }

        private void OpenOperations(object sender, EventArgs e)
        {
            Form.frmFeebbackProdGantt.ShowOperations = Form.btnFilterOperation.Checked;
        }

        /// <summary>
        /// The toggle state goes to the control before the save prompt. If the user declines to
        /// save, the method returns without registering the table again.
        /// </summary>
        private void ShowAttendance(object sender, EventArgs e)
        {
            Form.frmFeebbackProdGantt.ShowAttendance = Form.btnShowAttendance.Checked;

            if (Form.tsBtnCancel.Enabled)
            {
                if (!ForceUserToSave()) return;
            }

            if (Form.frmFeebbackProdGantt.EmployeeActivityTable is not null)
            {
                SpDatabase.Remove(Form.frmFeebbackProdGantt.EmployeeActivityTable);
                SpDatabase.Add(Form.frmFeebbackProdGantt.EmployeeActivityTable);
            }
        }
    }
}
