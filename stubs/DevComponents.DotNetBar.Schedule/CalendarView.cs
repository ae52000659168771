// Stand-in for DevComponents.DotNetBar.Schedule.CalendarView of the DevComponents DotNetBar schedule library
// (not served by any registry): the calendar control, a plain container control here. It holds its model, the
// owners it shows, its custom items, its view settings and date ranges, and hands out one item view per
// appointment of its model; it lays out and paints no items, so it raises no item clicks or paint events.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.Schedule.Model;

namespace DevComponents.DotNetBar.Schedule
{
    public class CalendarView : ContainerControl
    {
        private CalendarModel calendarModel;
        private eCalendarView selectedView = eCalendarView.Day;
        private readonly Dictionary<Appointment, AppointmentView> appointmentViews = new Dictionary<Appointment, AppointmentView>();
        private int updateCount;

        public AppointmentCategoryColorCollection CategoryColors { get; } = new AppointmentCategoryColorCollection();

        public TimeIndicatorCollection TimeIndicators { get; } = new TimeIndicatorCollection();

        /// <summary>The view's own current-time indicator.</summary>
        public TimeIndicator TimeIndicator { get; } = new TimeIndicator();

        public System.DateTime TimeLineViewStartDate { get; set; } = System.DateTime.Today;

        /// <summary>Whether times show on a 24-hour clock (053's resource calendar and schedule screens set it).</summary>
        public bool Is24HourFormat { get; set; }

        /// <summary>The view a click on a year view's day opens.</summary>
        public eCalendarView YearViewLinkView { get; set; } = eCalendarView.Day;

        public System.DateTime TimeLineViewEndDate { get; set; } = System.DateTime.Today.AddDays(1);

        /// <summary>Raised when an item of the view is clicked.</summary>
        public event EventHandler ItemClick;

        /// <summary>Raised when an item of the view is double-clicked.</summary>
        public event MouseEventHandler ItemDoubleClick;

        public event EventHandler<SelectedViewEventArgs> SelectedViewChanged;

        public event EventHandler<MonthMoreItemsIndicatorClickEventArgs> MonthMoreItemsIndicatorClick;

        public event EventHandler<PostRenderWeekDayHeaderEventArgs> PostRenderWeekDayHeader;

        /// <summary>Raised before an item is moved or resized in the view (the stand-in moves none itself).</summary>
        public event EventHandler<AppointmentViewChangingEventArgs> AppointmentViewChanging;

        /// <summary>Raised after an item was moved or resized in the view (the stand-in moves none itself).</summary>
        public event EventHandler<AppointmentViewChangedEventArgs> AppointmentViewChanged;

        /// <summary>The entries the view shows; a new model drops the item views of the old one.</summary>
        public CalendarModel CalendarModel
        {
            get { return calendarModel; }
            set
            {
                if (calendarModel == value)
                    return;
                calendarModel = value;
                appointmentViews.Clear();
            }
        }

        /// <summary>The owner keys of the model whose entries the view shows.</summary>
        public DisplayedOwnerCollection DisplayedOwners { get; } = new DisplayedOwnerCollection();

        /// <summary>The key of the selected owner (held; the stand-in selects no row by clicks).</summary>
        public string SelectedOwner { get; set; }

        /// <summary>The index of the selected owner among the displayed owners; -1 when none is selected.</summary>
        public int SelectedOwnerIndex => SelectedOwner == null ? -1 : DisplayedOwners.IndexOf(SelectedOwner);

        /// <summary>The items the program adds to the view itself.</summary>
        public CustomCalendarItemCollection CustomItems { get; } = new CustomCalendarItemCollection();

        /// <summary>The view shown (day, week, month, time line); a change raises SelectedViewChanged.</summary>
        public eCalendarView SelectedView
        {
            get { return selectedView; }
            set
            {
                if (selectedView == value)
                    return;
                eCalendarView oldValue = selectedView;
                selectedView = value;
                SelectedViewChanged?.Invoke(this, new SelectedViewEventArgs(oldValue, value));
            }
        }

