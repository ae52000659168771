/*
 * Builds a toolbar docked at the top of its parent that hosts a date picker, a period count input
 * from 1 to 10, a display-all checkbox, two labels and Previous/Today/Next buttons. Each hosted
 * control's change event is relayed through a protected On method to a public event of the
 * toolbar. Previous and Next move the selected date by a step chosen from View. View can be set
 * directly or kept in step with a linked CalendarViewSelector, which is hooked when assigned and
 * unhooked on reassignment or Dispose.
 */
using System;

namespace ElnoRa.Data.Alridex.Plan
{
    /// <summary>
    /// The bar's own Items are the three containers built in InitializeComponent, so layout and
    /// size come from the bar rather than from the hosted controls' positions.
    /// </summary>
    public class TimeLineViewToolBar : DevComponents.DotNetBar.Bar
    {
        private DevComponents.DotNetBar.ItemContainer _MainBar;
        private DevComponents.DotNetBar.ItemContainer _MainLeftBar;
        private DevComponents.DotNetBar.ItemContainer _MainRightBar2;
        /// <summary>
        /// Each ControlContainerItem field wraps one WinForms control so it can sit among bar
        /// items. The wrapped controls are also added to the bar's Controls collection.
        /// </summary>
        private DevComponents.DotNetBar.ControlContainerItem bcMainSelector;
        private DevComponents.DotNetBar.ControlContainerItem bcMainNumbers;
        private DevComponents.DotNetBar.ControlContainerItem bcRightBarAffichage;
        private DevComponents.DotNetBar.ControlContainerItem bcReport;
        private DevComponents.DotNetBar.ControlContainerItem _MainRightBar;
        private DevComponents.DotNetBar.LabelX mainFooterLabel;
        private DevComponents.DotNetBar.LabelX labelNbPersonSelected;
        private ValvoNia.UI.SpDateTimeInput mainDateSelector;
        private DevComponents.Editors.IntegerInput mainPeriodNumericUpDown;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbAllDay;
        private DevComponents.DotNetBar.ButtonItem ButtonPrevious;
        private DevComponents.DotNetBar.ButtonItem ButtonNext;
        private DevComponents.DotNetBar.ButtonItem ButtonToday;
        private CalendarViewSelector calendarViewSelector;
        /// <summary>
        /// Stays at the default value of CalendarView until View or CalendarViewSelector is
        /// assigned, and ButtonPrevious_Click and ButtonNext_Click step by that value.
        /// </summary>
        private CalendarView view;
        /// <summary>
        /// Has no state of its own: it reads and writes the checkbox, so the toolbar and the
        /// control cannot disagree.
        /// </summary>
        public bool DisplayAllDay
        {
            get { return this.cbAllDay.Checked; }
            set { this.cbAllDay.Checked = value; }
        }
        /// <summary>
        /// The date control has AllowEmptyState set to false, so this returns a date rather than an
        /// empty state.
        /// </summary>
        public System.DateTime SelectedDate
        {
            get { return this.mainDateSelector.Value; }
            set { this.mainDateSelector.Value = value; }
        }
        public uint NbPeriod
        {
            // The control is set up with a range of 1 to 10, so the cast to uint does not meet a
            // negative value there.
            get { return (uint)this.mainPeriodNumericUpDown.Value; }
            // A uint above int.MaxValue wraps to a negative int in this cast. The same applies to
            // MaxNbPeriod.
            set { this.mainPeriodNumericUpDown.Value = (int)value; }
        }
        /// <summary>
        /// Starts at 10 from InitializeComponent. The lower bound is fixed at 1 and is not exposed.
        /// </summary>
        public uint MaxNbPeriod
        {
            get { return (uint)this.mainPeriodNumericUpDown.MaxValue; }
            set { this.mainPeriodNumericUpDown.MaxValue = (int)value; }
        }
        public CalendarView View
        {
            get { return this.view; }
            // Assigning View raises no event, so listeners are not told when the stepping unit
            // changes.
            set
            {
                if (this.view != value)
                {
                    this.view = value;
                }
            }
        }
        public CalendarViewSelector CalendarViewSelector
        {
            get { return this.calendarViewSelector; }
            // The old selector is unhooked before the field is replaced, so one toolbar is never
            // subscribed to two selectors. A new selector's current value is copied into View at
            // once.
            set
            {
                if (this.calendarViewSelector != value)
                {
                    if (this.calendarViewSelector != null)
                    {
                        this.calendarViewSelector.ValueChanged -= new System.EventHandler(this.CalendarSelector4ValueChanged);
                    }
                    this.calendarViewSelector = value;
                    if (this.calendarViewSelector != null)
                    {
                        this.View = this.calendarViewSelector.Value;
                        this.calendarViewSelector.ValueChanged += new System.EventHandler(this.CalendarSelector4ValueChanged);
                    }
                }
            }
        }
        public TimeLineViewToolBar()
        {
            this.InitializeComponent();
            // Layout and size are recomputed once all items exist, so the bar shows at its proper
            // height from the start.
            this.RecalcLayout();
            this.RecalcSize();
        }
        /// <summary>
        /// Hooked only while the selector is assigned through CalendarViewSelector. It reads the
        /// selector's Value again instead of using the sender.
        /// </summary>
        private void CalendarSelector4ValueChanged(object sender, System.EventArgs e)
        {
            this.View = this.calendarViewSelector.Value;
        }
        /// <summary>
        /// BeginInit and EndInit bracket the setup of the date and number inputs so their property
        /// values are applied together. _MainBar holds the footer label, the date picker, Today,
        /// Previous and Next in that order. _MainLeftBar holds the person-count label and then the
        /// period input, and _MainRightBar2 holds the checkbox. The three are then added to Items
        /// in that order.
        /// </summary>
        private void InitializeComponent()
        {
            this._MainBar = new DevComponents.DotNetBar.ItemContainer();
            this.bcMainSelector = new DevComponents.DotNetBar.ControlContainerItem();
            this.mainDateSelector = new ValvoNia.UI.SpDateTimeInput();
            this.cbAllDay = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bcMainNumbers = new DevComponents.DotNetBar.ControlContainerItem();
            this.mainPeriodNumericUpDown = new DevComponents.Editors.IntegerInput();
            this._MainLeftBar = new DevComponents.DotNetBar.ItemContainer();
            this.bcRightBarAffichage = new DevComponents.DotNetBar.ControlContainerItem();
            this.bcReport = new DevComponents.DotNetBar.ControlContainerItem();
            this.mainFooterLabel = new DevComponents.DotNetBar.LabelX();
            this._MainRightBar2 = new DevComponents.DotNetBar.ItemContainer();
            this.labelNbPersonSelected = new DevComponents.DotNetBar.LabelX();
            this._MainRightBar = new DevComponents.DotNetBar.ControlContainerItem();
            this.ButtonNext = new DevComponents.DotNetBar.ButtonItem();
            this.ButtonPrevious = new DevComponents.DotNetBar.ButtonItem();
            this.ButtonToday = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)this.mainDateSelector).BeginInit();
            ((DevComponents.Editors.VisualControlBase)this.mainPeriodNumericUpDown).BeginInit();
            // 
            // _MainBar
            // 
            this.AntiAlias = true;
            this.Controls.Add(this.labelNbPersonSelected);
            this.Controls.Add(this.mainDateSelector);
            this.Controls.Add(this.mainPeriodNumericUpDown);
            this.Controls.Add(this.mainFooterLabel);
            this.Controls.Add(this.cbAllDay);
            this._MainBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._MainBar.Name = "";
            this._MainBar.BeginGroup = true;
            this._MainBar.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bcReport,
            this.bcMainSelector,
            this.ButtonToday,
            this.ButtonPrevious,
            this.ButtonNext});
            this._MainBar.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this._MainBar.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // bcMainSelector
            // 
            this.bcMainSelector.AllowItemResize = true;
            this.bcMainSelector.Control = this.mainDateSelector;
            this.bcMainSelector.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.bcMainSelector.Name = "bcMainSelector";
            // 
            // mainDateSelector
            // 
            this.mainDateSelector.AllowEmptyState = false;
            this.mainDateSelector.BackgroundStyle.Class = "DateTimeInputBackground";
            this.mainDateSelector.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.mainDateSelector.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.mainDateSelector.ButtonDropDown.Visible = true;
            this.mainDateSelector.IsPopupCalendarOpen = false;
            this.mainDateSelector.Location = new System.Drawing.Point(31, 2);
            this.mainDateSelector.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            this.mainDateSelector.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.mainDateSelector.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.mainDateSelector.MonthCalendar.ClearButtonVisible = false;
            this.mainDateSelector.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.mainDateSelector.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.mainDateSelector.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.mainDateSelector.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.mainDateSelector.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.mainDateSelector.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.mainDateSelector.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.mainDateSelector.MonthCalendar.DisplayMonth = new System.DateTime(2012, 11, 1, 0, 0, 0, 0);
            this.mainDateSelector.MonthCalendar.FirstDayOfWeek = ValvoNia.Base.Param.AnalysisFirstDayOfWeek;
            this.mainDateSelector.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.mainDateSelector.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            this.mainDateSelector.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.mainDateSelector.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.mainDateSelector.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mainDateSelector.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.mainDateSelector.MonthCalendar.ShowWeekNumbers = true;
            this.mainDateSelector.MonthCalendar.TodayButtonVisible = true;
            this.mainDateSelector.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.mainDateSelector.MonthCalendar.WeekOfYearRule = System.Globalization.CalendarWeekRule.FirstFourDayWeek;
            this.mainDateSelector.Name = "mainDateSelector";
            this.mainDateSelector.Size = new System.Drawing.Size(200, 23);
            this.mainDateSelector.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainDateSelector.TabIndex = 0;
            this.mainDateSelector.ValueChanged += new System.EventHandler(this.mainDateSelector_ValueChanged);
            // 
            // cbAllDay
            // 
            this.cbAllDay.BackColor = System.Drawing.Color.Transparent;
            this.cbAllDay.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbAllDay.Location = new System.Drawing.Point(222, 2);
            this.cbAllDay.Name = "cbAllDay";
            this.cbAllDay.Size = new System.Drawing.Size(100, 23);
            this.cbAllDay.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbAllDay.TabIndex = 1;
            this.cbAllDay.Text = "Tout afficher";
            this.cbAllDay.FocusCuesEnabled = false;
            this.cbAllDay.AutoSize = true;
            this.cbAllDay.CheckedChanged += new System.EventHandler(this.mainCbDisplayAll_CheckedChanged);
            // 
            // bcMainNumbers
            // 
            this.bcMainNumbers.AllowItemResize = true;
            this.bcMainNumbers.Control = this.mainPeriodNumericUpDown;
            this.bcMainNumbers.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.bcMainNumbers.Name = "bcMainNumbers";
            // 
            // mainPeriodNumericUpDown
            // 
            this.mainPeriodNumericUpDown.AllowEmptyState = false;
            this.mainPeriodNumericUpDown.BackgroundStyle.Class = "DateTimeInputBackground";
            this.mainPeriodNumericUpDown.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.mainPeriodNumericUpDown.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.mainPeriodNumericUpDown.Location = new System.Drawing.Point(289, 2);
            this.mainPeriodNumericUpDown.MaxValue = 10;
            this.mainPeriodNumericUpDown.MinValue = 1;
            this.mainPeriodNumericUpDown.Name = "mainPeriodNumericUpDown";
            this.mainPeriodNumericUpDown.ShowUpDown = true;
            this.mainPeriodNumericUpDown.Size = new System.Drawing.Size(80, 23);
            this.mainPeriodNumericUpDown.TabIndex = 1;
            this.mainPeriodNumericUpDown.Value = 1;
            this.mainPeriodNumericUpDown.ValueChanged += new System.EventHandler(this.mainPeriodNumericUpDown_ValueChanged);
            // 
            // _MainLeftBar
            // 
            this._MainLeftBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._MainLeftBar.BeginGroup = true;
            this._MainLeftBar.Name = "";
            this._MainLeftBar.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bcRightBarAffichage,
            this.bcMainNumbers});
            this._MainLeftBar.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this._MainLeftBar.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // bcRightBarAffichage
            // 
            this.bcRightBarAffichage.AllowItemResize = true;
            this.bcRightBarAffichage.Control = this.labelNbPersonSelected;
            this.bcRightBarAffichage.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.bcRightBarAffichage.Name = "bcRightBarAffichage";
            // 
            // bcReport
            // 
            this.bcReport.AllowItemResize = true;
            this.bcReport.Control = this.mainFooterLabel;
            this.bcReport.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.bcReport.Name = "bcReport";
            // 
            // mainFooterLabel
            // 
            this.mainFooterLabel.AutoSize = false;
            this.mainFooterLabel.BackColor = System.Drawing.Color.Transparent;
            this.mainFooterLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.mainFooterLabel.Location = new System.Drawing.Point(353, 231);
            this.mainFooterLabel.Name = "mainFooterLabel";
            this.mainFooterLabel.Size = new System.Drawing.Size(75, 23);
            this.mainFooterLabel.TabIndex = 2;
            this.mainFooterLabel.Text = "labelX2";
            // 
            // _MainRightBar2
            // 
            this._MainRightBar2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._MainRightBar2.BeginGroup = false;
            this._MainRightBar2.Name = "";
            this._MainRightBar2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._MainRightBar});
            this._MainRightBar2.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this._MainRightBar2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelNbPersonSelected
            // 
            this.labelNbPersonSelected.AutoSize = false;
            this.labelNbPersonSelected.BackColor = System.Drawing.Color.Transparent;
            this.labelNbPersonSelected.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelNbPersonSelected.Location = new System.Drawing.Point(353, 231);
            this.labelNbPersonSelected.Name = "labelNbPersonSelected";
            this.labelNbPersonSelected.Size = new System.Drawing.Size(75, 23);
            this.labelNbPersonSelected.TabIndex = 2;
            this.labelNbPersonSelected.Text = "labelX1";
            // 
            // _MainRightBar
            // 
            this._MainRightBar.AllowItemResize = true;
            this._MainRightBar.Control = this.cbAllDay;
            this._MainRightBar.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this._MainRightBar.Name = "_MainRightBar";
            // 
            // ButtonNext
            // 
            this.ButtonNext.Icon = Resources.Droite;
            this.ButtonNext.Name = "ButtonNext";
            this.ButtonNext.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltRight);
            this.ButtonNext.Text = "";
            this.ButtonNext.Tooltip = "Chaîne du parent";
            this.ButtonNext.Click += new System.EventHandler(this.ButtonNext_Click);
            // 
            // ButtonPrevious
            // 
            this.ButtonPrevious.Icon = Resources.Gauche;
            this.ButtonPrevious.Name = "ButtonPrevious";
            this.ButtonPrevious.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltLeft);
            this.ButtonPrevious.Text = "";
            this.ButtonPrevious.Tooltip = "Chaîne contraints";
            this.ButtonPrevious.Click += new System.EventHandler(this.ButtonPrevious_Click);
            // 
            // ButtonToday
            // 
            this.ButtonToday.Icon = Resources.Today;
            this.ButtonToday.Name = "ButtonToday";
            this.ButtonToday.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltUp);
            this.ButtonToday.Text = "";
            this.ButtonToday.Tooltip = "Ajout lien d\'après manque";
            this.ButtonToday.Click += new System.EventHandler(this.ButtonToday_Click);
            // 
            // TimeLineViewToolBar
            // 
            this.Dock = System.Windows.Forms.DockStyle.Top;
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ItemSpacing = 5;
            this.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._MainBar,
            this._MainLeftBar,
            this._MainRightBar2});
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "TimelineViewToolBar";
            this.PaddingLeft = 2;
            this.PaddingTop = 2;
            this.RoundCorners = false;
            this.Size = new System.Drawing.Size(719, 28);
            this.Stretch = true;
            this.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.TabIndex = 1;
            this.TabStop = false;
            ((System.ComponentModel.ISupportInitialize)this.mainDateSelector).EndInit();
            ((DevComponents.Editors.VisualControlBase)this.mainPeriodNumericUpDown).EndInit();
        }
        #region Event related
        /// <summary>
        /// All five events pass empty EventArgs. Listeners read the new state back through
        /// DisplayAllDay, SelectedDate and NbPeriod.
        /// </summary>
        public event EventHandler DisplayAllChanged;
        public event EventHandler SelectedDateChanged;
        public event EventHandler NbPeriodChanged;
        public event EventHandler BtnNextClic;
        public event EventHandler BtnPreviousClic;
        private void ButtonPrevious_Click(object sender, EventArgs e)
        {
            // The step follows the current view: a day, seven days, a calendar month or a year. A
            // view not listed here leaves the date as it is, but BtnPreviousClic is still raised.
            switch (this.view)
            {
                case CalendarView.Day:
                    // Setting SelectedDate goes through the date control, so its ValueChanged
                    // raises SelectedDateChanged before BtnPreviousClic. A listener therefore sees
                    // both events, the date one first.
                    this.SelectedDate = this.SelectedDate.AddDays(-1);
                    break;
                case CalendarView.Week:
                    // Week steps exactly seven days from the selected date. It does not snap to
                    // the first day of a week.
                    this.SelectedDate = this.SelectedDate.AddDays(-7);
                    break;
                case CalendarView.Month:
                    // AddMonths keeps the day where it can and clamps it otherwise, so March 31
                    // steps back to February 28, or 29 in a leap year.
                    this.SelectedDate = this.SelectedDate.AddMonths(-1);
                    break;
                case CalendarView.Year:
                    // AddYears clamps February 29 to February 28 when the target year is not a
                    // leap year.
                    this.SelectedDate = this.SelectedDate.AddYears(-1);
                    break;
            }

            // Refresh repaints the date control synchronously, so it already shows the new date
            // when the button event handlers run.
            this.mainDateSelector.Refresh();
            this.OnBtnPreviousClic();
        }
        private void ButtonNext_Click(object sender, EventArgs e)
        {
            // Mirrors ButtonPrevious_Click: SelectedDateChanged fires from the date control before
            // BtnNextClic, and a view not listed still raises BtnNextClic.
            switch (this.view)
            {
                case CalendarView.Day:
                    this.SelectedDate = this.SelectedDate.AddDays(1);
                    break;
                case CalendarView.Week:
                    // The step keeps the time of day of the current value, unlike Today, which
                    // resets it.
                    this.SelectedDate = this.SelectedDate.AddDays(7);
                    break;
                case CalendarView.Month:
                    // January 31 steps to February 28 or 29. Stepping back from there does not
                    // return to the 31st.
                    this.SelectedDate = this.SelectedDate.AddMonths(1);
                    break;
                case CalendarView.Year:
                    this.SelectedDate = this.SelectedDate.AddYears(1);
                    break;
            }

            this.mainDateSelector.Refresh();
            this.OnBtnNextClic();
        }
        /// <summary>
        /// Only the date changes here. Listeners hear of it through SelectedDateChanged, and no
        /// button event is raised.
        /// </summary>
        private void ButtonToday_Click(object sender, EventArgs e)
        {
            // DateTime.Today has a midnight time component, so any time of day held by the control
            // is dropped here.
            this.mainDateSelector.Value = System.DateTime.Today;
            this.mainDateSelector.Refresh();
        }
        /// <summary>
        /// The three control handlers below only forward to the matching virtual On method, so a
        /// subclass can react by overriding that method instead of subscribing to its own event.
        /// </summary>
        private void mainCbDisplayAll_CheckedChanged(object sender, System.EventArgs e)
        {
            this.OnDisplayAllChanged();
        }
        private void mainPeriodNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            this.OnNbPeriodChanged();
        }
        private void mainDateSelector_ValueChanged(object sender, System.EventArgs e)
        {
            this.OnSelectedDateChanged();
        }
        protected virtual void OnDisplayAllChanged()
        {
            // The null check covers the case where no listener is attached. The same pattern is
            // used by the other On methods below.
            if ((this.DisplayAllChanged != null))
            {
                this.DisplayAllChanged(this, new System.EventArgs());
            }
        }
        protected virtual void OnSelectedDateChanged()
        {
            if ((this.SelectedDateChanged != null))
            {
                this.SelectedDateChanged(this, new System.EventArgs());
            }
        }
        protected virtual void OnNbPeriodChanged()
        {
            if ((this.NbPeriodChanged != null))
            {
                this.NbPeriodChanged(this, new System.EventArgs());
            }
        }
        /// <summary>
        /// ButtonNext_Click calls this only after the date has been moved and redrawn, so a handler
        /// reading SelectedDate gets the new date. OnBtnPreviousClic below works the same way for
        /// the Previous button.
        /// </summary>
        protected virtual void OnBtnNextClic()
        {
            if ((this.BtnNextClic != null))
            {
                this.BtnNextClic(this, new System.EventArgs());
            }
        }
        protected virtual void OnBtnPreviousClic()
        {
            if ((this.BtnPreviousClic != null))
            {
                this.BtnPreviousClic(this, new System.EventArgs());
            }
        }
        #endregion
        /// <summary>
        /// The selector is detached before base.Dispose releases the bar and its hosted controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Going through the property unhooks ValueChanged from the linked selector. Without it
            // the selector would keep a reference to this disposed toolbar and keep calling into
            // it.
            this.CalendarViewSelector = null;
            base.Dispose(disposing);
        }
    }
}
