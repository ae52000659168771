/*
 * Wraps a timeline-mode calendar control in a user control that shows appointments per resource,
 * raises page and item events, and can be printed. The selected date, period count, view kind and
 * first day of week are kept here. Each change to them goes through UpdateControlTimeLinePage,
 * which passes them to Helpers together with handlers that re-raise the page events. An optional
 * toolbar and view selector are kept in step through their change events. Shown resources are the
 * requested list intersected with the owner keys of the current model. Right-clicks open
 * assignable popup menus chosen by the clicked target and view area, and a left click highlights
 * the selected appointment in red.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using DlhSoft.Windows.Controls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Schedule;
using DevComponents.Schedule.Model;
using ElnoRa.Printing;
using System.Windows.Documents;
using ValvoNia.UI;

namespace ElnoRa.Data.Alridex.Plan.Schedule
{
    public class ScheduleDotNetBar : SpUserControl, IPrintable
    {
        public ScheduleDotNetBar()
        {
            // Builds calendarView and its image list; everything below configures that instance,
            // so this call has to come first.
            InitializeComponent();

            // Only the runtime setup sits behind this check; the click handlers at the end are
            // wired in every case.
            if (!DesignMode)
            {
                // Pour eviter les erreurs de lincence ci-dessous, la propriété doit  être definit avant l'initialisation.
                //ScheduleItemView:Application licence not specified.To test DotNetBar controls please use DevComponents.DotNetBar.Licensing.LicensingHelper.Instance.AddLooseComponentLicense to load your temporary license.Please contact DotNetBar support for more info.
                //System.Windows.Forms.ListBox:Application licence not specified.To test DotNetBar controls please use DevComponents.DotNetBar.Licensing.LicensingHelper.Instance.AddLooseComponentLicense to load your temporary license.Please contact DotNetBar support for more info.
                calendarView.TimeLineCondensedViewVisibility = eCondensedViewVisibility.Hidden;

                // Draws a 1-pixel red current-time line across every resource row and every
                // indicator area.
                calendarView.TimeIndicator.Visibility = eTimeIndicatorVisibility.AllResources;
                // Resource tabs are 200 wide and laid out horizontally. Column count is left
                // unbounded and horizontal padding is zero.
                calendarView.TimeLineMultiUserTabWidth = 200;
                calendarView.TimeLineMultiUserTabOrientation = eOrientation.Horizontal;
                calendarView.TimeLineMaxColumnCount = int.MaxValue;
                calendarView.TimeLineHorizontalPadding = 0;
                calendarView.HighlightCurrentDay = true;
                calendarView.TimeIndicator.IndicatorArea = eTimeIndicatorArea.All;
                calendarView.TimeIndicator.IndicatorColor = new ColorDef(System.Drawing.Color.Red);
                calendarView.TimeIndicator.Thickness = 1;
                calendarView.TimeIndicator.BorderColor = System.Drawing.Color.Red;

                // Captures the range the control starts with, before the first page update below
                // can change it.
                initialTimeLineViewStartDate = calendarView.TimeLineViewStartDate;
                initialTimeLineViewEndDate = calendarView.TimeLineViewEndDate;
                // With built-in page navigation hidden and range extension off, the visible range
                // moves only when this wrapper recomputes the page.
                calendarView.TimeLineShowPageNavigation = false;
                calendarView.TimeLineCanExtendRange = false;

                // Runs with the field defaults: the view's default value, selectedDate =
                // DateTime.Now, nbPeriod = 1 and FirstDayOfWeek = Sunday, the default of
                // DayOfWeek.
                UpdateControlTimeLinePage();
                calendarView.TimeLineStretchRowHeight = true;// pouvoir afficher planche de plusieurs jours sur plusieurs ressources
                calendarView.TimeLineHeight = 40;//Hauteur d'une planche. 28 avec la flèche et le titre

                // Adds four category colors per base calendar color; see InitCustomColors.
                InitCustomColors();
            }

            // Double-click is re-raised as ItemDoubleClick. A single click drives the red
            // highlight.
            calendarView.ItemDoubleClick += new MouseEventHandler(calendarView_ItemDoubleClick);
            calendarView.ItemClick += new EventHandler(calendarView_ItemClick);
        }
        #region new function
        /// <summary>
        /// Scrol to time
        /// </summary>
        /// <param name="hour"></param>
        /// <param name="minute"></param>
        public void ScrollToTime(int hour, int minute)
        {
            // Delegates directly to the inner control; no wrapper state changes.
            calendarView.ScrollToTime(hour, minute);
        }

        /// <summary>
        /// Récupère un paginer pour l'impression
        /// </summary>
        public DocumentPaginator GetDocumentPaginator(double margesTop, double margesBottom, double margesLeft, double margesRight)
        {
            // The paginator prints calendarView itself with a 1-unit gray border. The margins are
            // reordered into Thickness(left, top, right, bottom); for example, (10, 20, 30, 40)
            // becomes Left 30, Top 10, Right 40, Bottom 20.
            return new ControlDocumentPaginator(calendarView)
            {
                Border = new System.Windows.Media.Pen(System.Windows.
                    Media.Brushes.Gray, 1.0),
                Margin = new Thickness(margesLeft, margesTop, margesRight, margesBottom),
            };
        }

        /// <summary>
        /// Recomputes the visible timeline page from view, selectedDate, nbPeriod and
        /// FirstDayOfWeek. Property setters call this after every change.
        /// </summary>
        public void UpdateControlTimeLinePage()
        {
            // Re-entrancy guard: a call made while the helper is already running (for example from
            // a page event handler that sets SelectedDate) is skipped rather than nested.
            if (!isModificationOfTimelinePageSuspended)
            {
                isModificationOfTimelinePageSuspended = true;
                // The two delegates route the helper's page-changing and page-changed
                // notifications back through OnTimeLinePageChanging and OnTimelinePageChanged,
                // which re-raise them with this control as sender.
                Helpers.UpdateControlTimeLinePage(calendarView, view, selectedDate, nbPeriod,
                    new TimeLinePageChangingEventHandler(OnTimeLinePageChanging),
                    new TimelinePageChangedEventHandler(OnTimelinePageChanged),
                    FirstDayOfWeek);
                isModificationOfTimelinePageSuspended = false;
            }
        }
        #endregion

        #region Attribute
        /// <summary>
        /// True only while Helpers.UpdateControlTimeLinePage runs; read and written only by
        /// UpdateControlTimeLinePage.
        /// </summary>
        private bool isModificationOfTimelinePageSuspended = false;

        /// <summary>
        /// The appointment view currently painted red by calendarView_ItemClick, and the category
        /// color it had before, so the next click can restore it.
        /// </summary>
        private DevComponents.DotNetBar.Schedule.AppointmentView appointmentHighlited = null;
        private string categoriColorHighlited = null;
        /// <summary>
        /// Snapshot of the owner keys of the current CalendarModel, rebuilt in the CalendarModel
        /// setter. It stays null until a model is assigned, and intersectAvecOwners returns null in
        /// that case.
        /// </summary>
        private string[] ressourcesListAccordingToTheCalendarModel;
        /// <summary>
        /// The resource list the caller asked to see. It may name resources the model lacks; only
        /// the intersection is displayed.
        /// </summary>
        private string[] visibleRessourceList;

        private CalendarView view;
        /// <summary>
        /// Starts at the construction time and is the anchor date passed to the page helper.
        /// </summary>
        private DateTime selectedDate = DateTime.Now;
        /// <summary>
        /// Number of periods per page. It is unsigned, so negative counts cannot be stored.
        /// </summary>
        private uint nbPeriod = 1u;
        /// <summary>
        /// Set in the constructor from the control's starting range; not read anywhere in this
        /// class.
        /// </summary>
        private DateTime initialTimeLineViewStartDate = DateTime.MinValue;
        private DateTime initialTimeLineViewEndDate = DateTime.MaxValue;
        private TimeLineViewToolBar timeLineViewToolBar;
        private CalendarViewSelector calendarViewSelector;

        private ButtonItem appointmentContextMenu;
        private ButtonItem allDayPanelContextMenu;
        private ButtonItem timeRulerPanelContextMenu;
        private ButtonItem timeLineHeaderPanelContextMenu;
        private ButtonItem inContentContextMenu;
        private ButtonItem inHeaderContextMenu;
        private ButtonItem inMonthHeaderContextMenu;
        private ButtonItem inSideBarContextMenu;
        private ButtonItem inTabContextMenu;
        private ButtonItem condensedViewContextMenu;
        private ButtonItem periodHeaderContextMenu;
        private ButtonItem intervalHeaderContextMenu;

        /// <summary>
        /// Passed to the page helper; the Sunday default applies until a caller sets it.
        /// </summary>
        private DayOfWeek m_firstDayOfWeek;

        private IContainer components;
        private DevComponents.DotNetBar.Schedule.CalendarView calendarView;
        internal ImageList calendarViewImageList;
        #endregion

        #region Event Handler
        /// <summary>
        /// Raised after SelectedDate actually changes and after the page has been recomputed.
        /// </summary>
        public event EventHandler SelectedDateChange;
        /// <summary>
        /// The page events are re-raised from the handlers passed to the helper, with this control
        /// as sender and the helper's args unchanged.
        /// </summary>
        public event TimelinePageChangedEventHandler TimelinePageChanged;
        public event TimeLinePageChangingEventHandler TimeLinePageChanging;
        /// <summary>
        /// Carries the first selected appointment view when an item is double-clicked while at
        /// least one owner is displayed.
        /// </summary>
        public event ItemEventHandler ItemDoubleClick;
        #endregion

        #region Public Property

        /// <summary>
        /// List of visible ressources
        /// </summary>
        public string[] VisibleRessourceList
        {
            // Returns a copy, so editing the returned array does not change the displayed owners;
            // write a new array through the setter instead.
            get { return visibleRessourceList == null ? null : visibleRessourceList.ToArray(); }
            set
            {
                // Comparison ignores order: {"A","B"} and {"B","A"} count as equal, so reassigning
                // the same set does not rebuild the owner list.
                if (!AreEqual(visibleRessourceList, value))
                {
                    visibleRessourceList = value;
                    // Clearing first means a null value leaves no owners displayed at all.
                    calendarView.DisplayedOwners.Clear();

                    if (!(visibleRessourceList == null))
                        calendarView.DisplayedOwners.AddRange(intersectAvecOwners(visibleRessourceList) ?? new string[0]);
                }
            }
        }

        public CalendarModel CalendarModel
        {
            get { return calendarView.CalendarModel; }
            set
            {
                if (calendarView.CalendarModel != value)
                {
                    // BeginUpdate/EndUpdate bracket the model swap and the owner rebuild so they
                    // are applied as one batch.
                    calendarView.BeginUpdate();

                    int i;
                    // An empty model is attached before the owners are cleared and the new model
                    // set, so DisplayedOwners is emptied while no real model is attached.
                    calendarView.CalendarModel = new DevComponents.Schedule.Model.CalendarModel();
                    calendarView.DisplayedOwners.Clear();
                    calendarView.CalendarModel = value;

                    // A null model yields zero owners, so the key snapshot becomes an empty array
                    // and nothing can be displayed.
                    int ownerCount = calendarView.CalendarModel == null ? 0 : calendarView.CalendarModel.Owners.Count;
                    ressourcesListAccordingToTheCalendarModel = new string[ownerCount];
                    for (i = 0; i < ownerCount; ++i)
                        ressourcesListAccordingToTheCalendarModel[i] = calendarView.CalendarModel.Owners[i].Key;

                    // When no visible list has been requested yet, every owner of the new model
                    // becomes visible. Otherwise the earlier request is kept and re-intersected
                    // with the new owners.
                    if (visibleRessourceList == null)
                        visibleRessourceList = this.ressourcesListAccordingToTheCalendarModel.ToArray();

                    // Both arrays are non-null at this point, so the intersection cannot be null
                    // here.
                    calendarView.DisplayedOwners.AddRange(intersectAvecOwners(visibleRessourceList));

                    calendarView.EndUpdate();
                }
            }
        }

        public CalendarView View
        {
            get { return view; }
            set
            {
                if (view != value)
                {
                    // The inner control's period and interval are set from the view kind. For
                    // example, Week gives 4-hour columns, Month gives 1-day columns and Year gives
                    // 7-day columns.
                    view = value;

                    switch (view)
                    {
                        case CalendarView.Day:
                            calendarView.TimeLinePeriod = DevComponents.DotNetBar.Schedule.eTimeLinePeriod.Hours;
                            calendarView.TimeLineInterval = 1;
                            break;
                        case CalendarView.Week:
                            calendarView.TimeLinePeriod = DevComponents.DotNetBar.Schedule.eTimeLinePeriod.Hours;
                            calendarView.TimeLineInterval = 4;
                            break;
                        case CalendarView.Month:
                            calendarView.TimeLinePeriod = DevComponents.DotNetBar.Schedule.eTimeLinePeriod.Days;
                            calendarView.TimeLineInterval = 1;
                            break;
                        case CalendarView.Year:
                            calendarView.TimeLinePeriod = DevComponents.DotNetBar.Schedule.eTimeLinePeriod.Days;
                            calendarView.TimeLineInterval = 7;
                            break;
                        // Any other value leaves period and interval as they were, but the page is
                        // still recomputed below.
                        default:
                            break;
                    }

                    UpdateControlTimeLinePage();
                }
            }
        }

        /// <summary>
        /// Exposes the inner control. Changing its owners or model directly bypasses the resource
        /// bookkeeping kept by VisibleRessourceList and CalendarModel.
        /// </summary>
        public DevComponents.DotNetBar.Schedule.CalendarView ScheduleCalendarView
        {
            get { return calendarView; }
        }
        /// <summary>
        /// Date courante de la vue
        /// </summary>
        public DateTime SelectedDate
        {
            get { return this.selectedDate; }
            set
            {
                if (selectedDate != value)
                {
                    // Turned on whenever the date changes, and not turned off anywhere in this
                    // class.
                    calendarView.TimeLineShowCollateLines = true;
                    selectedDate = value;
                    // The page is recomputed before listeners are notified, so SelectedDateChange
                    // handlers already see the new TimelinePageStart and TimelinePageFinish.
                    UpdateControlTimeLinePage();
                    OnSelectedDateChange();
                }
            }
        }

        public uint NbPeriod
        {
            get { return nbPeriod; }
            set
            {
                if (nbPeriod != value)
                {
                    // Each distinct value triggers a page recompute; assigning the current value
                    // does nothing.
                    nbPeriod = value;
                    UpdateControlTimeLinePage();
                }
            }
        }

        public bool DisplayAllDay
        {
            // Inverts the control's work-day-hours flag: true shows the full day. Only the
            // attached toolbar can set it.
            get { return !calendarView.ShowOnlyWorkDayHours; }
            private set { calendarView.ShowOnlyWorkDayHours = !value; }
        }

        public TimeLineViewToolBar TimeLineViewToolBar
        {
            get { return timeLineViewToolBar; }
            set
            {
                if (timeLineViewToolBar != value)
                {
                    // Handlers are removed from the old toolbar first, so it can no longer drive
                    // this control after being replaced or set to null.
                    if (timeLineViewToolBar != null)
                    {
                        //Retrait des E.H
                        timeLineViewToolBar.SelectedDateChanged -= this.timeLineViewToolBar_SelectedDateChanged;
                        timeLineViewToolBar.NbPeriodChanged -= this.timeLineViewToolBar_NbPeriodChanged;
                        timeLineViewToolBar.DisplayAllChanged -= this.timeLineViewToolBar_DisplayAllChanged;
                    }

                    timeLineViewToolBar = value;

                    if (timeLineViewToolBar != null)
                    {
                        // The new toolbar's state is pulled in before subscribing. Setting
                        // SelectedDate here leads to OnSelectedDateChange, which finds the toolbar
                        // date equal and does not write it back.
                        SelectedDate = timeLineViewToolBar.SelectedDate;
                        NbPeriod = timeLineViewToolBar.NbPeriod;
                        DisplayAllDay = timeLineViewToolBar.DisplayAllDay;

                        timeLineViewToolBar.NbPeriodChanged += this.timeLineViewToolBar_NbPeriodChanged;
                        timeLineViewToolBar.DisplayAllChanged += this.timeLineViewToolBar_DisplayAllChanged;
                        timeLineViewToolBar.SelectedDateChanged += this.timeLineViewToolBar_SelectedDateChanged;
                    }
                }
            }
        }

        public CalendarViewSelector CalendarViewSelector
        {
            get { return calendarViewSelector; }
            set
            {
                if (calendarViewSelector != value)
                {
                    // Same swap pattern as the toolbar: detach from the old selector, adopt the
                    // new one's value, then subscribe.
                    if (calendarViewSelector != null)
                    {
                        calendarViewSelector.ValueChanged -= calendarViewSelector_ValueChanged;
                    }

                    calendarViewSelector = value;

                    if (calendarViewSelector != null)
                    {
                        View = calendarViewSelector.Value;
                        calendarViewSelector.ValueChanged += calendarViewSelector_ValueChanged;
                    }
                }
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Start and end of the page currently shown by the inner control, as left by the last page
        /// update.
        /// </summary>
        public DateTime TimelinePageStart
        {
            get { return calendarView.TimeLineViewStartDate; }
        }

        public DateTime TimelinePageFinish
        {
            get { return calendarView.TimeLineViewEndDate; }
        }

        #region ContextMenu
        /// <summary>
        /// Each menu property is a plain holder; a null value means no popup for that target or
        /// area.
        /// </summary>
        public ButtonItem AppointmentContextMenu
        {
            get { return appointmentContextMenu; }
            set { appointmentContextMenu = value; }
        }

        public ButtonItem AllDayPanelContextMenu
        {
            get { return allDayPanelContextMenu; }
            set { allDayPanelContextMenu = value; }
        }
        public ButtonItem TimeRulerPanelContextMenu
        {
            get { return timeRulerPanelContextMenu; }
            set { timeRulerPanelContextMenu = value; }
        }
        public ButtonItem TimeLineHeaderPanelContextMenu
        {
            get { return timeLineHeaderPanelContextMenu; }
            set { timeLineHeaderPanelContextMenu = value; }
        }
        public ButtonItem InContentContextMenu
        {
            get { return inContentContextMenu; }
            set { inContentContextMenu = value; }
        }
        public ButtonItem InHeaderContextMenu
        {
            get { return inHeaderContextMenu; }
            set { inHeaderContextMenu = value; }
        }
        public ButtonItem InMonthHeaderContextMenu
        {
            get { return inMonthHeaderContextMenu; }
            set { inMonthHeaderContextMenu = value; }
        }
        public ButtonItem InSideBarContextMenu
        {
            get { return inSideBarContextMenu; }
            set { inSideBarContextMenu = value; }
        }
        public ButtonItem InTabContextMenu
        {
            get { return inTabContextMenu; }
            set { inTabContextMenu = value; }
        }
        public ButtonItem CondensedViewContextMenu
        {
            get { return condensedViewContextMenu; }
            set { condensedViewContextMenu = value; }
        }
        public ButtonItem PeriodHeaderContextMenu
        {
            get { return periodHeaderContextMenu; }
            set { periodHeaderContextMenu = value; }
        }
        public ButtonItem IntervalHeaderContextMenu
        {
            get { return intervalHeaderContextMenu; }
            set { intervalHeaderContextMenu = value; }
        }
        #endregion

        /// <summary>
        /// Gets or sets the first day of week should be used.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DayOfWeek FirstDayOfWeek
        {
            // Only read when the page is recomputed; setting it alone does not refresh the view.
            get { return m_firstDayOfWeek; }
            set { m_firstDayOfWeek = value; }
        }
        #endregion

        #region method
        /// <summary>
        /// Toolbar and selector handlers copy the source value into the matching property, whose
        /// equality check stops repeated values from causing extra page updates.
        /// </summary>
        private void calendarViewSelector_ValueChanged(object sender, EventArgs e)
        {
            View = calendarViewSelector.Value;
        }

        private void timeLineViewToolBar_SelectedDateChanged(object sender, EventArgs e)
        {
            SelectedDate = timeLineViewToolBar.SelectedDate;
        }

        private void timeLineViewToolBar_NbPeriodChanged(object sender, EventArgs e)
        {
            NbPeriod = timeLineViewToolBar.NbPeriod;
        }

        private void timeLineViewToolBar_DisplayAllChanged(object sender, EventArgs e)
        {
            DisplayAllDay = timeLineViewToolBar.DisplayAllDay;
        }

        private void calendarView_ItemDoubleClick(object sender, MouseEventArgs e)
        {
            // Ignored when no owner is displayed; otherwise only the first selected appointment is
            // reported.
            if (calendarView.DisplayedOwners.Count > 0)
            {
                if (calendarView.SelectedAppointments != null && calendarView.SelectedAppointments.Count > 0)
                    OnItemDoubleClick(calendarView.SelectedAppointments[0]);
            }
        }

        private void calendarView_ItemClick(object sender, EventArgs e)
        {
            // First restores the previous highlight, so at most one appointment is red at a time.
            // Clicking an empty area only restores.
            if (appointmentHighlited != null)
            {
                if (categoriColorHighlited != null && appointmentHighlited.Appointment != null)
                    appointmentHighlited.Appointment.CategoryColor = categoriColorHighlited;

                appointmentHighlited = null;
            }

            if (calendarView.DisplayedOwners.Count > 0 && calendarView.SelectedAppointments != null)
            {
                if (calendarView.SelectedAppointments.Count > 0)
                {
                    // The highlight targets the Appointment stored in the selected model
                    // appointment's Tag, not the selected model appointment itself. When the Tag
                    // holds no Appointment, nothing new is highlighted.
                    Appointment appointment = calendarView.SelectedAppointments[0].Appointment.Tag as Appointment;
                    if (appointment != null)
                    {
                        appointmentHighlited = calendarView.GetAppointmentView(appointment);
                        if (appointmentHighlited != null)
                        {
                            // Saves the original color before painting it red. Example: clicking A
                            // then B restores A's saved color and paints B red.
                            categoriColorHighlited = appointment.CategoryColor;
                            appointment.CategoryColor = Appointment.CategoryRed;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the requested keys that exist in the current model, with no duplicates. It
        /// returns null when no model has been set or the input is null. Output order follows
        /// HashSet enumeration, not either input.
        /// </summary>
        private string[] intersectAvecOwners(string[] relativeCompliment)
        {
            HashSet<string> intersect = null;

            if (ressourcesListAccordingToTheCalendarModel != null)//Cas pathologique pour pas que ça plante, quand on masque una ressource oqui n'existe pas.
            {
                if (!(relativeCompliment == null))
                {
                    intersect = new HashSet<string>(relativeCompliment);
                    intersect.IntersectWith(ressourcesListAccordingToTheCalendarModel);
                }
            }

            string[] result = null;
            if (!(intersect == null))
                result = intersect.ToArray();

            return result;
        }

        protected virtual void OnItemDoubleClick(AppointmentView appointment)
        {
            if (ItemDoubleClick != null)
                ItemDoubleClick(this, new ItemEventArgs(appointment));
        }

        protected virtual void OnSelectedDateChange()
        {
            // Pushes the date back to the toolbar only when it differs. This breaks the loop:
            // toolbar change, then SelectedDate, then here, then toolbar again.
            if (timeLineViewToolBar != null)
            {
                if (timeLineViewToolBar.SelectedDate != SelectedDate)
                    timeLineViewToolBar.SelectedDate = SelectedDate;
            }
            if (SelectedDateChange != null)
                SelectedDateChange(this, new EventArgs());
        }

        /// <summary>
        /// Evenement qui se produit au changement de planche. (page pour le calendar View).
        /// </summary>
        protected virtual void OnTimeLinePageChanging(object sender, TimeLinePageChangingEventArgs e)
        {
            if (TimeLinePageChanging != null)
                TimeLinePageChanging(this, e);
        }

        /// <summary>
        /// Evenement qui se produit au changement de la date, jour, semaine, mois.
        /// </summary>
        protected virtual void OnTimelinePageChanged(object sender, TimelinePageChangedEventArgs e)
        {
            if (TimelinePageChanged != null)
                TimelinePageChanged(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            // The helper runs on every Dispose call, including finalizer-driven ones where
            // disposing is false.
            Helpers.DisposeCalendarView(calendarView);
            if (disposing)
            {
                // Going through the property setters unsubscribes from the toolbar and selector,
                // so they stop referencing this control.
                this.TimeLineViewToolBar = null;
                this.CalendarViewSelector = null;
            }
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wired to calendarView.MouseUp. Only right-clicks are handled, and the sender's type is
        /// tested in order with the first match winning.
        /// </summary>
        private void ScheduleDotNetBar_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // BaseView is dispatched without a menu check here because ShowBaseViewContextMenu
                // checks the menu for each view area.
                if (sender is BaseView)
                    ShowBaseViewContextMenu(sender, e);
                else if (sender is AppointmentView)
                {
                    if (AppointmentContextMenu != null)
                        ShowAppointmentContextMenu(sender);
                }
                else if (sender is AllDayPanel)
                {
                    if (AllDayPanelContextMenu != null)
                        ShowAllDayPanelContextMenu(sender);
                }
                else if (sender is TimeRulerPanel)
                {
                    if (TimeRulerPanelContextMenu != null)
                        ShowTimeRulerPanelContextMenu();
                }
                else if (sender is TimeLineHeaderPanel)
                {
                    if (TimeLineHeaderPanelContextMenu != null)
                        ShowTimeLineHeaderPanelContextMenu(sender, e);
                }
            }
        }

        private void ShowBaseViewContextMenu(object sender, MouseEventArgs e)
        {
            DevComponents.DotNetBar.Schedule.BaseView calendarItem = sender as BaseView;
            // The clicked point picks the view area, and each area has its own menu; areas without
            // a case open nothing.
            DevComponents.DotNetBar.Schedule.eViewArea viewArea =
                calendarItem.GetViewAreaFromPoint(e.Location);
            {
                switch (viewArea)
                {
                    #region case eViewArea.InContent:
                    case DevComponents.DotNetBar.Schedule.eViewArea.InContent:
                        if (InContentContextMenu != null)
                            ShowInContentContextMenu(calendarItem, e);
                        break;
                    #endregion
                    #region case eViewArea.InDayOfWeekHeader:
                    case DevComponents.DotNetBar.Schedule.eViewArea.InDayOfWeekHeader:
                        if (InHeaderContextMenu != null)
                            ShowInHeaderContextMenu(calendarItem);

                        break;
                    #endregion
                    #region case eViewArea.InMonthHeader:
                    case DevComponents.DotNetBar.Schedule.eViewArea.InMonthHeader:
                        if (InMonthHeaderContextMenu != null)
                            ShowInMonthHeaderContextMenu(calendarItem, e);

                        break;
                    #endregion
                    #region SideBar
                    case DevComponents.DotNetBar.Schedule.eViewArea.InSideBarPanel:
                        if (InSideBarContextMenu != null)
                            ShowInSideBarContextMenu(calendarItem);

                        break;
                    #endregion
                    #region Tab
                    case DevComponents.DotNetBar.Schedule.eViewArea.InTab:
                        if (InTabContextMenu != null)
                            ShowInTabContextMenu();

                        break;
                    #endregion
                    #region CondensedView
                    case DevComponents.DotNetBar.Schedule.eViewArea.InCondensedView:
                        if (CondensedViewContextMenu != null)
                            ShowCondensedViewContextMenu();

                        break;
                    #endregion
                    default:

                        break;
                }
            }
        }

        private void ShowInContentContextMenu(BaseView baseView, MouseEventArgs e)
        {
            if (InContentContextMenu != null)
            {

                DateTime start, end;

                // If the clicked slot lies inside the current date selection, the selection is
                // kept. Otherwise it moves to the clicked slot. Example: with 9:00–12:00 selected,
                // a right-click on 10:00–10:30 keeps 9:00–12:00, while a click at 14:00 replaces
                // it with that slot.
                if (this.calendarView.GetDateSelectionFromPoint(e.Location, out start, out end))
                {
                    if (!isDateIncludedBetweenDateSelectinStartAndEnd(start, end))
                    {
                        this.calendarView.DateSelectionStart = start;
                        this.calendarView.DateSelectionEnd = end;
                    }
                }

                // show the context menu item 
                showMenu(this.InContentContextMenu);
            }
        }

        private bool isDateIncludedBetweenDateSelectinStartAndEnd(DateTime start, DateTime end)
        {
            // The selection bounds are nullable; both must be set, and the selection must enclose
            // the whole start..end range.
            if ((this.calendarView.DateSelectionStart != null)
              && (this.calendarView.DateSelectionEnd != null)
              && (this.calendarView.DateSelectionStart.Value <= start)
              && (this.calendarView.DateSelectionEnd.Value >= end)
             )
                return true;
            else return false;
        }

        private void ShowInHeaderContextMenu(BaseView baseView)
        {
            if (this.InHeaderContextMenu != null)
            {
                // add the current view in context menu item tag 
                InHeaderContextMenu.Tag = baseView;

                // show the context menu item 
                this.showMenu(this.InHeaderContextMenu);
            }
        }

        private void ShowInMonthHeaderContextMenu(BaseView baseView, MouseEventArgs e)
        {
            if (this.InMonthHeaderContextMenu != null)
            {
                // add the current view in context menu item tag 
                InMonthHeaderContextMenu.Tag = baseView;

                // show the context menu item 
                this.showMenu(this.InMonthHeaderContextMenu);
            }
        }

        private void ShowInSideBarContextMenu(BaseView baseView)
        {
            if (this.InSideBarContextMenu != null)
            {
                // add the current view in context menu item tag 
                InSideBarContextMenu.Tag = baseView;

                // show the context menu item 
                this.showMenu(this.InSideBarContextMenu);
            }
        }

        private void ShowInTabContextMenu()
        {
            if (this.InTabContextMenu != null)
            {
                // add the current view in context menu item tag 
                InTabContextMenu.Tag = this.view;

                // show the context menu item 
                this.showMenu(this.InTabContextMenu);
            }
        }

        private void ShowCondensedViewContextMenu()
        {
            if (this.CondensedViewContextMenu != null)
            {
                // add the current view in context menu item tag 
                CondensedViewContextMenu.Tag = this.view;

                // show the context menu item 
                this.showMenu(this.CondensedViewContextMenu);
            }
        }

        private void ShowAppointmentContextMenu(object appointment)
        {
            if (this.AppointmentContextMenu != null)
            {
                // Marking the item selected makes menu actions that read the selection apply to
                // the right-clicked appointment.
                DevComponents.DotNetBar.Schedule.AppointmentView av = appointment as DevComponents.DotNetBar.Schedule.AppointmentView;
                // select the current item (necessary to get the intended action)

                av.IsSelected = true;
                // add the current item in context menu item tag
                appointmentContextMenu.Tag = av;
                // show the context menu item
                this.showMenu(this.AppointmentContextMenu);
            }
        }

        private void ShowAllDayPanelContextMenu(object allDayPanel)
        {
            if (this.AllDayPanelContextMenu != null)
            {
                // add the current panel in context menu item tag 
                AllDayPanelContextMenu.Tag = allDayPanel;

                // show the context menu item 
                this.showMenu(this.AllDayPanelContextMenu);
            }
        }

        private void ShowTimeRulerPanelContextMenu()
        {
            if (this.TimeRulerPanelContextMenu != null)
            {
                // show the context menu item 
                this.showMenu(this.TimeRulerPanelContextMenu);
            }
        }

        private void ShowTimeLineHeaderPanelContextMenu(object timeLineHeaderPanel, MouseEventArgs mouseEventArgs)
        {
            DevComponents.DotNetBar.Schedule.TimeLineHeaderPanel hp = timeLineHeaderPanel as DevComponents.DotNetBar.Schedule.TimeLineHeaderPanel;
            if (hp != null)
            {
                // Only the period and interval header areas open a menu; other header areas are
                // ignored.
                DevComponents.DotNetBar.Schedule.eViewArea ea = hp.GetViewAreaFromPoint(mouseEventArgs.Location);
                switch (ea)
                {
                    #region Period
                    case DevComponents.DotNetBar.Schedule.eViewArea.InPeriodHeader:
                        {
                            ShowPeriodHeaderContextMenu();
                        }
                        break;
                    #endregion
                    #region Interval
                    case DevComponents.DotNetBar.Schedule.eViewArea.InIntervalHeader:
                        {
                            ShowIntervalHeaderContextMenu();
                        }
                        break;
                    #endregion
                }
            }
        }

        private void ShowPeriodHeaderContextMenu()
        {
            if (this.PeriodHeaderContextMenu != null)
                this.showMenu(this.PeriodHeaderContextMenu);
        }

        private void ShowIntervalHeaderContextMenu()
        {
            if (this.IntervalHeaderContextMenu != null)
                this.showMenu(this.IntervalHeaderContextMenu);
        }

        private void showMenu(ButtonItem item)
        {
            // Control.MousePosition is in screen coordinates, so the popup opens at the cursor
            // regardless of which sub-panel was clicked.
            item.Popup(System.Windows.Forms.Control.MousePosition);
        }

        /// <summary>
        /// Creates custom colors by taking color past and rearranging them.
        /// Source = calendarHelper.Create49CustomColors(); de DotNetBar.Schedule;
        /// </summary>
        private void InitCustomColors()
        {
            // For each base color except Custom, four categories are added, named with the base
            // color name and a suffix from "Category 0" to "Category 3".
            foreach (eCalendarColor baseColor in Enum.GetValues(typeof(eCalendarColor)))
            {
                if (baseColor != eCalendarColor.Custom)
                {
                    string colorName = Enum.GetName(typeof(eCalendarColor), baseColor);

                    // Create a weekday color object matching the original one
                    CalendarWeekDayColor weekDayColor = new CalendarWeekDayColor(baseColor);

                    // Get appropriate colors
                    ColorDef weekDayColorDef = weekDayColor.GetColorDef(0);
                    // The colors come from two entries of the week-day palette: its first entry
                    // gives the border color, and entry 11 gives the header and today-fill colors.
                    ColorDef todayWeekDayColorDef = weekDayColor.GetColorDef(11);
                    // Element 0 of entry 11 becomes the fourth category's interior, and element 1
                    // becomes the interior of the first three.
                    Color weekDayHeaderColor = todayWeekDayColorDef.Colors[0];
                    Color todayFillColor = todayWeekDayColorDef.Colors[1];
                    Color timeGridColor = weekDayColorDef.Colors[0];

                    // Red category 
                    AppointmentCategoryColor redCategory =
                        new AppointmentCategoryColor(
                        colorName + " Category 0",
                        Color.White, // text
                        timeGridColor, // border
                        new ColorDef(todayFillColor) // interior
                        );

                    // Orange category
                    AppointmentCategoryColor orangeCategory =
                        new AppointmentCategoryColor(
                        colorName + " Category 1",
                        Color.White, // text
                        timeGridColor, // border
                        new ColorDef(todayFillColor) // interior
                        );

                    // Yellow category
                    AppointmentCategoryColor yellowCategory =
                        new AppointmentCategoryColor(
                        colorName + " Category 2",
                        Color.White, // text
                        timeGridColor, // border
                        new ColorDef(todayFillColor) // interior
                        );

                    // Blue Category
                    AppointmentCategoryColor blueCategory =
                        new AppointmentCategoryColor(
                        colorName + " Category 3",
                        Color.Black,
                        timeGridColor,
                        new ColorDef(weekDayHeaderColor));

                    // Add them to the schedule view
                    calendarView.CategoryColors.Add(redCategory);
                    // The first three categories are identical (white text on the today fill);
                    // only the fourth differs, with black text on the header color.
                    calendarView.CategoryColors.Add(orangeCategory);
                    calendarView.CategoryColors.Add(yellowCategory);
                    calendarView.CategoryColors.Add(blueCategory);
                }
            }
        }

        /// <summary>
        /// Order-insensitive comparison of two arrays. Lengths must match, and the union of both
        /// sets must have as many keys as oldValue. Example: {"A","B"} vs {"B","A"} gives a union
        /// of 2, so they are equal; {"A","B"} vs {"A","C"} gives a union of 3, so they are not.
        /// </summary>
        private static bool AreEqual(string[] value, string[] oldValue)
        {
            if ((value == null) && (oldValue == null))
                return true;

            if ((value == null) || (oldValue == null))
                return false;

            if ((value == null) && (oldValue != null))
                return false;

            if (value.Length != oldValue.Length)
                return false;


            HashSet<String> operand = new HashSet<string>(value);
            HashSet<String> compareOf = new HashSet<string>(oldValue);

            List<string> intersect = operand.Union<string>(compareOf).ToList();

            return intersect.Count == oldValue.Length;
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Creates calendarView in timeline mode with 30-minute slots, fills the image list from
        /// resources, and hooks the right-click handler. The constructor's runtime settings are
        /// applied on top of these values.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleDotNetBar));
            this.calendarView = new DevComponents.DotNetBar.Schedule.CalendarView();
            this.calendarViewImageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // calendarView
            // 
            this.calendarView.AutoScrollMinSize = new System.Drawing.Size(26880, 102);
            this.calendarView.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.calendarView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.calendarView.ContainerControlProcessDialogKey = true;
            this.calendarView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calendarView.ForeColor = System.Drawing.Color.Black;
            this.calendarView.Images = this.calendarViewImageList;
            this.calendarView.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.calendarView.Location = new System.Drawing.Point(0, 0);
            this.calendarView.MultiUserTabHeight = 19;
            this.calendarView.Name = "calendarView";
            this.calendarView.SelectedView = DevComponents.DotNetBar.Schedule.eCalendarView.TimeLine;
            this.calendarView.Size = new System.Drawing.Size(677, 257);
            this.calendarView.TabIndex = 4;
            this.calendarView.Text = "calendarView";
            this.calendarView.TimeIndicator.BorderColor = System.Drawing.Color.Empty;
            this.calendarView.TimeIndicator.Tag = null;
            this.calendarView.TimeSlotDuration = 30;
            this.calendarView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ScheduleDotNetBar_MouseUp);
            // 
            // calendarViewImageList
            // 
            this.calendarViewImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("calendarViewImageList.ImageStream")));
            this.calendarViewImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.calendarViewImageList.Images.SetKeyName(0, "image0");
            this.calendarViewImageList.Images.SetKeyName(1, "image1");
            // 
            // ScheduleDotNetBar
            // 
            this.Controls.Add(this.calendarView);
            this.Name = "ScheduleDotNetBar";
            this.Size = new System.Drawing.Size(677, 257);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