        /// <summary>The item view of the given appointment of the model (one per appointment), or null when the
        /// appointment is in no model of the view.</summary>
        public AppointmentView GetAppointmentView(Appointment appointment)
        {
            if (appointment == null || calendarModel == null || !calendarModel.Appointments.Contains(appointment))
                return null;
            AppointmentView view;
            if (!appointmentViews.TryGetValue(appointment, out view))
            {
                view = new AppointmentView(null, appointment);
                appointmentViews.Add(appointment, view);
            }
            return view;
        }

        /// <summary>The item view under a point of the control: none, as the stand-in lays out no items (053's employees
        /// feedback screen opens the view under a double-click).</summary>
        public AppointmentView GetAppointmentViewFromPoint(Point point)
        {
            return null;
        }

        /// <summary>The item views that are selected, in the order they were first handed out.</summary>
        public ReadOnlyCollection<AppointmentView> SelectedAppointments
        {
            get
            {
                List<AppointmentView> selected = new List<AppointmentView>();
                foreach (AppointmentView view in appointmentViews.Values)
                    if (view.IsSelected)
                        selected.Add(view);
                return selected.AsReadOnly();
            }
        }

        private DateTime? dateSelectionStart;
        private DateTime? dateSelectionEnd;

        /// <summary>Raised when the start of the date selection changes.</summary>
        public event EventHandler<DateSelectionEventArgs> DateSelectionStartChanged;

        /// <summary>Raised when the end of the date selection changes.</summary>
        public event EventHandler<DateSelectionEventArgs> DateSelectionEndChanged;

        /// <summary>The start of the selected time slots; a change raises DateSelectionStartChanged.</summary>
        public DateTime? DateSelectionStart
        {
            get { return dateSelectionStart; }
            set
            {
                if (dateSelectionStart == value)
                    return;
                DateTime? oldValue = dateSelectionStart;
                dateSelectionStart = value;
                DateSelectionStartChanged?.Invoke(this, new DateSelectionEventArgs(oldValue, value));
            }
        }

        /// <summary>The end of the selected time slots; a change raises DateSelectionEndChanged.</summary>
        public DateTime? DateSelectionEnd
        {
            get { return dateSelectionEnd; }
            set
            {
                if (dateSelectionEnd == value)
                    return;
                DateTime? oldValue = dateSelectionEnd;
                dateSelectionEnd = value;
                DateSelectionEndChanged?.Invoke(this, new DateSelectionEventArgs(oldValue, value));
            }
        }

        /// <summary>The time slot under the point: none, as the stand-in lays no slots out.</summary>
        public bool GetDateSelectionFromPoint(Point pt, out DateTime startDate, out DateTime endDate)
        {
            startDate = DateTime.MinValue;
            endDate = DateTime.MinValue;
            return false;
        }

        /// <summary>Scrolls the day/week view to the given time; the stand-in lays no slots out to scroll.</summary>
        public void ScrollToTime(int hour, int minute)
        {
        }

        /// <summary>Holds the view's layout until the matching EndUpdate.</summary>
        public void BeginUpdate()
        {
            if (updateCount++ == 0)
                SuspendLayout();
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
                ResumeLayout();
        }

        private WeekDayView weekView;
        private BaseView timeLineView;
        private ViewDisplayCustomizations viewDisplayCustomizations;

        /// <summary>The week view, over the week range (WeekViewStartDate to WeekViewEndDate).</summary>
        public WeekDayView WeekView
        {
            get
            {
                if (weekView == null)
                    weekView = new WeekDayView(this, eCalendarView.Week);
                weekView.StartDate = WeekViewStartDate;
                weekView.EndDate = WeekViewEndDate;
                return weekView;
            }
        }

        /// <summary>The time line view.</summary>
        public BaseView TimeLineView
        {
            get
            {
                if (timeLineView == null)
                    timeLineView = new BaseView(this, eCalendarView.TimeLine);
                return timeLineView;
            }
        }

