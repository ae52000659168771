/*
 * A toolbar that holds a start and an end date-time picker and keeps them set to one period (a
 * day, week, month or year) or to a free range when the view is Null. Setting View, or a change on
 * the linked PeriodSelector, recomputes both pickers; the Previous, Current and Next buttons shift
 * or reset the period. Programmatic writes set _inTransaction so the pickers' ValueChanged
 * handlers skip checks and events, then raise EndDateChanged once. Manual edits are checked so
 * that start never passes end, and the Find button is disabled while that check fails.
 */
using DevComponents.DotNetBar;
using DevComponents.Editors;
using ElnoRa.Data.Alridex.Plan;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ElnoRa.Data.Alridex
{
    public class PeriodToolBar:Bar
    {
        #region Fields
        /// <summary>
        /// Null is the free-range view, where both pickers stay editable and no fixed period is
        /// enforced.
        /// </summary>
        private CalendarView _view = CalendarView.Null;
        private ElnoRa.ErrorProvider errorProvider;
        private ControlContainerItem _controlContainerStart;
        private ControlContainerItem _controlContainerEnd;
        private LabelItem _lblStartDate;
        private LabelItem _lblEndDate;
        private ValvoNia.UI.SpDateTimeInput _startDateTime;
        private ValvoNia.UI.SpDateTimeInput _endDateTime;
        private ButtonItem _buttonCurrent;
        private ButtonItem _buttonNext;
        private ButtonItem _buttonPrevious;
        private LabelItem _lblStartDateEnd;
        private LabelItem _lblEndDateEnd;
        private ButtonItem _buttonFind;
        private PeriodSelector _periodSelector;
        /// <summary>
        /// Working copy of KeepFreeStartDate: it is copied in only when GetPeriod runs for the
        /// free-range view, and GoCurrent clears it.
        /// </summary>
        private bool _keepFreeStartDate = false;
        /// <summary>
        /// Last start value the user picked while _keepFreeStartDate was on; GetPeriod anchors the
        /// Day, Week and Month periods on it instead of today.
        /// </summary>
        private DateTime? _lastStartDateChanged = null;
        /// <summary>
        /// True while code writes both pickers in a row, so their ValueChanged handlers neither
        /// validate the half-updated pair nor raise events.
        /// </summary>
        private bool _inTransaction;
        private bool _showFindButton;
        private bool _showCurrentButton;
        /// <summary>
        /// Defaults to Normal, the first enum member; SetDayMode changes it, and the start-date
        /// check reads it.
        /// </summary>
        private DayMode _dayMode;
        private bool _freeStartDate;
        private DayOfWeek _dayOfWeek;
        #endregion
        #region Events
        public event EventHandler StartDateChanged;
        public event EventHandler EndDateChanged;
        public event EventHandler NextButtonClick;
        public event EventHandler PreviousButtonClick;
        public event EventHandler FindButtonClick;
        #endregion

        /// <summary>
        /// FirstDayOfWeek comes from the culture before InitializeComponent runs, so week periods
        /// use it from the start. The layout is recalculated after the items exist.
        /// </summary>
        public PeriodToolBar()
            : base()
        {
            FirstDayOfWeek = Variables.Culture.DateTimeFormat.FirstDayOfWeek;
            InitializeComponent();
            this.RecalcLayout();
            this.RecalcSize();
        }
        /// <summary>
        /// StartDate is read before View is set, because the View setter runs GetPeriod and
        /// overwrites both pickers. The period is then rebuilt around the date that was showing.
        /// Year and Null have no case, so the values GetPeriod wrote stay in place.
        /// </summary>
        private void PeriodSelector_ValueChanged(object sender, EventArgs e)
        {
            DateTime start = StartDate;
            View = _periodSelector.Value;
            switch (View)
            {
                case CalendarView.Day:
                    // Example: a start of 14:30 gives 00:00:00 to 23:59:59 of the same day,
                    // because the end is midnight of the next day minus one second.
                    StartDate = start.Date;
                    DateTime end = start.Date;
                    end = end.AddDays(1);
                    EndDate = end.AddSeconds(-1);
                    break;
                case CalendarView.Week:
                    StartDate = DateTimeFunctions.GetFirstDayOfWeek(start, FirstDayOfWeek);
                    EndDate = DateTimeFunctions.GetLastDayOfWeek(start, FirstDayOfWeek);
                    break;

                case CalendarView.Month:
                    StartDate = DateTimeFunctions.GetFirstDayOfMonth(start);
                    // The last day is reduced to midnight, moved to the next midnight and pulled
                    // back one second, so the end falls at 23:59:59 of the month's last day
                    // whatever time of day the helper returns.
                    end = DateTimeFunctions.GetLastDayOfMonth(start);
                    end = end.Date;
                    end = end.AddDays(1);
                    EndDate = end.AddSeconds(-1);
                    break;
                default:
                    break;
            }
        }

        void _buttonFind_Click(object sender, EventArgs e)
        {
            RaiseFindButtonClick();
        }

        #region Design
        /// <summary>
        /// Builds the toolbar items. The order passed to Items.AddRange is the left-to-right order
        /// on the bar. The Current and Find buttons take their Visible state from fields that are
        /// still false here, so both stay hidden until ShowCurrentButton or ShowFindButton is set.
        /// The pickers start at one month ago through now, with a culture short-date plus long-time
        /// format.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeriodToolBar));
            this.errorProvider = new ElnoRa.ErrorProvider();
            this._startDateTime = new ValvoNia.UI.SpDateTimeInput();
            this._endDateTime = new ValvoNia.UI.SpDateTimeInput();
            this._lblStartDate = new DevComponents.DotNetBar.LabelItem();
            this._lblEndDate = new DevComponents.DotNetBar.LabelItem();
            this._controlContainerStart = new DevComponents.DotNetBar.ControlContainerItem();
            this._controlContainerEnd = new DevComponents.DotNetBar.ControlContainerItem();
            this._lblStartDateEnd = new DevComponents.DotNetBar.LabelItem();
            this._lblEndDateEnd = new DevComponents.DotNetBar.LabelItem();
            this._buttonCurrent = new DevComponents.DotNetBar.ButtonItem();
            this._buttonNext = new DevComponents.DotNetBar.ButtonItem();
            this._buttonPrevious = new DevComponents.DotNetBar.ButtonItem();
            this._buttonFind = new DevComponents.DotNetBar.ButtonItem();
            this.BeginInit();
            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._startDateTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._endDateTime)).BeginInit();
            // 
            // _startDateTime
            // 
            this._startDateTime.BackgroundStyle.Class = "DateTimeInputBackground";
            this._startDateTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._startDateTime.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDownArrow;
            this._startDateTime.ButtonDropDown.Visible = true;
            this._startDateTime.IsPopupCalendarOpen = false;
            this._startDateTime.Location = new System.Drawing.Point(123, 4);
            // 
            // 
            // 
            this._startDateTime.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._startDateTime.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this._startDateTime.MonthCalendar.ClearButtonVisible = false;
            this._startDateTime.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this._startDateTime.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this._startDateTime.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this._startDateTime.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._startDateTime.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this._startDateTime.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this._startDateTime.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._startDateTime.MonthCalendar.DisplayMonth = new System.DateTime(2019, 4, 1, 0, 0, 0, 0);
            this._startDateTime.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this._startDateTime.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this._startDateTime.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this._startDateTime.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this._startDateTime.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._startDateTime.MonthCalendar.TodayButtonVisible = true;
            this._startDateTime.Name = "_dateTimeInputStart";
            this._startDateTime.Size = new System.Drawing.Size(200, 23);
            this._startDateTime.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._startDateTime.ValueChanged += new System.EventHandler(this._dateTimeInputStart_ValueChanged);
            // 
            // _endDateTime
            // 
            this._endDateTime.BackgroundStyle.Class = "DateTimeInputBackground";
            this._endDateTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._endDateTime.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDownArrow;
            this._endDateTime.ButtonDropDown.Visible = true;
            this._endDateTime.IsPopupCalendarOpen = false;
            this._endDateTime.Location = new System.Drawing.Point(447, 4);
            // 
            // 
            // 
            this._endDateTime.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._endDateTime.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this._endDateTime.MonthCalendar.ClearButtonVisible = false;
            this._endDateTime.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this._endDateTime.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this._endDateTime.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this._endDateTime.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._endDateTime.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this._endDateTime.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this._endDateTime.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._endDateTime.MonthCalendar.DisplayMonth = new System.DateTime(2019, 4, 1, 0, 0, 0, 0);
            this._endDateTime.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this._endDateTime.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this._endDateTime.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this._endDateTime.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this._endDateTime.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._endDateTime.MonthCalendar.TodayButtonVisible = true;
            this._endDateTime.Name = "_dateTimeInputEnd";
            this._endDateTime.Size = new System.Drawing.Size(200, 23);
            this._endDateTime.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._endDateTime.ValueChanged += new System.EventHandler(this._dateTimeInputEnd_ValueChanged);
            // 
            // _lblStartDate
            // 
            this._lblStartDate.Name = "_labelItemStartDate";
            this._lblStartDate.PaddingLeft = 20;
            this._lblStartDate.Text = "Du";
            this._lblStartDate.Width = 120;
            // 
            // _lblEndDate
            // 
            this._lblEndDate.Name = "_labelItemEndDate";
            this._lblEndDate.PaddingLeft = 20;
            this._lblEndDate.Text = "Au";
            this._lblEndDate.Width = 120;
            // 
            // _controlContainerStart
            // 
            this._controlContainerStart.AllowItemResize = false;
            this._controlContainerStart.Control = this._startDateTime;
            this._controlContainerStart.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this._controlContainerStart.Name = "_controlContainerItemStart";
            // 
            // _controlContainerEnd
            // 
            this._controlContainerEnd.AllowItemResize = false;
            this._controlContainerEnd.Control = this._endDateTime;
            this._controlContainerEnd.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this._controlContainerEnd.Name = "_controlContainerItemEnd";
            // 
            // _lblStartDateEnd
            // 
            this._lblStartDateEnd.Name = "_lblStartDateEnd";
            this._lblStartDateEnd.PaddingLeft = 20;
            // 
            // _lblEndDateEnd
            // 
            this._lblEndDateEnd.Name = "_lblEndDateEnd";
            this._lblEndDateEnd.PaddingLeft = 20;
            // 
            // _buttonCurrent
            // 
            this._buttonCurrent.Icon = global::ElnoRa.Data.Alridex.Plan.Resources.Today;
            this._buttonCurrent.Name = "_buttonCurrent";
            this._buttonCurrent.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltUp);
            this._buttonCurrent.Tooltip = "Semaine courante";
            this._buttonCurrent.Click += new System.EventHandler(this._buttonCurrent_Click);
            this._buttonCurrent.Visible = _showCurrentButton;
            // 
            // _buttonNext
            // 
            this._buttonNext.Icon = global::ElnoRa.Data.Alridex.Plan.Resources.Droite;
            this._buttonNext.Name = "_buttonNext";
            this._buttonNext.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltRightArrow);
            this._buttonNext.Tooltip = "Semaine suivante";
            this._buttonNext.Click += new System.EventHandler(this._buttonNext_Click);
            // 
            // _buttonPrevious
            // 
            this._buttonPrevious.Icon = global::ElnoRa.Data.Alridex.Plan.Resources.Gauche;
            this._buttonPrevious.Name = "_buttonPrevious";
            this._buttonPrevious.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltLeftArrow);
            this._buttonPrevious.Tooltip = "Semaine précédente";
            this._buttonPrevious.Click += new System.EventHandler(this._buttonPrevious_Click);
            // 
            // _buttonFind
            // 
            this._buttonFind.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this._buttonFind.Cursor = System.Windows.Forms.Cursors.Hand;
            this._buttonFind.FontUnderline = true;
            this._buttonFind.HotFontUnderline = true;
            this._buttonFind.Icon = ((System.Drawing.Icon)(resources.GetObject("_buttonFind.Icon")));
            this._buttonFind.Name = "_buttonFind";
            this._buttonFind.Text = "Actualiser";
            this._buttonFind.Visible = _showFindButton;
            this._buttonFind.Click += new System.EventHandler(this._buttonFind_Click);
            // 
            // PeriodToolBar
            // 
            this.Controls.Add(this._startDateTime);
            this.Controls.Add(this._endDateTime);
            this.AntiAlias = true;
            this.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
            this.CanAutoHide = false;
            this.CanCustomize = false;
            this.CanUndock = false;
            this.Dock = System.Windows.Forms.DockStyle.Top;
            this.Font = new System.Drawing.Font(Variables.FamilyDefaultFont, 9F);
            this.IsMaximized = false;
            this.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._lblStartDate,
            this._controlContainerStart,
            this._lblEndDate,
            this._controlContainerEnd,
            this._lblStartDateEnd,
            this._buttonPrevious,
            this._buttonCurrent,
            this._buttonNext,
            this._lblEndDateEnd,
            this._buttonFind});
            this.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.Location = new System.Drawing.Point(1, 1);
            this.Name = "_barPlanificationTools";
            this.PaddingBottom = 3;
            this.PaddingTop = 3;
            this.RoundCorners = false;
            this.Stretch = true;
            this.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.TabStop = false;
            _startDateTime.Format = _endDateTime.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            _startDateTime.CustomFormat = _endDateTime.CustomFormat = string.Format("{0} {1}", Variables.Culture.DateTimeFormat.ShortDatePattern, Variables.Culture.DateTimeFormat.LongTimePattern);
            _endDateTime.Value = DateTime.Now;
            _startDateTime.Value = DateTime.Now.AddMonths(-1);
            ((System.ComponentModel.ISupportInitialize)(this._startDateTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._endDateTime)).EndInit();
            SetSelectedDateTimeTexts();
            this.EndInit();
            this.ResumeLayout(false);
        }
        private void SetSelectedDateTimeTexts()
        {

        }
        private void _buttonCurrent_Click(object sender, EventArgs e)
        {
            GoCurrent();
        }

        private void _buttonPrevious_Click(object sender, EventArgs e)
        {
            GoPrevious();
        }

        private void _buttonNext_Click(object sender, EventArgs e)
        {
            GoNext();
        }
        /// <summary>
        /// The error is cleared on every change, even inside a transaction. Outside one, the
        /// start-after-end check runs only in Normal mode, because DateOnly hides the end picker. A
        /// valid value is recorded as the anchor when free start is on, and the Find button is
        /// re-enabled.
        /// </summary>
        private void _dateTimeInputStart_ValueChanged(object sender, System.EventArgs e)
        {
            errorProvider.ClearError();
            if (!_inTransaction)
            {
                // A picker holding DateTime.MinValue reads back as its MaxDate through StartDate
                // and EndDate, so an empty start compares later than any end and fails this check.
                if (StartDate > EndDate && _dayMode == DayMode.Normal)
                {
                    errorProvider.SetError(_startDateTime, Traduction.TradWord("Date de début > date de fin"));
                    DisableFindButton();
                    return;
                }
                if (_keepFreeStartDate)
                    _lastStartDateChanged = _startDateTime.Value;
                this.EnableFindButton();
                RaiseStartDateChanged();
            }
        }
        private void _dateTimeInputEnd_ValueChanged(object sender, System.EventArgs e)
        {
            errorProvider.ClearError();
            if (!_inTransaction)
            {
                // Unlike the start handler, this check runs in every day mode. A failing value
                // still stays in the picker, but EndDateChanged is not raised for it.
                if (StartDate > EndDate)
                {
                    errorProvider.SetError(_endDateTime, Traduction.TradWord("Date de début > date de fin"));
                    DisableFindButton();
                    return;
                }
                this.EnableFindButton();
                RaiseEndDateChanged();
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Picks the period for the current view and writes it to the pickers. Fixed views lock
        /// both pickers. Day, Week and Month use the remembered manual start when free start is on
        /// and one was recorded, otherwise the current period; Year always uses the current year.
        /// The free-range view unlocks the pickers, keeps the one-month-back default and copies
        /// KeepFreeStartDate into the working flag.
        /// </summary>
        private void GetPeriod()
        {
            DateTime now = DateTime.Now;
            DateTime start = now.AddMonths(-1);
            DateTime end = DateTime.Now;
            switch (_view)
            {
                case CalendarView.Week:
                    _startDateTime.Enabled = false;
                    _endDateTime.Enabled = false;
                    // Both conditions are needed: the flag alone is not enough until the user has
                    // changed the start date at least once.
                    if (_keepFreeStartDate && _lastStartDateChanged != null)
                    {
                        start = (DateTime)this._lastStartDateChanged;
                        start = DateTimeFunctions.GetFirstDayOfWeek(start, FirstDayOfWeek);
                        end = DateTimeFunctions.GetLastDayOfWeek(start, FirstDayOfWeek);
                    }
                    else
                    {
                        DateTimeFunctions.GetCurrentWeekPeriod(out start, out end, FirstDayOfWeek);
                    }
                    break;
                case CalendarView.Day:
                    _startDateTime.Enabled = false;
                    _endDateTime.Enabled = false;
                    if (_keepFreeStartDate && _lastStartDateChanged != null)
                    {
                        start = (DateTime)this._lastStartDateChanged;
                        DateTimeFunctions.GetOneDayPeriod(ref start, out end);
                    }
                    else
                        DateTimeFunctions.GetTodayPeriod(out start, out end);
                    break;
                case CalendarView.Month:
                    _startDateTime.Enabled = false;
                    _endDateTime.Enabled = false;
                    if (_keepFreeStartDate && _lastStartDateChanged != null)
                    {
                        start = (DateTime)this._lastStartDateChanged;
                        start = DateTimeFunctions.GetFirstDayOfMonth(start);
                        end = DateTimeFunctions.GetLastDayOfMonth(start);
                    }
                    else
                    {
                        DateTimeFunctions.GetCurrentMonthPeriod(out start, out end);
                    }
                    break;
                case CalendarView.Year:
                    _startDateTime.Enabled = false;
                    _endDateTime.Enabled = false;
                    DateTimeFunctions.GetCurrentYearPeriod(out start, out end);
                    break;
                default:
                    _startDateTime.Enabled = true;
                    _endDateTime.Enabled = true;
                    _keepFreeStartDate = KeepFreeStartDate;
                    break;
            }
            // Empecher de se déclencher si exception
            try
            {
                // The finally block clears the flag even if a picker throws on a value, so later
                // user edits are validated again. Only EndDateChanged is raised for the pair.
                _inTransaction = true;
                _startDateTime.Value = start;
                _endDateTime.Value = end;
            }
            finally { _inTransaction = false; RaiseEndDateChanged(); }
            _startDateTime.Refresh();
            _endDateTime.Refresh();
        }
        /// <summary>
        /// Sets the tooltip of the Current button (not the Find button) to name the period of the
        /// view; Day, Null and any other view get the day wording.
        /// </summary>
        private void ChangeFindbuttonDisplay()
        {
            switch (_view)
            {
                case CalendarView.Week:
                    _buttonCurrent.Tooltip = Traduction.TradWord("Semaine courante");
                    break;

                case CalendarView.Year:
                    _buttonCurrent.Tooltip = Traduction.TradWord("Année courante");
                    break;

                case CalendarView.Month:
                    _buttonCurrent.Tooltip = Traduction.TradWord("Mois courant");
                    break;

                case CalendarView.Day:
                default:
                    _buttonCurrent.Tooltip = Traduction.TradWord("Jour courant");
                    break;
            }
        }
        /// <summary>
        /// Each raiser checks for subscribers before invoking. They are protected virtual so a
        /// subclass can react before or instead of the public event.
        /// </summary>
        protected virtual void RaiseStartDateChanged()
        {
            if (StartDateChanged != null)
                StartDateChanged(this, new EventArgs());
        }
        protected virtual void RaiseEndDateChanged()
        {
            if (EndDateChanged != null)
                EndDateChanged(this, new EventArgs());
        }
        protected virtual void RaiseBtnNextClick()
        {
            if (NextButtonClick != null)
                NextButtonClick(this, new EventArgs());
        }
        protected virtual void RaiseBtnPreviousClick()
        {
            if (PreviousButtonClick != null)
                PreviousButtonClick(this, new EventArgs());
        }
        protected virtual void RaiseFindButtonClick()
        {
            if (FindButtonClick != null)
                FindButtonClick(this, new EventArgs());
        }
        /// <summary>
        /// Clearing PeriodSelector goes through its setter, which unhooks
        /// PeriodSelector_ValueChanged so the selector keeps no reference to a disposed toolbar.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.PeriodSelector = null;
            base.Dispose(disposing);
        }
        /// <summary>
        /// Moves the shown period back by one unit of the view, starting from the current picker
        /// values. Day and Week shift both ends and keep their times. Year and Month snap the start
        /// to midnight on the first day of the earlier period and rebuild the end on its last day.
        /// The pickers are written the same guarded way as in GetPeriod, and then
        /// PreviousButtonClick is raised.
        /// </summary>
        public void GoPrevious()
        {
            DateTime start = _startDateTime.Value;
            DateTime end = _endDateTime.Value;
            switch (_view)
            {
                case CalendarView.Day:
                    start = start.AddDays(-1);
                    end = end.AddDays(-1);
                    break;
                case CalendarView.Week:
                    start = start.AddDays(-7);
                    end = end.AddDays(-7);
                    break;
                case CalendarView.Year:
                    // Example: any start in a year goes to January 1 of the year before at 00:00.
                    // The end becomes December 31 of that year at the old end's hour, minute and
                    // second.
                    DateTime date = new DateTime(start.Year, 1, 1);
                    start = date.AddYears(-1);
                    date = start.AddYears(1);
                    date = date.AddDays(-1);
                    date = date.AddHours(end.Hour);
                    date = date.AddMinutes(end.Minute);
                    end = date.AddSeconds(end.Second);
                    break;
                case CalendarView.Month:
                    // The end is rebuilt from the new month's length, not shifted. Going back from
                    // a 31-day month to a 30-day month puts the end on day 30 at the old end's
                    // time of day.
                    DateTime d = new DateTime(start.Year, start.Month, 1);
                    start = d.AddMonths(-1);
                    d = start.AddMonths(1);
                    d = d.AddDays(-1);
                    d = d.AddHours(end.Hour);
                    d = d.AddMinutes(end.Minute);
                    end = d.AddSeconds(end.Second);
                    break;
                default:
                    // The free-range view steps one day, so a custom range keeps its length and
                    // times.
                    start = start.AddDays(-1);
                    end = end.AddDays(-1);
                    break;
            }
            // Empecher de se déclencher si exception
            try
            {
                _inTransaction = true;
                _startDateTime.Value = start;
                _endDateTime.Value = end;
            }
            finally { _inTransaction = false; RaiseEndDateChanged(); }
            _startDateTime.Refresh();
            _endDateTime.Refresh();
            RaiseBtnPreviousClick();
        }
        /// <summary>
        /// Mirror of GoPrevious that moves one unit forward, with the same snapping for Year and
        /// Month. It ends by raising NextButtonClick.
        /// </summary>
        public void GoNext()
        {
            DateTime start = _startDateTime.Value;
            DateTime end = _endDateTime.Value;
            switch (_view)
            {
                case CalendarView.Day:
                    start = start.AddDays(1);
                    end = end.AddDays(1);
                    break;
                case CalendarView.Week:
                    start = start.AddDays(7);
                    end = end.AddDays(7);
                    break;
                case CalendarView.Year:
                    DateTime date = new DateTime(start.Year, 1, 1);
                    start = date.AddYears(1);
                    date = start.AddYears(1);
                    date = date.AddDays(-1);
                    date = date.AddHours(end.Hour);
                    date = date.AddMinutes(end.Minute);
                    end = date.AddSeconds(end.Second);
                    break;
                case CalendarView.Month:
                    // Example: from a 31-day month the next month's end lands on its own last day,
                    // not on day 31, because it is taken as the first of the month after minus one
                    // day.
                    DateTime d = new DateTime(start.Year, start.Month, 1);
                    start = d.AddMonths(1);
                    d = start.AddMonths(1);
                    d = d.AddDays(-1);
                    d = d.AddHours(end.Hour);
                    d = d.AddMinutes(end.Minute);
                    end = d.AddSeconds(end.Second);
                    break;
                default:
                    start = start.AddDays(1);
                    end = end.AddDays(1);
                    break;
            }
            try
            {
                _inTransaction = true;
                _startDateTime.Value = start;
                _endDateTime.Value = end;
            }
            finally { _inTransaction = false; RaiseEndDateChanged(); }
            _startDateTime.Refresh();
            _endDateTime.Refresh();
            RaiseBtnNextClick();
        }
        /// <summary>
        /// Resets to the period that contains today. It starts from today 00:00:00 to 23:59:59,
        /// which Day and the free-range view keep as is. It also drops the free-start state, so the
        /// next GetPeriod uses the current period rather than an old manual start.
        /// </summary>
        public void GoCurrent()
        {
            // Calcul de la période courante périodes Day
            DateTime start = DateTime.Today;
            DateTime end = DateTime.Today;
            end = end.AddHours(23);
            end = end.AddMinutes(59);
            end = end.AddSeconds(59);

            switch (_view)
            {
                case CalendarView.Week:
                    start = DateTimeFunctions.GetFirstDayOfWeek(start, FirstDayOfWeek);
                    end = DateTimeFunctions.GetLastDayOfWeek(end, FirstDayOfWeek);
                    break;
                case CalendarView.Year:
                    start = DateTimeFunctions.GetFirstDayOfYear(start);
                    // Building December 31, then going to the next midnight and back one second,
                    // gives an end of 23:59:59 on the year's last day.
                    end = new DateTime(start.Year, 12, 31);
                    end = end.Date;
                    end = end.AddDays(1);
                    end = end.AddSeconds(-1);
                    break;
                case CalendarView.Month:
                    start = DateTimeFunctions.GetFirstDayOfMonth(start);
                    end = DateTimeFunctions.GetLastDayOfMonth(start);
                    end = end.Date;
                    end = end.AddDays(1);
                    end = end.AddSeconds(-1);
                    break;
                default:
                    break;
            }
            // Empecher de se déclencher si exception
            try
            {
                _inTransaction = true;
                _startDateTime.Value = start;
                _endDateTime.Value = end;
            }
            finally { _inTransaction = false; RaiseEndDateChanged(); }
            _keepFreeStartDate = false;
            this._startDateTime.Refresh();
            this._endDateTime.Refresh();
            _lastStartDateChanged = null;
            RaiseBtnPreviousClick();
        }
        /// <summary>
        /// Switches both pickers to the culture short-date pattern and halves their width. Times
        /// are still kept in the values.
        /// </summary>
        public void SetFormatDateOnly()
        {
            _startDateTime.CustomFormat = string.Format("{0}", Variables.Culture.DateTimeFormat.ShortDatePattern);
            _endDateTime.CustomFormat = string.Format("{0}", Variables.Culture.DateTimeFormat.ShortDatePattern);
            _startDateTime.Size = new System.Drawing.Size(100, 23);
            _endDateTime.Size = new System.Drawing.Size(100, 23);
        }
        public void DisableFindButton()
        {
            _buttonFind.Enabled = false;
        }
        public void EnableFindButton()
        {
            _buttonFind.Enabled = true;
        }
        public void HideMoveButtons()
        {
            _buttonNext.Visible = false;
            _buttonPrevious.Visible = false;
        }

        public void SetStartDateFocus()
        {
            _startDateTime.Focus();
        }
        public void SetEndDateFocus()
        {
            _endDateTime.Focus();
        }

        public void SetStartDateLabel(string startDateLabel)
        {
            _lblStartDate.Text = startDateLabel;
        }
        public void SetEndDateLabel(string endDateLabel)
        {
            _lblEndDate.Text = endDateLabel;
        }

        /// <summary>
        /// Only takes effect while the view is Null, so it has to be called before a fixed view is
        /// applied. Because _dayMode has just been set to dayMode, the first branch runs exactly
        /// when DateOnly is requested. That branch hides the end label, the end picker and its
        /// container, and shows only the start date; Normal restores both pickers with date and
        /// time.
        /// </summary>
        public void SetDayMode(DayMode dayMode)
        {
            if (_view == CalendarView.Null)
            {
                this._dayMode = dayMode;

                if (_dayMode != DayMode.Normal && dayMode == DayMode.DateOnly)
                {
                    this._lblStartDate.Visible = true;

                    switch (_dayMode)
                    {
                        case DayMode.DateOnly:
                            this._startDateTime.Enabled = true;
                            this._startDateTime.Visible = true;
                            this._lblEndDate.Visible = false;
                            this._endDateTime.Visible = false;
                            this._endDateTime.Enabled = false;
                            this._controlContainerEnd.Visible = false;
                            this._startDateTime.CustomFormat = Variables.Culture.DateTimeFormat.ShortDatePattern;
                            break;
                        default:
                            return;
                    }

                }
                else
                {
                    this._lblStartDate.Visible = true;
                    this._lblEndDate.Visible = true;
                    this._controlContainerEnd.Visible = true;
                    this._startDateTime.Enabled = true;
                    this._startDateTime.Visible = true;
                    this._startDateTime.CustomFormat = string.Format("{0} {1}", Variables.Culture.DateTimeFormat.ShortDatePattern, Variables.Culture.DateTimeFormat.LongTimePattern);
                    this._endDateTime.Visible = true;
                    this._endDateTime.Enabled = true;
                }
            }

        }
        #endregion

        #region enum

        public enum DayMode
        {
            Normal,
            DateOnly
        }
        #endregion

        #region Properties
        /// <summary>
        /// Work is done only on a real change: assigning the same view again does not recompute the
        /// pickers, and a new view runs GetPeriod before the tooltip is updated.
        /// </summary>
        public CalendarView View
        {
            get { return _view; }
            set
            {
                if (_view != value)
                {
                    _view = value;
                    GetPeriod();
                    SetSelectedDateTimeTexts();
                    ChangeFindbuttonDisplay();
                }
            }
        }
        public bool ShowFindButton
        {
            get { return _showFindButton; }
            // The button's Visible is set together with the field, because InitializeComponent
            // read the field only once.
            set { _showFindButton = value; _buttonFind.Visible = value; }
        }
        public bool ShowCurrentButton
        {
            get { return _showCurrentButton; }
            set { _showCurrentButton = value; _buttonCurrent.Visible = value; }
        }
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime StartDate
        {
            // DateTime.MinValue in the picker is reported as the picker's MaxDate, so callers and
            // the range checks never see MinValue.
            get { return _startDateTime.Value == DateTime.MinValue ? _startDateTime.MaxDate : _startDateTime.Value; }
            set { _startDateTime.Value = value; }
        }
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime EndDate
        {
            get { return _endDateTime.Value == DateTime.MinValue ? _endDateTime.MaxDate : _endDateTime.Value; }
            set { _endDateTime.Value = value; }
        }

        /// <summary>
        /// A new selector's value is applied through View before the handler is attached, so that
        /// first sync does not also run PeriodSelector_ValueChanged. Setting null only detaches the
        /// old selector and leaves the current view unchanged.
        /// </summary>
        public PeriodSelector PeriodSelector
        {
            get { return _periodSelector; }
            set
            {
                if (_periodSelector != value)
                {
                    if (_periodSelector != null)
                        _periodSelector.ValueChanged -= PeriodSelector_ValueChanged;
                    _periodSelector = value;
                    if (_periodSelector != null)
                    {
                        View = _periodSelector.Value;
                        _periodSelector.ValueChanged += PeriodSelector_ValueChanged;
                    }
                }
            }
        }

        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool KeepFreeStartDate
        {
            // Read only when GetPeriod handles the free-range view, so changing it has no effect
            // until that view is applied again.
            get { return _freeStartDate; }
            set { _freeStartDate = value; }
        }
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DayOfWeek FirstDayOfWeek
        {
            // Used by the week calculations only. The pickers' drop-down calendars keep the Monday
            // start set in InitializeComponent.
            get { return _dayOfWeek; }
            set { _dayOfWeek = value; }
        }
        #endregion
    }
}
