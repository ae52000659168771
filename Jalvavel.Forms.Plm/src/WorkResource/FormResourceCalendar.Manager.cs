/*
 * Shows one resource's calendar for a company and lets its events be edited. AfterOpenAndNew reads
 * the company and resource ids from the two key controls, loads the resource, its company schedule
 * and its events, and binds the last two to the form. LoadState then builds a single CalendarModel
 * from holidays, working-hour background slots, task appointments and the resource events. Task
 * appointments come from a DlhSoft task manager run against the resource's schedule. Later
 * handlers reuse that model and the fields set in AfterOpenAndNew, so they depend on it having run
 * first: date navigation reloads holidays and tasks for the new range, and the view selector and
 * calendar view mirror each other.
 */
using DevComponents.Schedule.Model;
using DlhSoft.Windows.Data;
using ElnoRa.Data.Alridex.Plan;
using ElnoRa.Data.Alridex.Plan.DataControl;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Plan.TaskItem;
using NormeLin.Plm.WorkResource;
using NormeLin.Plm.WorkResource.Resource;
using NormeLin.Plm.WorkResource.ResourceCompanySchedule;
using NormeLin.Plm.WorkResource.ResourceEvent;
using NormeLin.Plm.WorkResource.ScheduleDet;
using Jalvavel.Forms.Data;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Jalvavel.Forms.Plm.WorkResource
{
    public sealed class FormResourceCalendarManager : FormStandardManager<FormResourceCalendar>
    {
        // Attributes
        private Resource_Table _tableResource;
        /// <summary>
        /// Only the first row of the resource table is kept, and it feeds the resource item used to
        /// schedule tasks.
        /// </summary>
        private Resource_Row _rowResource;

        /// <summary>
        /// Built once per open and reused by every task refresh; it supplies both the main schedule
        /// and the per-resource schedule.
        /// </summary>
        private ScheduleManager _scheduleManager;
        private ResourceCompanySchedule_Table _tableResourceCompanySchedule;
        private ResourceCompanySchedule_Row _rowResourceCompanySchedule;
        private ResourceEvent_Table _tableResourceEvent;
        /// <summary>
        /// Created on the first LoadState and reused after that, so a Cancel or a date change
        /// refills the same model instead of replacing it.
        /// </summary>
        private CalendarModel _calendarModel;
        /// <summary>
        /// Set by clicks on calendar items; it is null after a click on empty space or on an item
        /// whose tag is rejected.
        /// </summary>
        private SpAppointment _selectedAppt;
        /// <summary>
        /// Both ids are read from the key controls when the form opens or a new record starts, and
        /// every query in this manager uses them.
        /// </summary>
        private int _currentCmpId;
        private int _currentRsdId;

        // Constructor
        public FormResourceCalendarManager()
        {
        }

        public override void Load()
        {
            // With a zoom of 5, the slider formula gives 30 - 5 + 5 = 30 minutes, which matches
            // the slot length that LoadState sets.
            base.Load();

            // Zoom
            Form.sldZoom.Value = 5;

            // View Selector
            Form.calendarViewSelector.Value = CalendarView.Day;

            // Day Selected
            Form.cvSchedule.SelectedView = DevComponents.DotNetBar.Schedule.eCalendarView.Day;
        }
        protected override void FormVisible()
        {
            base.FormVisible();

            // Only the buttons for creating and deleting records are disabled; the form stays open
            // for editing.
            DisableBtnNew = true;
            DisableBtnDelete = true;
        }
        protected override void AfterOpenAndNew()
        {
            // The first key control gives the company id and the second gives the resource id.
            _currentCmpId = Form.ecCle0.ValeurCleInt.ToInt32();
            _currentRsdId = Form.ecCle1.ValeurCleInt.ToInt32();

            // créer ici vos instances ou vos liens
            _scheduleManager = new ScheduleManager(default(ValvoNia.Base.Enums.ResourceType?), _currentRsdId);

            _tableResource = Resource_Factory.GetById(_currentRsdId);
            _rowResource = _tableResource.GetFirst();
            _tableResourceCompanySchedule = ResourceCompanySchedule_Factory.GetByCpyIdRscId(_currentCmpId, _currentRsdId);
            // Indexing [0] requires at least one company schedule row for this company and
            // resource pair; its SCD_ID chooses which holidays and working hours are drawn.
            _rowResourceCompanySchedule = _tableResourceCompanySchedule[0];
            _tableResourceEvent = ResourceEvent_Factory.GetByRSC_ID(_currentRsdId);

            // Only the company schedule and event tables are added to SpDatabase; the resource
            // table is loaded for reading alone.
            SpDatabase.Add(_tableResourceCompanySchedule);
            SpDatabase.Add(_tableResourceEvent);

            // set binding
            Form.resourceCompanyScheduleTableBindingSource.DataSource = _tableResourceCompanySchedule;
            // The position handler below follows this binding to move the calendar to the current
            // event.
            Form.ResourceEvent_TableBindingSource.DataSource = _tableResourceEvent;

            // update view
            LoadState();
        }
        /// <summary>
        /// Event rows added through the bound grid can still have a DBNull RSC_ID. Here they
        /// receive the current resource id before the base save runs, so every saved event belongs
        /// to this resource.
        /// </summary>
        protected override void BeforeSave(CancelEventArgs e)
        {
            // Check ResourceEventRow RSC_ID
            foreach (ResourceEvent_Row row in _tableResourceEvent)
            {
                if (row.RSC_ID == DBNull.Value)
                {
                    row.RSC_ID = _currentRsdId;
                }
            }

            // Save
            base.BeforeSave(e);
        }
        protected override void Cancel()
        {
            // LoadState runs after the base cancel, so the calendar is rebuilt from the table
            // contents as they stand once the cancel is done.
            base.Cancel();

            // Load State
            LoadState();
        }

        protected override void HandleEvents()
        {
            Form.ecCle1.Enter += OnFormEcCle1Enter;
            Form.calendarViewSelector.ValueChanged += new EventHandler(OnCalendarViewSelector_ValueChanged);
            // SoftStyleChanged is a static event, so it keeps this manager alive until
            // UnhandleEvents removes it. A new EventHandler built from the same method and target
            // compares equal, so the removal works.
            ValvoNia.UI.Variables.SoftStyleChanged += new EventHandler(OnVariablesSoftStyleChanged);
            base.HandleEvents();
            Form.dtSchedule.DateChanged += OnDateSchedule_DateChanged;
            Form.sldZoom.ValueChanged += OnSldZoomValueChanged;
            Form.cvSchedule.SelectedViewChanged += OnCvScheduleSelectedViewChanged;
            Form.cvSchedule.ItemClick += OnCvScheduleItemClick;
            Form.ResourceEvent_TableBindingSource.PositionChanged += OnResourceEvent_TableBindingSource_PositionChanged;
        }
        protected override void UnhandleEvents()
        {
            Form.ecCle1.Enter -= OnFormEcCle1Enter;
            Form.calendarViewSelector.ValueChanged -= new EventHandler(OnCalendarViewSelector_ValueChanged);
            ValvoNia.UI.Variables.SoftStyleChanged -= new EventHandler(OnVariablesSoftStyleChanged);
            base.UnhandleEvents();
            Form.sldZoom.ValueChanged -= OnSldZoomValueChanged;
            Form.dtSchedule.DateChanged -= OnDateSchedule_DateChanged;
            Form.cvSchedule.SelectedViewChanged -= OnCvScheduleSelectedViewChanged;
            Form.cvSchedule.ItemClick -= OnCvScheduleItemClick;
            Form.ResourceEvent_TableBindingSource.PositionChanged -= OnResourceEvent_TableBindingSource_PositionChanged;
        }
        public override bool Dispose()
        {
            // The calendar view is disposed before the base Dispose, which returns the result.
            Helpers.DisposeCalendarView(Form.cvSchedule);

            return base.Dispose();
        }

        // EVENTS
        private void OnFormEcCle1Enter(object sender, EventArgs e)
        {
            // Each time the resource key control gets focus, it switches to query mode, limited to
            // the resources of the company now in the first key control.
            Form.ecCle1.ModeRequete = true;
            Form.ecCle1.Requete = Resource_Factory.GetResourceForCompany(Form.ecCle0.ValeurCleInt.ToInt32());
        }
        private void OnCalendarViewSelector_ValueChanged(object sender, EventArgs e)
        {
            // Null, Day and Week map one to one; every other selector value shows the month view.
            switch (Form.calendarViewSelector.Value)
            {
                case CalendarView.Null:
                    Form.cvSchedule.SelectedView = DevComponents.DotNetBar.Schedule.eCalendarView.None;
                    break;
                case CalendarView.Day:
                    Form.cvSchedule.SelectedView = DevComponents.DotNetBar.Schedule.eCalendarView.Day;
                    break;
                case CalendarView.Week:
                    Form.cvSchedule.SelectedView = DevComponents.DotNetBar.Schedule.eCalendarView.Week;
                    break;
                default:
                    Form.cvSchedule.SelectedView = DevComponents.DotNetBar.Schedule.eCalendarView.Month;
                    break;
            }
        }
        private void OnCvScheduleSelectedViewChanged(object sender, DevComponents.DotNetBar.Schedule.SelectedViewEventArgs e)
        {
            // Setting the selector raises its ValueChanged handler, which sets SelectedView again
            // to the same view. The inequality checks stop this from bouncing back and forth. Any
            // view other than these four leaves the selector unchanged.
            switch (e.NewValue)
            {
                case DevComponents.DotNetBar.Schedule.eCalendarView.None:
                    if (Form.calendarViewSelector.Value != CalendarView.Null)
                        Form.calendarViewSelector.Value = CalendarView.Null; // This will call also valuechanged, so no other processing needed
                    break;
                case DevComponents.DotNetBar.Schedule.eCalendarView.Day:
                    if (Form.calendarViewSelector.Value != CalendarView.Day)
                        Form.calendarViewSelector.Value = CalendarView.Day; // This will call also valuechanged, so no other processing needed
                    break;
                case DevComponents.DotNetBar.Schedule.eCalendarView.Week:
                    if (Form.calendarViewSelector.Value != CalendarView.Week)
                        Form.calendarViewSelector.Value = CalendarView.Week; // This will call also valuechanged, so no other processing needed
                    break;
                case DevComponents.DotNetBar.Schedule.eCalendarView.Month:
                    if (Form.calendarViewSelector.Value != CalendarView.Month)
                        Form.calendarViewSelector.Value = CalendarView.Month; // This will call also valuechanged, so no other processing needed
                    break;
            }
        }
        void OnCvScheduleItemClick(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.Schedule.AppointmentView element;
            // The selection is cleared first, so every early return leaves it null.
            _selectedAppt = null;
            element = sender as DevComponents.DotNetBar.Schedule.AppointmentView;
            if (element is null)
            {
                return; // clicked empty space
            }

            // The click goes on only when the tag is null or its text equals the name
            // TaskItem_Row.
            if (element.Appointment.Tag != null && element.Appointment.Tag.ToString() != nameof(TaskItem_Row))
            {
                return;
            }

            if (element.Appointment.IsRecurringInstance)
            {
                // For an occurrence of a recurring series, the root appointment is kept rather
                // than the single instance. The as cast gives null if it is not an SpAppointment.
                _selectedAppt = element.Appointment.RootAppointment as SpAppointment;
            }
            else
            {
                _selectedAppt = element.Appointment as SpAppointment;
            }

        }
        private void OnDateSchedule_DateChanged(object sender, DevComponents.DotNetBar.Schedule.DateNavigator.DateChangedEventArgs e)
        {
            // One day is added to the end date so that the last visible day is fully covered. For
            // example, an end date of the 31st at midnight becomes the 1st at midnight. Holidays
            // and tasks are reloaded only for this range.
            ScheduleModelFactory.LoadHolidays(_calendarModel, _rowResourceCompanySchedule.SCD_ID.ToInt32(), e.NewStartDate, e.NewEndDate + TimeSpan.FromDays(1));
            RefreshPPManager(_calendarModel, _currentCmpId, _currentRsdId, _scheduleManager, _rowResource, e.NewStartDate, e.NewEndDate + TimeSpan.FromDays(1));
        }
        private void OnResourceEvent_TableBindingSource_PositionChanged(object sender, EventArgs e)
        {
            // Get the current row
            ResourceEvent_Row row = Form.ResourceEvent_TableBindingSource.Current as ResourceEvent_Row;

            // Nothing happens when the current row has no linked calendar event, for example a row
            // that has not been loaded into the model.
            if (row is not null)
            {
                if (row.CalendarEvent is not null)
                {
                    // Select only the current row in the binding source
                    Form.cvSchedule.BeginUpdate();
                    // The view first moves to the event's start date, so its appointment view can
                    // exist before it is looked up.
                    Form.cvSchedule.ShowDate(row.CalendarEvent.StartTime);
                    Form.cvSchedule.EndUpdate();

                    DevComponents.DotNetBar.Schedule.AppointmentView appView = Form.cvSchedule.GetAppointmentView(row.CalendarEvent);

                    if (appView is not null)
                    {
                        if (!appView.IsSelected)
                        {
                            Form.cvSchedule.BeginUpdate();
                            appView.IsSelected = true;
                            Form.cvSchedule.EndUpdate();
                        }
                        // When the appointment is shown, selecting its view is enough, and the
                        // model-level selection below is skipped.
                        return;
                    }

                    // The fallback runs when no appointment view exists; it marks the appointment
                    // selected on the model itself.
                    row.CalendarEvent.Calendar.BeginUpdate();
                    row.CalendarEvent.IsSelected = true;
                    row.CalendarEvent.Calendar.EndUpdate();
                }
            }
        }
        private void OnVariablesSoftStyleChanged(object sender, EventArgs e)
        {
            // It reapplies the same background darkening that LoadSchedule uses, for the new
            // style.
            CalendarViewFactory.DarkenBackgroudColor(false);
        }
        private void OnSldZoomValueChanged(object sender, EventArgs e)
        {
            // The slot length is 35 minus the slider value: 5 gives 30 minutes, 10 gives 25 and 0
            // gives 35.
            Form.cvSchedule.TimeSlotDuration = 30 - Form.sldZoom.Value + 5;
        }
        // METHODS
        private void LoadState()
        {
            // The view's settings are reset on every load: 30-minute slots, full-day hours and a
            // scroll to 06:00.
            Form.cvSchedule.BeginUpdate();
            Form.cvSchedule.TimeSlotDuration = 30;
            Form.cvSchedule.ShowOnlyWorkDayHours = false;
            Form.cvSchedule.ScrollToTime(6, 0);


            if (_calendarModel == null)
                _calendarModel = new CalendarModel();

            _calendarModel.BeginUpdate();

            // The work days are cleared, then the holidays for schedule -1 and then the holidays
            // for the company schedule are loaded, all over the year-view range.
            _calendarModel.WorkDays.Clear();
            ScheduleModelFactory.LoadHolidays(_calendarModel, -1, Form.cvSchedule.YearViewStartDate, Form.cvSchedule.YearViewEndDate);
            // LoadSchedule removes all background slots before drawing, so only the later call
            // with the company schedule id leaves its ranges on the view.
            LoadSchedule(-1);
            ScheduleModelFactory.LoadHolidays(_calendarModel, _rowResourceCompanySchedule.SCD_ID.ToInt32(), Form.cvSchedule.YearViewStartDate, Form.cvSchedule.YearViewEndDate);

            // Load Task
            RefreshPPManager(_calendarModel, _currentCmpId, _currentRsdId, _scheduleManager, _rowResource,
                Form.cvSchedule.YearViewStartDate, Form.cvSchedule.YearViewEndDate);

            // Load Datas
            ScheduleModelFactory.LoadEventsToModelFromTable(_calendarModel, _tableResourceEvent);

            // The model is attached while both the view and the model are still in update mode, so
            // all the appointments appear in a single refresh.
            Form.cvSchedule.CalendarModel = _calendarModel;
            _calendarModel.EndUpdate();

            LoadSchedule(_rowResourceCompanySchedule.SCD_ID.ToInt32());
            Form.cvSchedule.EndUpdate();

            // Préventive is locked
            foreach (Appointment app in _calendarModel.Appointments)
            {
                // Every appointment in the model is locked, resource events included, not just
                // tasks.
                app.Locked = true;
            }
        }
        /// <summary>
        /// It loads the detail rows for the given schedule id and draws one available range per
        /// row, using that row's day of week and start and end times, after clearing the slots
        /// already there.
        /// </summary>
        private void LoadSchedule(int schdId)
        {
            // Draw Schedule
            var schedule = new ScheduleDet_ViewModel(ScheduleDet_Factory.GetBySCD_ID(schdId));

            // Lunch Break
            CalendarViewFactory.DarkenBackgroudColor(false);

            // Clear
            CalendarViewFactory.RemoveAllBGSlots(Form.cvSchedule);

            foreach (ScheduleDetItem item in schedule.ScheduleDetItemList)
            {
                CalendarViewFactory.AddAvailRange(Form.cvSchedule, item.DayOfWeek, item.StartWorkTime, item.EndWorkTime, schdId);
            }

        }
        /// <summary>
        /// It replaces every task appointment in the model with new ones for the period from begin
        /// to end. Each task is scheduled through a one-resource DlhSoft task manager, and each
        /// work interval it produces becomes one appointment.
        /// </summary>
        private static void RefreshPPManager(CalendarModel calMod, int companyId, int resource_Id, ScheduleManager scheduleManager, Resource_Row resRow, DateTime begin, DateTime end)
        {
            // Remove previous Task appointement
            int count = calMod.Appointments.Count - 1;
            // The loop runs backwards so that RemoveAt never shifts an index not yet checked: with
            // three items, index 2 and then 1 can be removed while index 0 is still tested. Only
            // appointments tagged with a TaskItem_Row are removed, which is the tag given to those
            // built below.
            for (int i = count; i >= 0; i--)
            {
                if (calMod.Appointments[i].Tag is TaskItem_Row)
                    calMod.Appointments.RemoveAt(i);

            }

            // Récup liste des tâches liées à la company pour la période sélectionnée
            TaskItem_Table tableTaskItems = TaskItem_Factory.GetByRscId(companyId, resource_Id, false, begin, end, true, true);
            // Progress states for this company and resource are attached to the task table before
            // the tasks are wrapped.
            tableTaskItems.ProgressStateDataTable = TaskItem_Factory.GetProgressState(companyId, -1, resource_Id);

            ObservableCollection<DlhSoft.Windows.Data.ResourceItem> resources = new ObservableCollection<DlhSoft.Windows.Data.ResourceItem>();
            var tasks = new ObservableCollection<SpTaskItem>();

            var resourceManager = new DlhSoft.Windows.Data.ResourceManager(resources);
            // The main schedule gives the task manager its base calendar, and the resource item
            // added below gives the working time of its own resource.
            var taskManager = new TaskManager(tasks, resourceManager, scheduleManager.MainSchedule.Schedule, false, true, true);

            var resourceItem = new ResourceRowResourceItem(resRow);
            // The resource item uses this resource's own schedule from the schedule manager, so
            // the work intervals follow its hours.
            resourceItem.Schedule = scheduleManager[resource_Id].Schedule;
            resourceItem.ResetBinding();
            resources.Add(resourceItem);

            foreach (TaskItem_Row row in tableTaskItems)
            {
                TaskItemRowTaskItem t = new TaskItemRowTaskItem(row);
                // Indentation 0 keeps every task at the top level, so none is treated as a child
                // of another.
                t.Indentation = 0;
                t.ResetBinding();
                // The assignment string names this one resource, which is what makes the task
                // manager schedule each task against that resource's schedule.
                t.AssignmentsString = t.GetAssignementString(resourceItem);
                tasks.Add(t);
            }

            // Load Appointement task
            for (int i = 0; i < taskManager.Count; i++)
            {
                DlhSoft.Windows.Data.Task task = taskManager.GetTaskAt(i);

                TaskItemRowTaskItem tks = task.TaskItem as TaskItemRowTaskItem;

                // A task split over several work intervals, for example across a night or a
                // weekend, gives several appointments that share the same Id and tag.
                foreach (TimeInterval timeInterval in task.WorkTimeIntervals)
                {
                    var app = new Appointment();

                    // The subject reads as TIT_CODE BAN_CODE : TSI_NAM, and the same text is used
                    // as the tooltip.
                    app.Subject = string.Format("{0} {1} : {2}", tks.Row[nameof(tks.Row.TIT_CODE)], tks.Row[nameof(tks.Row.BAN_CODE)], tks.Row.TSI_NAM);
                    app.Tooltip = app.Subject;
                    app.StartTime = timeInterval.Start;
                    app.EndTime = timeInterval.Finish;
                    app.CategoryColor = Appointment.CategoryGreen;
                    app.TimeMarkedAs = Appointment.TimerMarkerBusy;
                    app.Id = tks.Row.TSI_ID.ToInt32();
                    app.Locked = true;
                    // The row tag is what the removal loop above tests, so it must stay a
                    // TaskItem_Row.
                    app.Tag = tks.Row;
                    var evtState = tks.Row.STATE.ToInt32();
                    // States 0 to 3 each choose an image key; any other state leaves the image key
                    // at its default.
                    switch (evtState)
                    {
                        // Planning
                        case 0:
                            app.ImageKey = nameof(Appt_ImageKey.Paper);
                            break;
                        // Waiting
                        case 1:
                            app.ImageKey = nameof(Appt_ImageKey.Waiting);
                            break;
                        //IN PROGRESS
                        case 2:
                            app.ImageKey = nameof(Appt_ImageKey.InProgress);
                            break;
                        // Done
                        case 3:
                            app.ImageKey = nameof(Appt_ImageKey.Done);
                            break;
                    }

                    calMod.Appointments.Add(app);
                }
            }
        }
    }
}
