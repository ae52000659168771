namespace Jalvavel.Forms.Plm.Plan
{
    using ElnoRa.Data.Alridex.Plan;
    using ValvoNia;
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Module;
    using ValvoNia.Base.Tools;
    using ValvoNia.UI;
    using NormeLin;
    using NormeLin.Plm.Feedback.FeedbackFbkCsl;
    using NormeLin.Plm.Plan;
    using NormeLin.Plm.Ws;
    using Jalvavel.Forms.Data;
    using Jalvavel.Forms.Plm.Analysis;
    using Jalvavel.Forms.Printing;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using Resource = NormeLin.Plm.WorkResource.Resource.Resource_Factory;
    using Enums = ValvoNia.Base.Enums;
    using Traduction = ValvoNia.Base.Traduction;
    using WorkstationType = ValvoNia.Base.WorkstationType;
    
    /// <summary>
    /// Manager for FormFeedbackProd; apart from the fields below, all state is read straight from
    /// the form's controls, such as the checked state of the display and group-by buttons.
    /// </summary>
    public sealed class FormFeedbackProdManager : FormStandardManager<FormFeedbackProd>
    {
        #region Fields

        /// <summary>
        /// Workstation-type resources of the current company; loaded and registered in SpDatabase
        /// only in the production scheduling branch of AfterOpenAndNew.
        /// </summary>
        NormeLin.Plm.WorkResource.Resource.Resource_Table resourceTable;

        /// <summary>
        /// Workstations of the current company, registered in SpDatabase; in the scheduling branch
        /// it is the parent side of the Ws_Id dependency to resourceTable.
        /// </summary>
        Ws_Table wsTable;

        /// <summary>
        /// Rights of the current user for this screen; every rights check tests it for null before
        /// reading bCreation, bModification or bDelete, so a null value means no activity can be
        /// added, edited or deleted.
        /// </summary>
        ValvoNia.Base.Function workstationPlanningFunction;

        /// <summary>
        /// Resources shown in the Gantt, created again on each AfterOpenAndNew and shared with the
        /// Gantt through ResourcesData; its WsActivityTable is the table that is attached to and
        /// detached from SpDatabase.
        /// </summary>
        ElnoRa.Data.Alridex.Plan.WorkstationResourcesData data;

        /// <summary>
        /// Set by BeforeCancel when activity edits are pending, then read and cleared by Cancel, so
        /// the activity layer is rebuilt only after a cancel that discarded such edits.
        /// </summary>
        bool loadWsActivity;

        #endregion
        #region Constructors

        /// <summary>
        /// Configures the form controls and reads the user's rights; grouping by project is the
        /// starting mode, and the three calendar activity buttons stay disabled until the context
        /// menu popup recomputes them.
        /// </summary>
        public FormFeedbackProdManager()
        {
            #region Form init

            this.Form.btnGroupByProject.Checked = true;
            this.Form.frmFeebbackProdGantt.AppointmentContextMenu = this.Form.cmiCalendar;
            this.Form.frmFeebbackProdGantt.InContentContextMenu = this.Form.cmiCalendar;
            this.Form.frmFeebbackProdGantt.scheduleDotNetBar.FirstDayOfWeek = Param.AnalysisFirstDayOfWeek;
            this.Form.btnCalendarAddActivity.Enabled = this.Form.btnCalendarDelActivity.Enabled = this.Form.btnCalendarEditActivity.Enabled = false;

            #endregion

            // The rights object may be null; each check below relies on that null test.
            this.workstationPlanningFunction = CurrentUser.GetFunctionByType(typeof(FormFeedbackProdManager));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs the pending-changes test before base.Cancel, so Cancel can decide from the flag
        /// rather than from the table's state after the base cancel has run.
        /// </summary>
        protected override void BeforeCancel()
        {
            base.BeforeCancel();

            if (this.Form.btnDisplayActivityTime.Checked)
            {
                if (this.data.WsActivityTable != null && this.data.WsActivityTable.PendingChanges)
                {
                    this.loadWsActivity = true;
                }
            }
        }

        /// <summary>
        /// After the base cancel, the activity layer is rebuilt only if BeforeCancel set the flag:
        /// the table is detached, the Gantt reloads its activities, then the table is registered
        /// again with its insert handler.
        /// </summary>
        protected override void Cancel()
        {
            base.Cancel();

            if (this.loadWsActivity)
            {
                // Detaching first also removes the insert handler when the table is registered, so
                // the DisplayWsActivity(true) call below does not leave it subscribed twice.
                this.RemoveActivityTable();

                this.Form.frmFeebbackProdGantt.ReloadWsActivities();

                this.DisplayWsActivity(true);

                // Cleared so a later cancel without pending activity changes does not reload.
                this.loadWsActivity = false;
            }
        }

        /// <summary>
        /// Subscribes the control handlers; UnhandleEvents removes exactly the same sixteen, so any
        /// handler added here needs a matching removal there.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.frmFeebbackProdGantt.scheduleDotNetBar.ScheduleCalendarView.KeyDown += this.ScheduleCalendarView_KeyDown;
            this.Form.btnDisplayWaitingTime.Click += this.btnDisplayWaitingTime_Click;
            this.Form.btnDisplayActivityTime.Click += this.btnDisplayActivityTime_Click;
            this.Form.btnDisplayInactivityTime.Click += this.btnDisplayInactivityTime_Click;
            this.Form.btnCalendarDelActivity.Click += this.BtnCalendarDelActivity_Click;
            this.Form.frmFeebbackProdGantt.ItemDoubleClick += this.frmFeebbackProdGantt_ItemDoubleClick;
            this.Form.frmFeebbackProdGantt.AppointmentDoubleClick += this.frmFeebbackProdGantt_AppointmentDoubleClick;
            this.Form.btnGroupByEmp.Click += this.BtnGroupByEmp_Click;
            this.Form.btnCalendarAddActivity.Click += this.BtnCalendarAddActivity_Click;
            // After each Gantt load, the activity table is registered again and its insert handler
            // attached.
            this.Form.frmFeebbackProdGantt.LoadCompleted += this.DisplayWsActivity;
            this.Form.btnGroupByProject.Click += this.BtnGroupByProject_Click;
            this.Form.btnRefresh.Click += this.btnRefresh_Click;
            this.Form.btnFilterOperation.Click += this.btnFilterOperation_Click;
            this.Form.btnNoGroupBy.Click += this.BtnNoGroupBy_Click;
            this.Form.cmiCalendar.PopupOpen += this.PopupFormSchedule_PopupOpen;
            this.Form.btnCalendarEditActivity.Click += this.BtnCalendarEditActivity_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.frmFeebbackProdGantt.scheduleDotNetBar.ScheduleCalendarView.KeyDown -= this.ScheduleCalendarView_KeyDown;
            this.Form.btnDisplayWaitingTime.Click -= this.btnDisplayWaitingTime_Click;
            this.Form.btnCalendarAddActivity.Click -= this.BtnCalendarAddActivity_Click;
            this.Form.btnCalendarDelActivity.Click -= this.BtnCalendarDelActivity_Click;
            this.Form.btnNoGroupBy.Click -= this.BtnNoGroupBy_Click;
            this.Form.btnCalendarEditActivity.Click -= this.BtnCalendarEditActivity_Click;
            this.Form.btnDisplayInactivityTime.Click -= this.btnDisplayInactivityTime_Click;
            this.Form.frmFeebbackProdGantt.ItemDoubleClick -= this.frmFeebbackProdGantt_ItemDoubleClick;
            this.Form.frmFeebbackProdGantt.LoadCompleted -= this.DisplayWsActivity;
            this.Form.btnGroupByProject.Click -= this.BtnGroupByProject_Click;
            this.Form.btnDisplayActivityTime.Click -= this.btnDisplayActivityTime_Click;
            this.Form.btnGroupByEmp.Click -= this.BtnGroupByEmp_Click;
            this.Form.frmFeebbackProdGantt.AppointmentDoubleClick -= this.frmFeebbackProdGantt_AppointmentDoubleClick;
            this.Form.btnFilterOperation.Click -= this.btnFilterOperation_Click;
            this.Form.btnRefresh.Click -= this.btnRefresh_Click;
            this.Form.cmiCalendar.PopupOpen -= this.PopupFormSchedule_PopupOpen;
        }

        /// <summary>
        /// Enables printing and pushes the current display toggles and group mode to the Gantt as
        /// its parameters.
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();

            this.Enable_BtnPrint(true);
            this.DisplayActivityTime();
        }

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // Initialize data
            this.data = new ElnoRa.Data.Alridex.Plan.WorkstationResourcesData();
            // With the scheduling module, workstations are shown through their workstation-type
            // resources; both tables are registered in SpDatabase and linked on Ws_Id by the
            // dependency named Ws_Resource, and data is loaded from the resource table.
            if (ModuleManager.Manager.HaveModule(Features.ProductionScheduling))
            {
                this.wsTable = Ws_Factory.GetByCpyId(CurrentCompany.ID, false, false, false, false);
                SpDatabase.Add(this.wsTable);
                this.resourceTable = Resource.GetByCpyIdAndType(CurrentCompany.ID, Enums.ResourceType.Workstation);
                SpDatabase.Add(this.resourceTable);
                SpDatabase.AddDependency(this.wsTable, new[] { "Ws_Id" }, this.resourceTable, new[] { "Ws_Id" }, "Ws_Resource");
                this.data.Load(this.resourceTable);
            }
            else
            {
                // Without the module, only workstations of these eleven types are loaded and data
                // is built straight from the workstation table; resourceTable is not assigned in
                // this branch.
                WorkstationType.WsType[] types = new WorkstationType.WsType[11];
                types[0] = WorkstationType.WsType.Reception;
                types[1] = WorkstationType.WsType.Cutting;
                types[2] = WorkstationType.WsType.Putting;
                types[3] = WorkstationType.WsType.Folding;
                types[4] = WorkstationType.WsType.Printer;
                types[5] = WorkstationType.WsType.Assembly;
                types[6] = WorkstationType.WsType.Scanner;
                types[7] = WorkstationType.WsType.Package;
                types[8] = WorkstationType.WsType.Paquet;
                types[9] = WorkstationType.WsType.Storage;
                types[10] = WorkstationType.WsType.Shipping;
                this.wsTable = Ws_Factory.GetByCpyIdAndType(CurrentCompany.ID, types);
                SpDatabase.Add(this.wsTable);
                this.data.Load(this.wsTable);
            }

            // ResourcesData is assigned only after data has been loaded in either branch.
            this.Form.frmFeebbackProdGantt.CalendarViewSelector = this.Form.calendarViewSelector;
            this.Form.frmFeebbackProdGantt.ResourcesData = this.data;
        }

        /// <summary>
        /// Shows a print preview of the schedule control in a modal dialog, disposed when it
        /// closes, and only then runs the base print step.
        /// </summary>
        protected override void Print()
        {
            using (FormPrintPreviewManager frmPrintPrevMgr = new FormPrintPreviewManager())
            {
                frmPrintPrevMgr.Printable = this.Form.frmFeebbackProdGantt.scheduleDotNetBar;
                frmPrintPrevMgr.Load();
                frmPrintPrevMgr.ShowDialog();
            }
            base.Print();
        }

        /// <summary>
        /// Recomputes the context menu buttons each time the menu opens. Add needs the activity
        /// display on, create rights and both ends of a date selection; edit and delete are enabled
        /// from their rights plus a single selected workstation activity, and both are shown or
        /// hidden by the license check done on the add button.
        /// </summary>
        private void PopupFormSchedule_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            this.Form.btnCalendarAddActivity.Enabled =
                this.Form.btnDisplayActivityTime.Checked
                && this.VisibiliteBtn(this.Form.btnCalendarAddActivity)
                && this.Form.frmFeebbackProdGantt.ScheduleCalendarView.DateSelectionStart.HasValue
                && this.Form.frmFeebbackProdGantt.ScheduleCalendarView.DateSelectionEnd.HasValue;

            this.Form.btnCalendarEditActivity.Visible = AccessActivityBtn(this.Form.btnCalendarAddActivity);

            this.Form.btnCalendarEditActivity.Enabled = this.VisibiliteBtn(this.Form.btnCalendarEditActivity);

            this.Form.btnCalendarDelActivity.Enabled = this.VisibiliteBtn(this.Form.btnCalendarDelActivity);

            this.Form.btnCalendarDelActivity.Visible = AccessActivityBtn(this.Form.btnCalendarAddActivity);
        }

        /// <summary>
        /// Returns true only when ctrl is the add button and the production manager module is
        /// licensed; any other control gives false.
        /// </summary>
        private bool AccessActivityBtn(object ctrl)
        {
            bool access = false;
            ValvoNia.Base.Log.WriteLine(Enums.LogEventType.Trace, "AccessActivityBtn");
            if (ctrl == this.Form.btnCalendarAddActivity)
            {
                // ON VERIFIE SEULEMENT LA LICENCE DU BOUTON
                access = ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager);
            }
            return access;
        }

        /// <summary>
        /// Per-button rights check: add needs bCreation only, while delete needs bDelete and edit
        /// needs bModification, each also requiring exactly one selected appointment whose Tag is a
        /// WsActivityAppointment. Any other control, or null rights, gives false.
        /// </summary>
        private bool VisibiliteBtn(object ctrl)
        {
            bool access = false;
            ValvoNia.Base.Log.WriteLine(Enums.LogEventType.Trace, "EnableBtn");

            // Cas bouton add enabled uniquement si l'utilisateur à un droit de création
            if (ctrl == this.Form.btnCalendarAddActivity)
            {
                if (this.workstationPlanningFunction != null && this.workstationPlanningFunction.bCreation)
                {
                    access = true;
                }
            }
            else
            {
                // Si l'utilisateur à un droit en Delete , le bouton btnCalendarDelActivity est activé.
                if (ctrl == this.Form.btnCalendarDelActivity)
                {
                    // Example: with two appointments selected Count is 2, so delete stays disabled
                    // even for a user with delete rights.
                    if (
                     this.workstationPlanningFunction != null && this.workstationPlanningFunction.bDelete
                     && this.Form.frmFeebbackProdGantt.ScheduleCalendarView.SelectedAppointments.Count == 1
                     && this.Form.frmFeebbackProdGantt.ScheduleCalendarView.SelectedAppointments[0].Appointment.Tag != null
                     && this.Form.frmFeebbackProdGantt.ScheduleCalendarView.SelectedAppointments[0].Appointment.Tag is WsActivityAppointment)
                    {
                        access = true;
                    }

                }
                else
                {
                    // Si l'utilisateur à un droit en Modification, le bouton btnCalendarEditActivity est activé.
                    if (ctrl == this.Form.btnCalendarEditActivity)
                    {
                        if (
                            this.workstationPlanningFunction != null && this.workstationPlanningFunction.bModification
                            && this.Form.frmFeebbackProdGantt.ScheduleCalendarView.SelectedAppointments.Count == 1
                            && this.Form.frmFeebbackProdGantt.ScheduleCalendarView.SelectedAppointments[0].Appointment.Tag != null
                            && this.Form.frmFeebbackProdGantt.ScheduleCalendarView.SelectedAppointments[0].Appointment.Tag is WsActivityAppointment)
                        {
                            access = true;
                        }
                    }
                }
            }

            return access;
        }

        /// <summary>
        /// Each display toggle reapplies all three toggles together, so the Gantt parameter always
        /// reflects their combined checked state.
        /// </summary>
        private void btnDisplayWaitingTime_Click(object sender, EventArgs e)
        {
            this.DisplayActivityTime();
        }

        private void btnDisplayActivityTime_Click(object sender, EventArgs e)
        {
            this.DisplayActivityTime();
        }

        private void btnDisplayInactivityTime_Click(object sender, EventArgs e)
        {
            this.DisplayActivityTime();
        }

        /// <summary>
        /// Edits the first selected appointment, if it is a workstation activity.
        /// </summary>
        private void BtnCalendarEditActivity_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnCalendarEditActivity);
            this.Edit_WsActivities();
        }

        private void BtnCalendarDelActivity_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnCalendarDelActivity);
            this.DeleteWsActivity();
        }

        /// <summary>
        /// Opens the date dialog only when both ends of a selection exist, then clears the
        /// selection in every case so the next add starts from a new range.
        /// </summary>
        private void BtnCalendarAddActivity_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnCalendarAddActivity);

            if (this.Form.frmFeebbackProdGantt.ScheduleCalendarView.DateSelectionStart.HasValue
                && this.Form.frmFeebbackProdGantt.ScheduleCalendarView.DateSelectionEnd.HasValue)
            {
                this.CaptureDateForWsActivity(
                     this.Form.frmFeebbackProdGantt.ScheduleCalendarView.DateSelectionStart.Value,
                     this.Form.frmFeebbackProdGantt.ScheduleCalendarView.DateSelectionEnd.Value);
            }

            this.Form.frmFeebbackProdGantt.ScheduleCalendarView.DateSelectionStart = null;
            this.Form.frmFeebbackProdGantt.ScheduleCalendarView.DateSelectionEnd = null;
        }

        /// <summary>
        /// Asks for the start and optional end of a new activity, prefilled from the selected
        /// range, and asks the Gantt to create it on the selected owner's workstation. If the
        /// selected owner carries no WorkstationRessource, resource stays null, the message falls
        /// back to the translated no-workstation text, and CreateWsAppointment is still called with
        /// a null resource.
        /// </summary>
        private void CaptureDateForWsActivity(DateTime start, DateTime? end)
        {
            string message = null;
            string title = null;

            using (FormInputDateTimeManager frmInputDateMgr = new FormInputDateTimeManager(FormInputDateTimeManager.InputMode.FullAttendance, false, true))
            {
                // Initialize properties
                WorkstationRessource resource = null;

                message = Traduction.TradWord("Aucun poste");

                // Owner of the view's current selection; the test below handles a null owner or a
                // tag of another type.
                DevComponents.Schedule.Model.Owner owner =
                    this.Form.frmFeebbackProdGantt.scheduleDotNetBar
                    .CalendarModel.Owners[this.Form.frmFeebbackProdGantt.ScheduleCalendarView.SelectedOwner];

                if (owner != null && owner.Tag != null && owner.Tag is WorkstationRessource)
                {
                    resource = (WorkstationRessource)owner.Tag;

                    message = resource.Name;

                    if (!string.IsNullOrWhiteSpace(resource.Description))
                    {
                        // When the description is blank, title stays null and String.Format puts
                        // an empty string in place of {1}.
                        title = "Poste " + resource.Description + " saisi le";
                    }
                }

                // Manager initialization
                frmInputDateMgr.Load();

                // Set Frm Texts
                frmInputDateMgr.SetTitle(string.Empty);

                // Set frmInputDateMgr Messages
                frmInputDateMgr.SetMessage(
                    String.Format(Traduction.TradWord("Veuillez entrer la {0} pour réaliser les événements de {1} en production."),
                    message.ToHtmlString(), title));

                // Both date and time pickers are shown; the dialog starts on the selected range.
                frmInputDateMgr.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
                frmInputDateMgr.ValueObject = start;
                frmInputDateMgr.ValueObject1 = end;
                // The start must be filled in, while the end may be left empty and is then passed
                // on as null.
                frmInputDateMgr.AllowEmptyState = false;
                frmInputDateMgr.AllowEmptyState1 = true;

                // Display frmDateInput as Modal Dialog Box
                if (frmInputDateMgr.ShowDialog() == DialogResult.OK)
                {
                    // A null start after OK creates nothing.
                    if (frmInputDateMgr.ValueObject != null)
                    {
                        DateTime? endTime = frmInputDateMgr.ValueObject1.ToDateTimeNullable();
                        this.Form.frmFeebbackProdGantt.CreateWsAppointment(frmInputDateMgr.ValueObject.ToDateTime(), endTime, resource);
                    }
                }
            }
        }

        /// <summary>
        /// Item double-click opens the feedback details for the item's id.
        /// </summary>
        private void frmFeebbackProdGantt_ItemDoubleClick(object sender, ItemEventArgs e)
        {
            Analysis.AnalysisHelper.GetFeedbackDetails(e.Id);
        }

        /// <summary>
        /// Project appointments open a details dialog placed on the clicked appointment among all
        /// appointments ordered by AnalysisHelper, through which the user can move; workstation
        /// activities open the edit dialog only with modification rights; any other tag does
        /// nothing.
        /// </summary>
        private void frmFeebbackProdGantt_AppointmentDoubleClick(object sender, ElnoRa.Data.Alridex.Plan.Schedule.ItemEventArgs e)
        {
            if (e.Appointment != null)
            {
                DevComponents.Schedule.Model.Appointment appt = e.Appointment.Appointment;

                if (appt != null && appt.Tag != null)
                {
                    if (appt.Tag is ProjectAppointment)
                    {
                        BindingSource bsAppointments = new BindingSource
                        {
                            DataSource = AnalysisHelper.GetOrderedAppointments(this.Form.frmFeebbackProdGantt.scheduleDotNetBar.CalendarModel)
                        };
                        bsAppointments.Position = bsAppointments.IndexOf(e.Appointment.Appointment);

                        using (FormAppointmentDetailsManager frmAppointmentDetailsMgr = new FormAppointmentDetailsManager(bsAppointments))
                        {
                            // These handlers keep the calendar selection in step with the dialog
                            // and supply the detail rows for each appointment it shows.
                            frmAppointmentDetailsMgr.CurrentAppointmentChanged += this.frmAppointmentDetailsMgr_CurrentAppointmentChanged;
                            frmAppointmentDetailsMgr.LoadDetailsRequired += this.frmAppointmentDetailsMgr_LoadDetailsRequired;
                            frmAppointmentDetailsMgr.Load();
                            frmAppointmentDetailsMgr.ShowDialog();
                            frmAppointmentDetailsMgr.CurrentAppointmentChanged -= this.frmAppointmentDetailsMgr_CurrentAppointmentChanged;
                        }
                    }
                    else if (appt.Tag is WsActivityAppointment
                        && this.workstationPlanningFunction != null && this.workstationPlanningFunction.bModification)
                    {
                        this.Edit_WsActivities(appt);
                    }
                }
            }
        }

        /// <summary>
        /// Delete removes the first selected activity only while activities are displayed and the
        /// user has delete rights; unlike the context menu, it does not require exactly one
        /// selection.
        /// </summary>
        private void ScheduleCalendarView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && this.Form.btnDisplayActivityTime.Checked
                && this.workstationPlanningFunction != null && this.workstationPlanningFunction.bDelete)
            {
                this.DeleteWsActivity();
            }
        }

        /// <summary>
        /// Detaches the activity table from SpDatabase and removes its insert handler; a null or
        /// unregistered table makes it do nothing, so repeated calls are harmless, and each call
        /// undoes one subscription made by DisplayWsActivity(true).
        /// </summary>
        private void RemoveActivityTable()
        {
            if (this.data.WsActivityTable != null && SpDatabase.Contains(this.data.WsActivityTable))
            {
                this.data.WsActivityTable.OnAfterInsertRowInDatabase -= this.ActivityTableSpRowInsertInDatabaseStateChange;
                SpDatabase.Remove(this.data.WsActivityTable);
            }
        }

        /// <summary>
        /// LoadCompleted adapter: after each Gantt load, registers the table again with its insert
        /// handler.
        /// </summary>
        private void DisplayWsActivity(object sender, RunWorkerCompletedEventArgs e)
        {
            this.DisplayWsActivity(true);
        }

        /// <summary>
        /// Registers the activity table in SpDatabase if it is not already there; with
        /// requireRefresh the insert handler is added on every call, so callers pair it with
        /// RemoveActivityTable to keep a single subscription.
        /// </summary>
        private void DisplayWsActivity(bool requireRefresh)
        {
            if (this.data.WsActivityTable != null)
            {
                if (requireRefresh)
                {
                    this.data.WsActivityTable.OnAfterInsertRowInDatabase += this.ActivityTableSpRowInsertInDatabaseStateChange;
                }

                if (!SpDatabase.Contains(this.data.WsActivityTable))
                {
                    SpDatabase.Add(this.data.WsActivityTable);
                }
            }
        }

        /// <summary>
        /// Set all Workstation activities id in the calendar model appointments
        /// </summary>
        private void ActivityTableSpRowInsertInDatabaseStateChange(object sender, SPRowInsertInDatabaseEventArgs e)
        {
            // Runs only while activities are shown and the model holds appointments, since those
            // appointments are the only place the new id has to be written.
            if (this.Form.btnDisplayActivityTime.Checked
                && this.Form.frmFeebbackProdGantt.scheduleDotNetBar.CalendarModel.Appointments.Count > 0)
            {
                // The field s_Activity (db id) has been assigned by the database - set Appointment id
                int tempId = e.datarow[NormeLin.Plm.WsActivity.WsActivity_Table.Description.Fields.WSA_ID, DataRowVersion.Original].ToInt32();
                int newId = e.datarow[NormeLin.Plm.WsActivity.WsActivity_Table.Description.Fields.WSA_ID, DataRowVersion.Current].ToInt32();

                // Original holds the id the row had before the insert and Current the one assigned
                // by the database; new rows carry a negative temporary id. Example: Original -3
                // and Current 1204, so the appointment whose WsActivityAppointment has Id -3 gets
                // 1204 on both its tag and itself.
                if (tempId != newId && tempId < 0)
                {
                    DevComponents.Schedule.Model.Appointment appointment = this.Form.frmFeebbackProdGantt.scheduleDotNetBar.CalendarModel.Appointments
                        .FirstOrDefault(appt => appt.Tag != null
                            && appt.Tag is WsActivityAppointment
                            && ((WsActivityAppointment)appt.Tag).Id == tempId);

                    // When no appointment carries the temporary id, nothing changes.
                    if (appointment != null)
                    {
                        ((WsActivityAppointment)appointment.Tag)
                            .Id = appointment.Id
                            = newId;
                    }
                }
            }
        }

        /// <summary>
        /// When the details dialog moves to another project appointment, the calendar follows it:
        /// every current selection is cleared, the view switches to the appointment's owner and
        /// date, scrolls it into view and selects it.
        /// </summary>
        private void frmAppointmentDetailsMgr_CurrentAppointmentChanged(object sender, EventArgs e)
        {
            Analysis.FormAppointmentDetailsManager frmApptMgr = (Analysis.FormAppointmentDetailsManager)sender;
            if (frmApptMgr.ProjectAppt != null)
            {
                DevComponents.Schedule.Model.Appointment nextAppt =
                    this.Form.frmFeebbackProdGantt.scheduleDotNetBar.CalendarModel.Appointments.FirstOrDefault(appt => appt.Id == frmApptMgr.ProjectAppt.Id);

                if (nextAppt != null)
                {
                    // ToList copies the selected set before deselecting, because the filter reads
                    // IsSelected while the loop changes it.
                    this.Form.frmFeebbackProdGantt.scheduleDotNetBar.CalendarModel.Appointments
                        .Where(appt => appt.IsSelected).ToList().ForEach(appt => appt.IsSelected = false);

                    this.Form.frmFeebbackProdGantt.scheduleDotNetBar.ScheduleCalendarView.SelectedOwner = nextAppt.OwnerKey;
                    this.Form.frmFeebbackProdGantt.scheduleDotNetBar.ScheduleCalendarView.ShowDate(nextAppt.StartTime);
                    this.Form.frmFeebbackProdGantt.scheduleDotNetBar.ScheduleCalendarView.EnsureVisible(nextAppt);
                    nextAppt.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Builds the detail rows for the dialog's current project appointment from
        /// GetDetailsForWSPlan over its time span and workstation. Returns null, not an empty list,
        /// when there is no current appointment or the query returns no rows.
        /// </summary>
        private System.Collections.Generic.List<DevComponents.AdvTree.Node> frmAppointmentDetailsMgr_LoadDetailsRequired(object sender, EventArgs e)
        {
            System.Collections.Generic.List<DevComponents.AdvTree.Node> result = null;
            Analysis.FormAppointmentDetailsManager frmApptMgr = (Analysis.FormAppointmentDetailsManager)sender;
            if (frmApptMgr.ProjectAppt != null)
            {
                ProjectAppointment projectAppt = frmApptMgr.ProjectAppt;
                // Any state other than group-by-project, including no grouping, queries by
                // employee, so the filter id is the project id only in project mode.
                Enums.AnalysisEventGroupMode groupMode = (this.Form.btnGroupByProject.Checked) ? Enums.AnalysisEventGroupMode.Project : Enums.AnalysisEventGroupMode.Employee;
                int filterId = groupMode == Enums.AnalysisEventGroupMode.Project ? projectAppt.ProjectId : projectAppt.EmpId;

                DataTable table = FeedbackFbkCsl_Factory.GetDetailsForWSPlan(CurrentCompany.ID
                    , projectAppt.StartTime, projectAppt.EndTime, groupMode, projectAppt.WsId, filterId);

                if ((table != null) && (table.Rows.Count > 0))
                {
                    result = new System.Collections.Generic.List<DevComponents.AdvTree.Node>();
                    foreach (System.Data.DataRow tableRow in table.Rows)
                    {
                        string anomalyType = tableRow[FeedbackFbkCsl_Table.Csl_Type].ToString();

                        string projectName = null;
                        // The project name is filled only outside project mode; in project mode
                        // the rows are filtered to the appointment's own project.
                        if (groupMode != Enums.AnalysisEventGroupMode.Project)
                        {
                            projectName = tableRow[FeedbackFbkCsl_Table.ProjectName].ToString();
                        }
                        int zoneId = tableRow[FeedbackFbkCsl_Table.Csl_Zone_ID].ToInt32(0);
                        string operation = tableRow[FeedbackFbkCsl_Table.UsDescFbk].ToString();
                        DateTime startDateTime = tableRow[FeedbackFbkCsl_Table.BeginTime].ToDateTime();
                        DateTime endDateTime = tableRow[FeedbackFbkCsl_Table.EndTime].ToDateTime();
                        double duration = tableRow[FeedbackFbkCsl_Table.Duration].ToDouble();

                        string gotoBaseName = tableRow[FeedbackFbkCsl_Table.SoBaseId].ToString();
                        string gotoPage = tableRow[FeedbackFbkCsl_Table.SoOpRangePage].ToString();
                        string comment = tableRow[FeedbackFbkCsl_Table.Comment].ToString();

                        // Node text is the start time, and the cells follow in a fixed order after
                        // it; changing that order shifts which value appears under which column.
                        DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
                        node.Text = startDateTime.ToString();

                        // DataKey keeps the row's zone id with the node.
                        node.DataKey = new ProjectAppointmentDetail(zoneId);

                        DevComponents.AdvTree.Cell c_end = new DevComponents.AdvTree.Cell(endDateTime.ToString());
                        DevComponents.AdvTree.Cell c_projectName = new DevComponents.AdvTree.Cell(projectName);
                        c_projectName.Name = FeedbackFbkCsl_Table.ProjectName;
                        DevComponents.AdvTree.Cell c_operation = new DevComponents.AdvTree.Cell(operation);
                        // The action cell has no text but is named after SoBaseId so it can be
                        // found by name.
                        DevComponents.AdvTree.Cell c_action = new DevComponents.AdvTree.Cell(string.Empty);
                        c_action.Name = FeedbackFbkCsl_Table.SoBaseId;
                        // Duration is read as seconds: 5400 becomes a TimeSpan of one hour thirty
                        // minutes before formatting.
                        DevComponents.AdvTree.Cell c_duration = new DevComponents.AdvTree.Cell(ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(duration), true, true));
                        DevComponents.AdvTree.Cell c_baseName = new DevComponents.AdvTree.Cell(gotoBaseName);
                        DevComponents.AdvTree.Cell c_page = new DevComponents.AdvTree.Cell(gotoPage);
                        DevComponents.AdvTree.Cell c_comment = new DevComponents.AdvTree.Cell(comment);
                        DevComponents.AdvTree.Cell c_anomalyType = new DevComponents.AdvTree.Cell(anomalyType);
                        c_anomalyType.Name = FeedbackFbkCsl_Table.Csl_Type;

                        node.Cells.Add(c_end);
                        node.Cells.Add(c_projectName);
                        node.Cells.Add(c_operation);
                        node.Cells.Add(c_action);
                        node.Cells.Add(c_duration);
                        node.Cells.Add(c_baseName);
                        node.Cells.Add(c_page);
                        node.Cells.Add(c_comment);
                        node.Cells.Add(c_anomalyType);

                        result.Add(node);
                    }
                }
            }
            return result;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.Form.frmFeebbackProdGantt.Refresh();
        }

        private void btnFilterOperation_Click(object sender, EventArgs e)
        {
            // Shows or hides operations in the Gantt according to the button's checked state.
            this.Form.frmFeebbackProdGantt.ShowOperations = this.Form.btnFilterOperation.Checked;
        }

        /// <summary>
        /// The three group-by buttons act as a radio group: clicking the checked one does nothing;
        /// otherwise it becomes the only checked button and the Gantt parameters are reapplied.
        /// </summary>
        private void BtnGroupByEmp_Click(object sender, EventArgs e)
        {
            if (!this.Form.btnGroupByEmp.Checked)
            {
                this.Form.btnNoGroupBy.Checked = false;
                this.Form.btnGroupByProject.Checked = false;
                this.Form.btnGroupByEmp.Checked = true;
                this.DisplayActivityTime();
            }
        }

        private void BtnGroupByProject_Click(object sender, EventArgs e)
        {
            if (!this.Form.btnGroupByProject.Checked)
            {
                this.Form.btnNoGroupBy.Checked = false;
                this.Form.btnGroupByProject.Checked = true;
                this.Form.btnGroupByEmp.Checked = false;

                this.DisplayActivityTime();
            }
        }

        /// <summary>
        /// Detaches the activity table, then gives the Gantt a new parameter built from the three
        /// display toggles and the group mode; the table is registered again by DisplayWsActivity
        /// when the Gantt raises LoadCompleted.
        /// </summary>
        private void DisplayActivityTime()
        {
            RemoveActivityTable();

            // Stays None unless a group button is checked; if both were checked, project wins
            // because it is tested last.
            Enums.AnalysisEventGroupMode groupMode = Enums.AnalysisEventGroupMode.None;
            if (this.Form.btnGroupByEmp.Checked)
            {
                groupMode = Enums.AnalysisEventGroupMode.Employee;
            }
            if (this.Form.btnGroupByProject.Checked)
            {
                groupMode = Enums.AnalysisEventGroupMode.Project;
            }

            this.Form.frmFeebbackProdGantt.Param = new WorkstationResourcesDataParam(this.Form.btnDisplayWaitingTime.Checked, this.Form.btnDisplayActivityTime.Checked, this.Form.btnDisplayInactivityTime.Checked, groupMode);
        }

        /// <summary>
        /// Acts on the first selected appointment only, and only if it is a workstation activity;
        /// removal itself is left to the Gantt.
        /// </summary>
        private void DeleteWsActivity()
        {
            // Verify an activity has been selected
            if (this.Form.frmFeebbackProdGantt.ScheduleCalendarView.SelectedAppointments != null
                && this.Form.frmFeebbackProdGantt.ScheduleCalendarView.SelectedAppointments.Count > 0)
            {
                DevComponents.Schedule.Model.Appointment selectedAppt = this.Form.frmFeebbackProdGantt.ScheduleCalendarView.SelectedAppointments[0].Appointment;

                if (selectedAppt.Tag != null && selectedAppt.Tag is WsActivityAppointment)
                {
                    this.Form.frmFeebbackProdGantt.RemoveWsAppointment(selectedAppt);
                }
            }
        }

        /// <summary>
        /// Edits the first selected appointment, if it is a workstation activity.
        /// </summary>
        private void Edit_WsActivities()
        {
            if (this.Form.frmFeebbackProdGantt.ScheduleCalendarView.SelectedAppointments != null
                && this.Form.frmFeebbackProdGantt.ScheduleCalendarView.SelectedAppointments.Count > 0)
            {
                DevComponents.Schedule.Model.Appointment selectedAppt = this.Form.frmFeebbackProdGantt.ScheduleCalendarView.SelectedAppointments[0].Appointment;

                if (selectedAppt.Tag != null && selectedAppt.Tag is WsActivityAppointment)
                {
                    Edit_WsActivities(selectedAppt);
                }
            }
        }

        /// <summary>
        /// Opens the date dialog prefilled with the activity's start and end and, on OK with a
        /// start, passes the new range to the Gantt. The message names the workstation and adds its
        /// description in parentheses when there is one.
        /// </summary>
        private void Edit_WsActivities(DevComponents.Schedule.Model.Appointment appt)
        {
            // Callers pass either the double-clicked appointment or the first selected one; null
            // is rejected here.
            if (appt == null)
                throw new ArgumentNullException("appt");

            WsActivityAppointment selectedWsAppt = appt.Tag as WsActivityAppointment;

            using (FormInputDateTimeManager formInputDateTimeManager = new FormInputDateTimeManager(FormInputDateTimeManager.InputMode.FullAttendance, false, true))
            {
                string stop = selectedWsAppt.WsDesc;

                if (!string.IsNullOrWhiteSpace(stop))
                {
                    // Example: a description Line A gives the parenthesised text "   Line A of ".
                    stop = ("   ".ToString() + stop) + " of ";
                }

                WsActivityAppointment selectedWsAppointment = appt.Tag as WsActivityAppointment;

                // Manager initialization
                formInputDateTimeManager.Load();

                // Set Frm Texts
                formInputDateTimeManager.SetTitle(string.Empty);

                formInputDateTimeManager.SetMessage(string.Format(ValvoNia.Base.Traduction.TradWord("Modifier les dates de l'activité des opérateurs du poste {0} ({1})"),
                    selectedWsAppt.WsName.ToHtmlString(),
                    stop));

                formInputDateTimeManager.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;

                formInputDateTimeManager.ValueObject = selectedWsAppointment.StartTime;
                formInputDateTimeManager.ValueObject1 = selectedWsAppointment.EndTime;

                // Default Behavior
                formInputDateTimeManager.AllowEmptyState = false;
                // The end may be left empty and is then passed on as null, while the start is
                // required.
                formInputDateTimeManager.AllowEmptyState1 = true;

                // Display frmDateInput as Modal Dialog Box
                if (formInputDateTimeManager.ShowDialog() == DialogResult.OK)
                {
                    if (formInputDateTimeManager.ValueObject != null)
                    {
                        this.Form.frmFeebbackProdGantt.EditWsAppointment(appt
                            , formInputDateTimeManager.ValueObject.ToDateTime(), formInputDateTimeManager.ValueObject1.ToDateTimeNullable());
                    }
                }
            }
        }

        /// <summary>
        /// Selects no grouping, unchecks both other group buttons and reapplies the Gantt
        /// parameters, unless it was already checked.
        /// </summary>
        private void BtnNoGroupBy_Click(object sender, EventArgs e)
        {
            if (!this.Form.btnNoGroupBy.Checked)
            {
                this.Form.btnNoGroupBy.Checked = true;
                this.Form.btnGroupByProject.Checked = false;
                this.Form.btnGroupByEmp.Checked = false;
                this.DisplayActivityTime();
            }
        }

        #endregion
    }
}
