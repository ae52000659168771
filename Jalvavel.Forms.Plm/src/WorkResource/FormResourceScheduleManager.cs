/*
 * Links one company and one resource to a schedule through a ResourceCompanySchedule row, and
 * shows the resource's events in a calendar view. BeforeOpenAndNew reads the two keys and loads
 * the link rows. If none exist and the user agrees, it creates one with no schedule.
 * AfterOpenAndNew then sets the lock key, adds the tables to SpDatabase, binds them and calls
 * LoadCalendarModel, which builds the CalendarModel from holidays, schedule background slots and
 * event rows. UI handlers add, edit and delete events through ScheduleModelFactory, so the model
 * and _resourceEventTable change together. _lastAppt carries the appointment chosen by a click to
 * the context menu and the double click, and a change of SCD_ID on the link row reloads the
 * background and holidays.
 */
using DevComponents.DotNetBar.Schedule;
using DevComponents.Schedule.Model;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Plm.WorkResource.ResourceCompanySchedule;
using NormeLin.Plm.WorkResource.Schedule;
using Jalvavel.Forms.Data;
using ElnoRa;
using ElnoRa.Data.Alridex.Plan;
using NormeLin.Plm.WorkResource.ResourceEvent;
using NormeLin.Plm.WorkResource.Resource;
using NormeLin.Plm.WorkResource;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NormeLin.Base;
using System.Data;
using NormeLin.Plm.WorkResource.ScheduleDet;
using DevComponents.DotNetBar;
using DevComponents.Schedule;
using CalendarView = ElnoRa.Data.Alridex.Plan.CalendarView;
namespace Jalvavel.Forms.Plm.WorkResource
{
    public sealed class FormResourceScheduleManager : FormStandardManager<FormResourceSchedule>
    {
        /// <summary>
        /// Link rows for the current company and resource, loaded in BeforeOpenAndNew;
        /// LoadCalendarModel attaches its RowDataColumnChange handler.
        /// </summary>
        ResourceCompanySchedule_Table _resourceCompanyScheduleTable;
        /// <summary>
        /// The row whose SCD_ID drives the background and holidays; AfterOpenAndNew always resets
        /// it to the first row of the table, whether that row was loaded or just created.
        /// </summary>
        ResourceCompanySchedule_Row _resourceCompanyScheduleRow;
        /// <summary>
        /// Event rows of the resource; every appointment added or removed here goes through
        /// ScheduleModelFactory against both this table and _model.
        /// </summary>
        ResourceEvent_Table _resourceEventTable;
        /// <summary>
        /// Created on the first LoadCalendarModel and reused afterwards, including after Cancel.
        /// </summary>
        CalendarModel _model;
        /// <summary>
        /// Appointment picked by the last item click, or the root appointment for a recurring
        /// instance. It is null after a click on empty space or on an ignored appointment.
        /// </summary>
        SpAppointment _lastAppt;
        /// <summary>
        /// Keys read from ecCle0 and ecCle1; an empty key gives 0.
        /// </summary>
        int _cpy_id = 0, _rsc_id = 0;
        public FormResourceScheduleManager()
            : base()
        {
            ChampObligatoire(Form.dbstbSchedule);
            // The lock name is fixed; its key is set per resource in AfterOpenAndNew.
            LockStandard = new LockStandard(Name, "RESOURCESCHEDULE");
        }
        #region Public
        public override void Load()
        {
            base.Load();
            // Selector and view both start on Week, and the two ValueChanged/SelectedViewChanged
            // handlers keep them matched afterwards.
            Form.calendarViewSelector.Value = CalendarView.Week;
            Form.calendarView.SelectedView = eCalendarView.Week;
        }
        protected override void FormVisible()
        {
            base.FormVisible();
            // The New button stays disabled, because BeforeOpenAndNew builds the link row when the
            // opened keys have none.
            DisableBtnNew = true;
            DisableBtnDelete = false;
        }
        #endregion
        #region Protected
        protected override void BeforeOpenAndNew()
        {
            _cpy_id = Convert.ToInt32(Form.ecCle0.ValeurCleInt.ToInt32(0));
            _rsc_id = Convert.ToInt32(Form.ecCle1.ValeurCleInt.ToInt32(0));

            _resourceCompanyScheduleTable = ResourceCompanySchedule_Factory.GetByCpyIdRscId(_cpy_id, _rsc_id);

            // An existing link lets the open go on with the loaded rows; the user is asked only
            // when there is none.
            if (_resourceCompanyScheduleTable.Count > 0)
                return;

            // Any answer other than OK throws CancelOpenException, so no row is created and the
            // open stops.
            if (MessageBox.Show(Traduction.TradWord("La planification doit être liée à un scheduler pour un suivi facilité"),
                Traduction.TradWord("Information"),
                ValvoNia.Base.Enums.SP_Message_Image.Information,
                System.Windows.Forms.MessageBoxButtons.OKCancel) != System.Windows.Forms.DialogResult.OK)
                throw new CancelOpenException("");

            // The new row starts with SCD_ID as DBNull, so LoadCalendarModel finds no schedule
            // until one is picked in dbstbSchedule.
            _resourceCompanyScheduleRow = new ResourceCompanySchedule_Row(_resourceCompanyScheduleTable.GetTable());

            _resourceCompanyScheduleRow.CPY_ID = _cpy_id;
            _resourceCompanyScheduleRow.RSC_ID = _rsc_id;
            _resourceCompanyScheduleRow.SCD_ID = DBNull.Value;
            _resourceCompanyScheduleTable.NewRow(_resourceCompanyScheduleRow);
            SetEnCreation();
        }
        protected override void AfterOpenAndNew()
        {
            // The lock key uses only the resource id, so the company plays no part in locking.
            LockStandard.Key = LockKey.Key(_rsc_id.ToString());

            SpDatabase.Add(_resourceCompanyScheduleTable);

            // LoadCalendarModel reads SCD_ID from this row, so it must be set before the call
            // below.
            _resourceCompanyScheduleRow = _resourceCompanyScheduleTable[0];

            Form.resourceCompanyScheduleTableBindingSource.DataSource = _resourceCompanyScheduleTable;
            // Events are loaded by resource id only, with no company filter.
            SpDatabase.Add(_resourceEventTable = ResourceEvent_Factory.GetByRSC_ID(_rsc_id));
            Form.ResourceEvent_TableBindingSource.DataSource = _resourceEventTable;

            // The schedule lookup offers only schedules of the current company.
            Form.dbstbSchedule.Requete = Schedule_Factory.ScheduleForCompanyQry(_cpy_id);

            LoadCalendarModel();
        }