        /// <summary>The view's display settings (its day slot backgrounds).</summary>
        public ViewDisplayCustomizations ViewDisplayCustomizations
        {
            get
            {
                if (viewDisplayCustomizations == null)
                    viewDisplayCustomizations = new ViewDisplayCustomizations(this);
                return viewDisplayCustomizations;
            }
            set { viewDisplayCustomizations = value; }
        }

        public DateTime YearViewStartDate { get; set; } = new DateTime(DateTime.Today.Year, 1, 1);

        public DateTime YearViewEndDate { get; set; } = new DateTime(DateTime.Today.Year, 12, 31);

        /// <summary>Brings the appointment's day into the week and month ranges, as ShowDate does (the stand-in scrolls no view).</summary>
        public void EnsureVisible(DevComponents.Schedule.Model.Appointment appointment)
        {
            ShowDate(appointment.StartTime);
        }

        /// <summary>Moves the week and month ranges so that they hold the given date (their lengths kept).</summary>
        public void ShowDate(DateTime date)
        {
            if (date.Date < WeekViewStartDate.Date || date.Date > WeekViewEndDate.Date)
            {
                TimeSpan length = WeekViewEndDate - WeekViewStartDate;
                WeekViewStartDate = date.Date;
                WeekViewEndDate = date.Date + length;
            }
            if (date.Date < MonthViewStartDate.Date || date.Date > MonthViewEndDate.Date)
            {
                MonthViewStartDate = new DateTime(date.Year, date.Month, 1);
                MonthViewEndDate = MonthViewStartDate.AddMonths(1).AddDays(-1);
            }
        }

        /// <summary>The day the day view shows (053's employees feedback screen sets and reads it).</summary>
        public DateTime DayViewDate { get; set; } = DateTime.Today;

        public DateTime WeekViewStartDate { get; set; } = DateTime.Today;

        public DateTime WeekViewEndDate { get; set; } = DateTime.Today.AddDays(6);

        public DateTime MonthViewStartDate { get; set; } = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);

        public DateTime MonthViewEndDate { get; set; } = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);

        public eTimeLinePeriod TimeLinePeriod { get; set; } = eTimeLinePeriod.Minutes;

        public int TimeLineInterval { get; set; } = 30;

        public eCondensedViewVisibility TimeLineCondensedViewVisibility { get; set; } = eCondensedViewVisibility.AllResources;

        public int TimeLineMultiUserTabWidth { get; set; } = 100;

        public eOrientation TimeLineMultiUserTabOrientation { get; set; } = eOrientation.Vertical;

        public int TimeLineMaxColumnCount { get; set; } = 1000;

        public int TimeLineHorizontalPadding { get; set; }

        public int TimeLineHeight { get; set; }

        public bool TimeLineStretchRowHeight { get; set; }

        public bool TimeLineShowPageNavigation { get; set; } = true;

        public bool TimeLineCanExtendRange { get; set; } = true;

        public bool TimeLineShowCollateLines { get; set; }

        public bool TimeLineShowPeriodHeader { get; set; } = true;

        public bool HighlightCurrentDay { get; set; }

        public bool ShowOnlyWorkDayHours { get; set; }

        /// <summary>The minutes of one day/week view slot.</summary>
        public int TimeSlotDuration { get; set; } = 30;

        public int MinimumTimeSlotHeight { get; set; }

        public bool LabelTimeSlots { get; set; }

        public bool IsMonthSideBarVisible { get; set; } = true;

        public bool IsTimeRulerVisible { get; set; } = true;

        public bool WeekDayCanExtendRange { get; set; } = true;

        public bool ShowToolTips { get; set; } = true;

        public int MultiUserTabHeight { get; set; }

        public ImageList Images { get; set; }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public bool ContainerControlProcessDialogKey { get; set; }

        public string LicenseKey { get; set; }
    }
}