        protected override void BeforeSave(CancelEventArgs e)
        {
            //Je force la valeur du RSC_ID sur l'évenement car par défaut c'est les appointmentsqui sont indépendants dans la table
            //Le RSC_ID est utilisé pour delete, update
            foreach (ResourceEvent_Row elem in _resourceEventTable)
                if ((elem.RSC_ID == System.DBNull.Value))
                    elem.RSC_ID = _rsc_id;

            // Runs after the loop, so every event row already carries the resource id when the
            // base step handles it.
            base.BeforeSave(e);
        }
        protected override void Cancel()
        {
            base.Cancel();

            // The model is rebuilt from the tables after the base cancel, so the calendar shows
            // what the tables now hold.
            LoadCalendarModel();
        }
        protected override void Delete(CancelEventArgs e)
        {
            bool ForceSupprEvent = false;

            // The check is made before the link row is deleted. Only when the factory reports this
            // company as single for the resource are the resource's events deleted as well.
            if (ResourceCompanySchedule_Factory.IsCompanySingle4Resource(_cpy_id, _rsc_id))
                ForceSupprEvent = true;

            _resourceCompanyScheduleTable.DeleteRowCourant();

            if (ForceSupprEvent)
                _resourceEventTable.Delete(false);
        }
        protected override void HandleEvents()
        {
            base.HandleEvents();
            // Each handler attached here is detached in UnhandleEvents, and a new one needs the
            // same pairing. The static SoftStyleChanged event would otherwise keep this manager
            // referenced.
            this.Form.ecCle1.Enter += ecCle1_Enter;
            this.Form.calendarView.SelectedViewChanged += calendarView_SelectedViewChanged;
            this.Form.calendarViewSelector.ValueChanged += calendarViewSelector_ValueChanged;
            this.Form.biCtxUpdEvent.Click += biCtxUpdEvent_Click;
            this.Form.calendarView.ItemDoubleClick += calendarView_ItemDoubleClick;
            this.Form.biCtxNewEvent.Click += biCtxNewEvent_Click;
            this.Form.biContextMenu.PopupOpen += biContextMenu_PopupOpen;
            this.Form.dateNavigator1.DateChanged += dateNavigator1_DateChanged;
            this.Form.ResourceEvent_TableBindingSource.PositionChanged += ResourceEvent_TableBindingSource_PositionChanged;
            this.Form.biCtxDelEvent.Click += biCtxDelEvent_Click;
            this.Form.calendarView.ItemClick += calendarView_ItemClick;
            ValvoNia.UI.Variables.SoftStyleChanged += Variables_SoftStyleChanged;
        }
        protected override void UnhandleEvents()
        {
            this.Form.ecCle1.Enter -= ecCle1_Enter;
            this.Form.calendarView.SelectedViewChanged -= calendarView_SelectedViewChanged;
            this.Form.calendarViewSelector.ValueChanged -= calendarViewSelector_ValueChanged;
            this.Form.biCtxUpdEvent.Click -= biCtxUpdEvent_Click;
            this.Form.calendarView.ItemClick -= calendarView_ItemClick;
            this.Form.biCtxNewEvent.Click -= biCtxNewEvent_Click;
            this.Form.biCtxDelEvent.Click -= biCtxDelEvent_Click;
            this.Form.biContextMenu.PopupOpen -= biContextMenu_PopupOpen;
            this.Form.dateNavigator1.DateChanged -= dateNavigator1_DateChanged;
            this.Form.ResourceEvent_TableBindingSource.PositionChanged -= ResourceEvent_TableBindingSource_PositionChanged;
            this.Form.calendarView.ItemDoubleClick -= calendarView_ItemDoubleClick;
            ValvoNia.UI.Variables.SoftStyleChanged -= Variables_SoftStyleChanged;
            base.UnhandleEvents();
        }
        public override bool Dispose()
        {
            // The calendar view is disposed through Helpers before the base disposal runs.
            Helpers.DisposeCalendarView(Form.calendarView);
            return base.Dispose();
        }
        #endregion
        #region Events
        void ecCle1_Enter(object sender, EventArgs e)
        {
            // The company is read again on each entry, so the resource query always follows the
            // company currently in ecCle0.
            int iCpyID = System.Convert.ToInt32(Form.ecCle0.ValeurCleInt.ToInt32(0));

            Form.ecCle1.ModeRequete = true;
            Form.ecCle1.Requete = Resource_Factory.ResourceCompatibleWithCpyQry(iCpyID);
        }
        void calendarViewSelector_ValueChanged(object sender, EventArgs e)
        {
            // Day, Week and Month map one to one; any other selector value falls to the Year view.
            switch (Form.calendarViewSelector.Value)
            {
                case CalendarView.Day:
                    Form.calendarView.SelectedView = DevComponents.DotNetBar.Schedule.eCalendarView.Day;
                    break;
                case CalendarView.Week:
                    Form.calendarView.SelectedView = DevComponents.DotNetBar.Schedule.eCalendarView.Week;
                    break;
                case CalendarView.Month:
                    Form.calendarView.SelectedView = DevComponents.DotNetBar.Schedule.eCalendarView.Month;
                    break;
                default:
                    Form.calendarView.SelectedView = DevComponents.DotNetBar.Schedule.eCalendarView.Year;
                    break;
            }
        }
        void calendarView_SelectedViewChanged(object sender, SelectedViewEventArgs e)
        {
            // Each assignment is skipped when the selector already matches, so this handler and
            // the selector's ValueChanged do not keep setting each other.
            switch (e.NewValue)
            {
                case DevComponents.DotNetBar.Schedule.eCalendarView.Day:
                    if (Form.calendarViewSelector.Value != CalendarView.Day)
                        Form.calendarViewSelector.Value = CalendarView.Day;

                    break;
                case DevComponents.DotNetBar.Schedule.eCalendarView.Week:
                    if (Form.calendarViewSelector.Value != CalendarView.Week)
                        Form.calendarViewSelector.Value = CalendarView.Week;

                    break;
                case DevComponents.DotNetBar.Schedule.eCalendarView.Month:
                    if (Form.calendarViewSelector.Value != CalendarView.Month)
                        Form.calendarViewSelector.Value = CalendarView.Month;

                    break;
                case DevComponents.DotNetBar.Schedule.eCalendarView.Year:
                    if (Form.calendarViewSelector.Value != CalendarView.Year)
                        Form.calendarViewSelector.Value = CalendarView.Year;

                    break;
            }
        }
        void _resourceCompanyScheduleTable_RowDataColumnChange(object sender, DataColumnChangeEventArgs e)
        {
            // Only SCD_ID changes matter. ToInt32(-1) > 0 sends null, DBNull and non-positive ids
            // to the else branch. For example, SCD_ID 12 draws the background of schedule 12 and
            // loads its holidays for the year view range. Clearing the field removes all
            // background slots and loads holidays with -1.
            if (e.Column.ColumnName == ResourceCompanySchedule_Entity._SCD_ID)
            {
                ResourceCompanySchedule_Row newRow = ((SP_DataRow)e.Row).Row as ResourceCompanySchedule_Row;

                if (newRow.SCD_ID.ToInt32(-1) > 0)
                {
                    LoadCalendarBackground(newRow.SCD_ID.ToInt32(0));
                    ScheduleModelFactory.LoadHolidays(_model, newRow.SCD_ID.ToInt32(0), Form.calendarView.YearViewStartDate, Form.calendarView.YearViewEndDate, -1);
                }
                else
                {
                    _model.BeginUpdate();

                    CalendarViewFactory.RemoveAllBGSlots(Form.calendarView);
                    ScheduleModelFactory.LoadHolidays(_model, -1, Form.calendarView.YearViewStartDate, Form.calendarView.YearViewEndDate, -1);

                    _model.EndUpdate();
                }
            }
        }
        void biContextMenu_PopupOpen(object source, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            // A range selection, such as a drag from 9:00 to 10:30 where start differs from end,
            // offers only New. A single point with a selected appointment offers Update and
            // Delete, and anything else cancels the popup.
            if (Form.calendarView.DateSelectionStart.GetValueOrDefault() != Form.calendarView.DateSelectionEnd.GetValueOrDefault())
            {
                Form.biCtxNewEvent.Visible = true;
                Form.biCtxUpdEvent.Visible = false;
                Form.biCtxDelEvent.Visible = false;
                e.Cancel = false;
            }
            else if (_lastAppt != null && Form.calendarView.SelectedAppointments.Count > 0)
            {
                Form.biCtxNewEvent.Visible = false;
                Form.biCtxUpdEvent.Visible = true;
                Form.biCtxDelEvent.Visible = true;
                e.Cancel = false;
            }
            else
                e.Cancel = true;
        }
        void biCtxNewEvent_Click(object sender, EventArgs e)
        {
            // With no selection both dates default to the same value, so the equality check below
            // returns without adding anything.
            DateTime startDate = Form.calendarView.DateSelectionStart.GetValueOrDefault();
            DateTime endDate = Form.calendarView.DateSelectionEnd.GetValueOrDefault();
            if (startDate == endDate)
                return;

            // Adds the appointment to the model and a row to the event table. Moving the binding
            // source to that row raises PositionChanged, which scrolls to and selects it. The
            // editor is then opened as new, so a Cancel removes the appointment again.
            SpAppointment spAppt = ScheduleModelFactory.AddEventToModelAndTable(_model, _resourceEventTable,
                "", this._rsc_id, startDate, endDate, 0, 1);

            Form.ResourceEvent_TableBindingSource.Position = Form.ResourceEvent_TableBindingSource.Find(nameof(ResourceEvent_Row.REV_ID),
                spAppt.DataRow.REV_ID);

            EditResourceEvent(spAppt, true);
        }
        void biCtxUpdEvent_Click(object sender, EventArgs e)
        {
            if (_lastAppt != null)
                EditResourceEvent(_lastAppt, false);
        }
        void biCtxDelEvent_Click(object sender, EventArgs e)
        {
            if (_lastAppt != null)
            {
                // Removes the chosen appointment, or the root of a recurring one, from both the
                // model and the event table.
                ScheduleModelFactory.RemoveEventFromModelAndTable(_model, _resourceEventTable, _lastAppt);
            }

        }
        void calendarView_ItemClick(object sender, EventArgs e)
        {
            // Reset on every click, so a click on empty space clears the choice.
            _lastAppt = null;
            AppointmentView av = sender as AppointmentView;
            BaseView bv = sender as BaseView;
            if (av != null)
            {
                if (av.Appointment.Tag != null)
                {
                    // Appointments tagged with this marker are not selectable and leave _lastAppt
                    // null.
                    if (av.Appointment.Tag.ToString() == "DVLP_APPT")
                        return;
                }

                //Si l'appointment est récurrent, je retiens le rootAppointment : l'utilisateur peut
                //cliquer sur une partie de l'évènement qui n'est pas forcément le premier appointment
                if (av.Appointment.IsRecurringInstance)
                    _lastAppt = av.Appointment.RootAppointment as SpAppointment;
                else
                    _lastAppt = av.Appointment as SpAppointment;

            }
        }
        void calendarView_ItemDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            AppointmentView av = sender as AppointmentView;
            BaseView bv = sender as BaseView;
            if (av != null)
            {
                // Edits the appointment held in _lastAppt by the item click; EditResourceEvent
                // does nothing when it is null.
                EditResourceEvent(_lastAppt, false);
            }
            else if (bv != null)
            {
                // A double click on empty view area follows the same creation path as
                // biCtxNewEvent_Click.
                DateTime startDate = Form.calendarView.DateSelectionStart.GetValueOrDefault();
                DateTime endDate = Form.calendarView.DateSelectionEnd.GetValueOrDefault();
                if (startDate == endDate)
                    return;

                SpAppointment spAppt = ScheduleModelFactory.AddEventToModelAndTable(_model, _resourceEventTable,
                    "", this._rsc_id, startDate, endDate, 0, 1);

                Form.ResourceEvent_TableBindingSource.Position = Form.ResourceEvent_TableBindingSource.Find(nameof(ResourceEvent_Row.REV_ID),
                     spAppt.DataRow.REV_ID);

                EditResourceEvent(spAppt, true);
            }
        }
        void dateNavigator1_DateChanged(object sender, DevComponents.DotNetBar.Schedule.DateNavigator.DateChangedEventArgs e)
        {
            // Loads the current schedule's holidays for the newly shown date range; an SCD_ID with
            // no value is passed as 0.
            ScheduleModelFactory.LoadHolidays(_model, _resourceCompanyScheduleRow.SCD_ID.ToInt32(0), e.NewStartDate, e.NewEndDate, -1);
        }
        void ResourceEvent_TableBindingSource_PositionChanged(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.Schedule.AppointmentView av;
            // Makes the calendar follow the grid. When the current row has a calendar event, the
            // view jumps to its start date and selects its appointment view. If no view exists for
            // it, the event itself is marked selected inside its calendar's update block.
            ResourceEvent_Row row = Form.ResourceEvent_TableBindingSource.Current as ResourceEvent_Row;
            if (row != null)
            {
                if (row.CalendarEvent != null)
                {
                    Form.calendarView.BeginUpdate();
                    Form.calendarView.ShowDate(row.CalendarEvent.StartTime);
                    Form.calendarView.EndUpdate();
                    av = Form.calendarView.GetAppointmentView(row.CalendarEvent);

                    if (av != null)
                    {
                        if (av.IsSelected == false)
                        {
                            Form.calendarView.BeginUpdate();
                            av.IsSelected = true;
                            Form.calendarView.EndUpdate();
                        }

                    }
                    else
                    {
                        row.CalendarEvent.Calendar.BeginUpdate();
                        row.CalendarEvent.IsSelected = true;
                        row.CalendarEvent.Calendar.EndUpdate();
                    }
                }
            }

        }
        void Variables_SoftStyleChanged(object sender, EventArgs e)
        {
            // Reapplies the background colour with the same call LoadCalendarBackground uses.
            CalendarViewFactory.DarkenBackgroudColor(false);
        }
        #endregion
        #region Methods
        void LoadCalendarModel()
        {
            // Stays -1 when the link row has no schedule, and that value is used for the final
            // background load.
            int i = -1;
            Form.calendarView.BeginUpdate();
            Form.calendarView.ShowOnlyWorkDayHours = false;
            Form.calendarView.TimeSlotDuration = 30;
            Form.calendarView.ScrollToTime(6, 0);

            if (_model == null)
                _model = new CalendarModel();

            _model.BeginUpdate();
            _model.WorkDays.Clear();
            // The -1 passes for holidays and background put the model into the no-schedule state
            // before any schedule-specific holidays are added.
            ScheduleModelFactory.LoadHolidays(_model, -1, Form.calendarView.YearViewStartDate, Form.calendarView.YearViewEndDate, -1);
            LoadCalendarBackground(-1);

            if (!_resourceCompanyScheduleRow.SCD_ID.IsNullOrDbNull())
            {
                i = _resourceCompanyScheduleRow.SCD_ID.ToInt32(0);
                ScheduleModelFactory.LoadHolidays(_model, i, Form.calendarView.YearViewStartDate, Form.calendarView.YearViewEndDate, -1);
            }
            ScheduleModelFactory.LoadEventsToModelFromTable(_model, _resourceEventTable, true);

            // Cancel calls this method too, so the handler is removed before it is added to keep a
            // single subscription when SCD_ID changes.
            this._resourceCompanyScheduleTable.RowDataColumnChange -= _resourceCompanyScheduleTable_RowDataColumnChange;
            this._resourceCompanyScheduleTable.RowDataColumnChange += _resourceCompanyScheduleTable_RowDataColumnChange;

            // The model is attached before its update ends. The background is then drawn again
            // with the schedule id found above, on the view rather than the model.
            Form.calendarView.CalendarModel = _model;
            _model.EndUpdate();
            LoadCalendarBackground(i);
            Form.calendarView.EndUpdate();

            // Locks every appointment when the form is read-only and keeps existing locks
            // otherwise.
            foreach (Appointment elem in _model.Appointments)
                elem.Locked = isReadOnly | elem.Locked;
        }
        void LoadCalendarBackground(int scdId)
        {
            // ScheduleDet rows of scdId give the work ranges per weekday. Old slots are removed
            // first, so repeated calls do not stack ranges.
            ScheduleDet_ViewModel m = new ScheduleDet_ViewModel(ScheduleDet_Factory.GetBySCD_ID(scdId));
            CalendarViewFactory.DarkenBackgroudColor(false);
            CalendarViewFactory.RemoveAllBGSlots(Form.calendarView);
            foreach (ScheduleDetItem e in m.ScheduleDetItemList)
                CalendarViewFactory.AddAvailRange(Form.calendarView, e.DayOfWeek, e.StartWorkTime, e.EndWorkTime, scdId);
        }
        void EditResourceEvent(SpAppointment appointment, bool aIsNew)
        {
            if (appointment != null)
            {
                _model.BeginUpdate();
                // The dialog edits the row inside the same event table. OK keeps the appointment,
                // Cancel removes it only when new, and Abort always removes it. Any other result
                // leaves _lastAppt unchanged.
                FormEditResourceEventManager m = new FormEditResourceEventManager(_resourceEventTable, appointment.DataRow, aIsNew);
                m.Load();
                System.Windows.Forms.DialogResult dresult = m.ShowDialog();

                switch (dresult)
                {
                    case System.Windows.Forms.DialogResult.OK:
                        _lastAppt = appointment;
                        break;
                    case System.Windows.Forms.DialogResult.Cancel:
                        if (aIsNew)
                        {
                            ScheduleModelFactory.RemoveEventFromModelAndTable(_model, _resourceEventTable, appointment);
                            _lastAppt = null;
                            break;
                        }
                        _lastAppt = appointment;
                        break;

                    case System.Windows.Forms.DialogResult.Abort:
                        ScheduleModelFactory.RemoveEventFromModelAndTable(_model, _resourceEventTable, appointment);
                        _lastAppt = null;
                        break;
                }
                // The model update ends only after the dialog closes, and the view is then
                // refreshed so the edits appear.
                m.Dispose();
                _model.EndUpdate();
                ((System.Windows.Forms.Control)Form.calendarView).Refresh();

            }
        }
        #endregion
    }
}
