/*
 * Shows production resources (contracts, workstations or articles) as rows of a timeline schedule
 * and reloads that schedule whenever the visible page, the filter or a display flag changes. Every
 * reload goes through UpdateDeltaSchedule, which starts a new background worker. The worker's
 * DoWork builds a fresh CalendarModel with one owner per resource, holidays, the resource data's
 * own tasks and, if enabled, operations, employee attendance and open feedback actions. The
 * completion handler runs on the UI thread: it adds a toggle button for each new owner key,
 * applies the visibility filter and installs the model. Double-clicks are routed by each
 * appointment's Tag, and the Ws methods edit workstation-activity appointments directly in the
 * last installed model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Schedule.Model;
using DlhSoft.Windows.Controls;
using ElnoRa;
using ElnoRa.Data.Alridex.Plan.ResourceData;
using ElnoRa.Data.Alridex.Plan.Schedule;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Base.Operation;
using NormeLin.Plm.EmployeeActivity;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Plan.CalendarEventColor;
using NormeLin.Plm.WorkResource;
using Jalvavel.Forms;
using Jalvavel.Forms.Plm.Properties;

namespace ElnoRa.Data.Alridex.Plan {
    /// <summary>
    /// The toolbar docks at the top, the schedule fills the rest, and lblNoData sits over it
    /// hidden; ShowPatienter always sets the schedule and the label to opposite visibility.
    /// </summary>
    public class FormFeebbackProdGantt : SpUserControl {

        /// <summary>
        /// Source of the owners and tasks drawn by DoWork. Setting it does not start a load by
        /// itself; the next OnLoad, page change, Refresh, Param change or display flag change does.
        /// </summary>
        public IResourcesData ResourcesData { get { return _resourcesData; } set { _resourcesData = value; } }
        private IResourcesData _resourcesData;
        /// <summary>
        /// The most recently started worker. DoWork reports progress through this field rather than
        /// through its sender, and UpdateDeltaSchedule replaces it on every call.
        /// </summary>
        private BackGroundWorkerForm _bgw;
        /// <summary>
        /// Model installed by the last completed load; the Ws methods add, remove and edit
        /// appointments in it directly. It stays null until a load has completed.
        /// </summary>
        private CalendarModel _calendarModel;
        /// <summary>
        /// Filter passed to every load as the third worker argument and given to AddTasks;
        /// AddOperation reads its contract and project filter ids through Param.
        /// </summary>
        private IResourceDataParam _param;

        private System.ComponentModel.IContainer components = null;
        internal TimeLineViewToolBar timeLineViewToolBar;
        internal ScheduleDotNetBar scheduleDotNetBar;
        internal System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        internal DevComponents.DotNetBar.LabelX lblNoData;
        private DevComponents.DotNetBar.ButtonItem buttonItemGroup_resource;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.ButtonItem buttonItemGroup_Toutsélectionner;
        private DevComponents.DotNetBar.ButtonItem buttonItemGroup_Tousdéselectionner;
        private DevComponents.DotNetBar.ButtonItem buttonItemGroup_Inverserlaselection;

        /// <summary>
        /// Permet de sélectionner le premier élément après le chargement.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Permet de sélectionner le premier élément après le chargement.")]
        [System.ComponentModel.Category("Contoso")]
        [System.ComponentModel.DefaultValue(false)]
        public bool FocusToFirstAfterLoading { get { return _focusToFirstAfterLoading; } set { _focusToFirstAfterLoading = value; } }

        /// <summary>
        /// Read only in the completion handler, after the new model is installed.
        /// </summary>
        private bool _focusToFirstAfterLoading = false;

        /// <summary>
        /// Permet d'utiliser des filtres pour le chargement
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ElnoRa.Data.Alridex.Plan.ResourceData.IResourceDataParam Param {
            // The getter returns the field directly, with no copy.
            get { return _param; }
            set {
                // The reload is keyed on reference equality, so changing fields on the same param
                // instance and assigning it again does not reload; call Refresh in that case.
                if (_param != value) {
                    _param = value;
                    // Unlike OnLoad and page changes, this path does not check CheckData first;
                    // when there are no resources DoWork shows the no-data label instead.
                    UpdateDeltaSchedule(scheduleDotNetBar.TimelinePageStart, scheduleDotNetBar.TimelinePageFinish, _param);
                }
            }
        }

        /// <summary>
        /// Permet de suspendre temporairement le chargement des données
        /// </summary>
        public bool SuspendLoading {
            get { return _suspendLoading; }
            set { 
                // While loading is suspended UpdateDeltaSchedule returns at once, so Param and
                // flag changes made meanwhile only update their fields.
                if (_suspendLoading != value) {
                    _suspendLoading = value;
                    // Only the transition back to false reloads, which catches up with every
                    // change made while suspended in a single load.
                    if (!_suspendLoading) {
                        UpdateDeltaSchedule(scheduleDotNetBar.TimelinePageStart, scheduleDotNetBar.TimelinePageFinish, _param);
                    }
                }
            }
        }
        /// <summary>
        /// Starts false, so the first OnLoad loads data immediately.
        /// </summary>
        private bool _suspendLoading = false;

        /// <summary>
        /// Permet d'afficher/masquer les opérations (temps bleu)
        /// </summary>
        public bool ShowOperations {
            get { return _showOperations; }
            set { 
                // DoWork reads this flag and adds operations only for Workstation, Article and
                // Contract resource data.
                if (_showOperations != value) {
                    _showOperations = value;
                    UpdateDeltaSchedule(scheduleDotNetBar.TimelinePageStart, scheduleDotNetBar.TimelinePageFinish, _param);
                }
            }
        }
        /// <summary>
        /// Permet d'afficher/masquer les présences
        /// </summary>
        public bool ShowAttendance {
            get { return _showAttendance; }
            set {                
                    // Attendance is drawn only when this flag and the global
                    // EmployeeAttendanceAnalysis setting are both true.
                    if (_showAttendance != value) {
                    _showAttendance = value;
                    UpdateDeltaSchedule(scheduleDotNetBar.TimelinePageStart, scheduleDotNetBar.TimelinePageFinish, _param);
                }
            }
        }
        /// <summary>
        /// Both flags start false, so operations and attendance stay hidden until a caller turns
        /// them on.
        /// </summary>
        private bool _showOperations = false;
        private bool _showAttendance = false;

        public CalendarViewSelector CalendarViewSelector
        {
            // The schedule's selector is the one reported, and the setter keeps the toolbar on the
            // same instance.
            get { return scheduleDotNetBar.CalendarViewSelector; }
            set
            {
                // Both controls are reassigned only when the value actually changes.
                if (scheduleDotNetBar.CalendarViewSelector != value)
                {
                    scheduleDotNetBar.CalendarViewSelector = value;
                    timeLineViewToolBar.CalendarViewSelector = value;
                }
            }
        }

        /// <summary>
        /// Stock la table des activités employees
        /// </summary>
        public EmployeeActivity_Table EmployeeActivityTable { get { return _employeeActivityTable; } }
        /// <summary>
        /// Replaced on the worker thread each time AddEmployeeHappenEvent runs; when attendance is
        /// not loaded it keeps the table from an earlier load, or null.
        /// </summary>
        private EmployeeActivity_Table _employeeActivityTable = null;
        /// <summary>
        /// Permet de récupérer la vue courante du calendrier
        /// </summary>
        public DevComponents.DotNetBar.Schedule.CalendarView ScheduleCalendarView { get { return this.scheduleDotNetBar.ScheduleCalendarView; } }

        /// <summary>
        /// Evénement déclenché lorsque le BackGroundWorker a fini de préparer les données
        /// </summary>
        public event RunWorkerCompletedEventHandler LoadCompleted;

        /// <summary>
        /// Evénement déclenché lorsque la table des activités employees a été rechargée
        /// </summary>
        public event EventHandler UpdatedEmployeeActivityTable;

        #region contextMenu

        /// <summary>
        /// Every property in this region only forwards to the property of the same name on
        /// scheduleDotNetBar; this control stores no menu itself.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Menu contextuel spécifique 'rendez-vous' (a priori, qq soit le mode d'affichage)")]
        [System.ComponentModel.Category("SP Context Menus")]
        [System.ComponentModel.DefaultValue(false)]
        public DevComponents.DotNetBar.ButtonItem AppointmentContextMenu { 
            get { return scheduleDotNetBar.AppointmentContextMenu; }
            set { scheduleDotNetBar.AppointmentContextMenu = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Menu contextuel spécifique 'jour entier' (cette zone n'existe pas dans la timeline)")]
        [System.ComponentModel.Category("SP Context Menus")]
        [System.ComponentModel.DefaultValue(false)]
        public DevComponents.DotNetBar.ButtonItem AllDayPanelContextMenu
        {
            get { return scheduleDotNetBar.AllDayPanelContextMenu; }
            set { scheduleDotNetBar.AllDayPanelContextMenu = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Menu contextuel spécifique 'entête jour/heures' (cette zone n'existe pas en mode timeline)")]
        [System.ComponentModel.Category("SP Context Menus")]
        [System.ComponentModel.DefaultValue(false)]
        public DevComponents.DotNetBar.ButtonItem TimeRulerPanelContextMenu
        {
            get { return scheduleDotNetBar.TimeRulerPanelContextMenu; }
            set { scheduleDotNetBar.TimeRulerPanelContextMenu= value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Menu contextuel spécifique 'entête jour/heures' uniquement dans la timeline")]
        [System.ComponentModel.Category("SP Context Menus")]
        [System.ComponentModel.DefaultValue(false)]
        public DevComponents.DotNetBar.ButtonItem TimeLineHeaderPanelContextMenu
        {
            get { return scheduleDotNetBar.TimeLineHeaderPanelContextMenu; }
            set { scheduleDotNetBar.TimeLineHeaderPanelContextMenu = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Menu contextuel spécifique 'grille', cela exclu les 'rendez-vous' et autres entêtes")]
        [System.ComponentModel.Category("SP Context Menus")]
        [System.ComponentModel.DefaultValue(false)]
        public DevComponents.DotNetBar.ButtonItem InContentContextMenu
        {
            get { return scheduleDotNetBar.InContentContextMenu; }
            set { scheduleDotNetBar.InContentContextMenu = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Menu contextuel spécifique 'entête' (zone n'existe pas dans la timeline)")]
        [System.ComponentModel.Category("SP Context Menus")]
        [System.ComponentModel.DefaultValue(false)]
        public DevComponents.DotNetBar.ButtonItem InHeaderContextMenu
        {
            get { return scheduleDotNetBar.InHeaderContextMenu; }
            set { scheduleDotNetBar.InHeaderContextMenu = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Menu contextuel spécifique 'entête mois' (zone n'existe pas dans la timeline probablement uniquement dans la vue mois ou année)")]
        [System.ComponentModel.Category("SP Context Menus")]
        [System.ComponentModel.DefaultValue(false)]
        public DevComponents.DotNetBar.ButtonItem InMonthHeaderContextMenu
        {
            get { return scheduleDotNetBar.InMonthHeaderContextMenu; }
            set { scheduleDotNetBar.InMonthHeaderContextMenu = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Menu contextuel spécifique 'barre latérale' (zone n'existe pas dans la timeline)")]
        [System.ComponentModel.Category("SP Context Menus")]
        [System.ComponentModel.DefaultValue(false)]
        public DevComponents.DotNetBar.ButtonItem InSideBarContextMenu
        {
            get { return scheduleDotNetBar.InSideBarContextMenu; }
            set { scheduleDotNetBar.InSideBarContextMenu = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Menu contextuel spécifique 'entête ligne' de la timeline")]
        [System.ComponentModel.Category("SP Context Menus")]
        [System.ComponentModel.DefaultValue(false)]
        private DevComponents.DotNetBar.ButtonItem InTabContextMenu
        {
            get { return scheduleDotNetBar.InTabContextMenu; }
            set { scheduleDotNetBar.InTabContextMenu = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Menu contextuel spécifique 'vue condensée' (zone n'existe pas dans la timeline)")]
        [System.ComponentModel.Category("SP Context Menus")]
        [System.ComponentModel.DefaultValue(false)]
        public DevComponents.DotNetBar.ButtonItem CondensedViewContextMenu
        {
            get { return scheduleDotNetBar.CondensedViewContextMenu; }
            set { scheduleDotNetBar.CondensedViewContextMenu = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Menu contextuel spécifique 'entête période' (zone n'existe pas dans la timeline)")]
        [System.ComponentModel.Category("SP Context Menus")]
        [System.ComponentModel.DefaultValue(false)]
        public DevComponents.DotNetBar.ButtonItem PeriodHeaderContextMenu
        {
            get { return scheduleDotNetBar.PeriodHeaderContextMenu; }
            set { scheduleDotNetBar.PeriodHeaderContextMenu = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Menu contextuel spécifique 'entête intervalle' (zone n'existe pas dans la timeline)")]
        [System.ComponentModel.Category("SP Context Menus")]
        [System.ComponentModel.DefaultValue(false)]
        public DevComponents.DotNetBar.ButtonItem IntervalHeaderContextMenu
        {
            get { return scheduleDotNetBar.IntervalHeaderContextMenu; }
            set { scheduleDotNetBar.IntervalHeaderContextMenu = value; }
        }

        #endregion

        #region event double-clic

        /// <summary>
        /// Permet de récupérer un événement en cas de double-click sur un élément de la timeline
        /// </summary>
        [Browsable(true)]
        [Category("Contoso")]
        [Description("Double clic sur un élément.")]
        public event ItemEventHandler ItemDoubleClick;

        /// <summary>
        /// Déclenche l'évènement
        /// </summary>
        /// <param name="id">id de l'élément</param>
        /// <param name="resourceType">type de ressource qui a été sélectionnée (article/contrat/employé/activité)</param>
        protected virtual void OnItemDoubleClick(int id, ResourceType resourceType, Appointment appointment = null) {
            // The appointment argument is optional; the contract branch of the double-click
            // handler passes null, the operation and workstation branches pass the model
            // appointment.
            if (ItemDoubleClick != null) {
                ItemDoubleClick(this, new ItemEventArgs(id, resourceType, appointment));
            }
        }

        /// <summary>
        /// Permet de récupérer un événement en cas de double-click sur un Appointment de la timeline
        /// </summary>
        [Browsable(true)]
        [Category("Contoso")]
        [Description("Double clic sur un Appointment.")]
        public event ElnoRa.Data.Alridex.Plan.Schedule.ItemEventHandler AppointmentDoubleClick;

        /// <summary>
        /// Déclenche l'évènement
        /// </summary>
        /// <param name="ap">l'appointmentView concerné</param>
        protected virtual void OnAppointmentDoubleClick(DevComponents.DotNetBar.Schedule.AppointmentView ap) {
            // The AppointmentView itself is wrapped, so subscribers get the view object rather
            // than an id and resource type.
            if (this.AppointmentDoubleClick != null) {
                this.AppointmentDoubleClick(this, new ElnoRa.Data.Alridex.Plan.Schedule.ItemEventArgs(ap));
            }
        }
        #endregion

        #region events
        /// <summary>
        /// Lors du chargement du composant
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e) {
            //chargement des éléments
            if (CheckData()) {
                // The first load uses the schedule's current page bounds and runs only when
                // CheckData accepts the resource data.
                UpdateDeltaSchedule(scheduleDotNetBar.TimelinePageStart, scheduleDotNetBar.TimelinePageFinish, _param);
            }
            // The base OnLoad, and so any Load subscribers, runs while the worker started just
            // above may still be running.
            base.OnLoad(e);
        }

        /// <summary>
        /// Lors de l'interception du Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            // Clearing the resource data and the page handlers runs whether or not disposing is
            // true.
            _resourcesData = null; 
            // Detaching the page handlers keeps a page change during teardown from swapping models
            // or starting a new load.
            scheduleDotNetBar.TimeLinePageChanging -= CalendarContinue;
            scheduleDotNetBar.TimelinePageChanged -= scheduleDotNetBar_TimelinePageChanged;
            // The selector is cleared on both the schedule and the toolbar so neither keeps a
            // reference to a shared selector.
            if (scheduleDotNetBar.CalendarViewSelector !=null)
            {
                scheduleDotNetBar.CalendarViewSelector = null;
                timeLineViewToolBar.CalendarViewSelector = null;
            }
            // Designer components are released only on an explicit dispose.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Permet de tester s'il y a bien des données à afficher
        /// </summary>
        /// <returns></returns>
        protected bool CheckData() {
            // No resource data means nothing to load.
            if (_resourcesData == null) {
                return false;
            } else if (_resourcesData.ResourceType != ResourceType.Contract && _resourcesData.ResourceType != ResourceType.Workstation && _resourcesData.ResourceType != ResourceType.Article) {
                return false;
            }
            return true;
        }

        #endregion
        #region construteur & design

        /// <summary>
        /// Constructeur du composant
        /// </summary>
        public FormFeebbackProdGantt() {
            // InitializeComponent must run first because the handlers below attach to controls it
            // creates.
            InitializeComponent();
            //asign events
            scheduleDotNetBar.TimelinePageChanged += new DlhSoft.Windows.Controls.TimelinePageChangedEventHandler(scheduleDotNetBar_TimelinePageChanged);
            // The schedule's own double-click event is turned into ItemDoubleClick or
            // AppointmentDoubleClick by scheduleDotNetBar_ItemDoubleClick.
            scheduleDotNetBar.ItemDoubleClick += new ElnoRa.Data.Alridex.Plan.Schedule.ItemEventHandler(scheduleDotNetBar_ItemDoubleClick);

            //select today
            timeLineViewToolBar.SelectedDate = DateTime.Today;
            // Subscribed only after SelectedDate is set, so any page-changing event raised by that
            // assignment does not reach CalendarContinue.
            scheduleDotNetBar.TimeLinePageChanging += CalendarContinue;
            // The three bulk buttons live inside itemContainer1 and change only the check state of
            // the per-resource toggles.
            buttonItemGroup_Toutsélectionner.Click += buttonItemGroup_Toutsélectionner_Click;
            buttonItemGroup_Tousdéselectionner.Click += buttonItemGroup_Tousdéselectionner_Click;
            buttonItemGroup_Inverserlaselection.Click += buttonItemGroup_Inverserlaselection_Click;

        }

        /// <summary>
        /// Initialisation des contrôles du composant
        /// </summary>
        private void InitializeComponent() {
            DevComponents.Schedule.Model.CalendarModel calendarModel1 = new DevComponents.Schedule.Model.CalendarModel();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFeebbackProdGantt));
            this.timeLineViewToolBar = new TimeLineViewToolBar();
            this.buttonItemGroup_resource = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemGroup_Toutsélectionner = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemGroup_Tousdéselectionner = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemGroup_Inverserlaselection = new DevComponents.DotNetBar.ButtonItem();
            this.scheduleDotNetBar = new ScheduleDotNetBar();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.lblNoData = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.timeLineViewToolBar)).BeginInit();
            this.SuspendLayout();
            // 
            // timeLineViewToolBar
            // 
            this.timeLineViewToolBar.AntiAlias = true;
            this.timeLineViewToolBar.CalendarViewSelector = null;
            this.timeLineViewToolBar.DisplayAllDay = false;
            this.timeLineViewToolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.timeLineViewToolBar.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.timeLineViewToolBar.IsMaximized = false;
            this.timeLineViewToolBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemGroup_resource});
            this.timeLineViewToolBar.ItemSpacing = 5;
            this.timeLineViewToolBar.Location = new System.Drawing.Point(0, 0);
            this.timeLineViewToolBar.Name = "timeLineViewToolBar";
            this.timeLineViewToolBar.NbPeriod = ((uint)(1u));
            this.timeLineViewToolBar.PaddingLeft = 2;
            this.timeLineViewToolBar.PaddingTop = 2;
            this.timeLineViewToolBar.RoundCorners = false;
            this.timeLineViewToolBar.SelectedDate = new System.DateTime(2013, 2, 12, 16, 9, 6, 0);
            this.timeLineViewToolBar.Size = new System.Drawing.Size(881, 29);
            this.timeLineViewToolBar.Stretch = true;
            this.timeLineViewToolBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.timeLineViewToolBar.TabIndex = 2;
            this.timeLineViewToolBar.TabStop = false;
            this.timeLineViewToolBar.Text = "timeLineViewToolBar";
            this.timeLineViewToolBar.View = CalendarView.Day;
            // 
            // buttonItemGroup_resource
            // 
            this.buttonItemGroup_resource.AutoExpandOnClick = true;
            this.buttonItemGroup_resource.Name = "buttonItemGroup_resource";
            this.buttonItemGroup_resource.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1});
            this.buttonItemGroup_resource.Text = "Ressources";
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemGroup_Toutsélectionner,
            this.buttonItemGroup_Tousdéselectionner,
            this.buttonItemGroup_Inverserlaselection});
            this.itemContainer1.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemGroup_Toutsélectionner
            // 
            this.buttonItemGroup_Toutsélectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemGroup_Toutsélectionner.Icon")));
            this.buttonItemGroup_Toutsélectionner.Name = "buttonItemGroup_Toutsélectionner";
            this.buttonItemGroup_Toutsélectionner.Text = "Tout sélectionner";
            this.buttonItemGroup_Toutsélectionner.Tooltip = "Tout sélectionner";
            // 
            // buttonItemGroup_Tousdéselectionner
            // 
            this.buttonItemGroup_Tousdéselectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemGroup_Tousdéselectionner.Icon")));
            this.buttonItemGroup_Tousdéselectionner.Name = "buttonItemGroup_Tousdéselectionner";
            this.buttonItemGroup_Tousdéselectionner.Text = "Tous désélectionner";
            this.buttonItemGroup_Tousdéselectionner.Tooltip = "Tous désélectionner";
            // 
            // buttonItemGroup_Inverserlaselection
            // 
            this.buttonItemGroup_Inverserlaselection.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemGroup_Inverserlaselection.Icon")));
            this.buttonItemGroup_Inverserlaselection.Name = "buttonItemGroup_Inverserlaselection";
            this.buttonItemGroup_Inverserlaselection.Text = "Inverser la sélection";
            this.buttonItemGroup_Inverserlaselection.Tooltip = "Inverser la sélection";
            // 
            // scheduleDotNetBar
            // 
            this.scheduleDotNetBar.AllDayPanelContextMenu = null;
            this.scheduleDotNetBar.AppointmentContextMenu = null;
            this.scheduleDotNetBar.CalendarModel = calendarModel1;
            this.scheduleDotNetBar.CalendarViewSelector = null;
            this.scheduleDotNetBar.CondensedViewContextMenu = null;
            this.scheduleDotNetBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scheduleDotNetBar.InContentContextMenu = null;
            this.scheduleDotNetBar.InHeaderContextMenu = null;
            this.scheduleDotNetBar.InMonthHeaderContextMenu = null;
            this.scheduleDotNetBar.InSideBarContextMenu = null;
            this.scheduleDotNetBar.InTabContextMenu = null;
            this.scheduleDotNetBar.IntervalHeaderContextMenu = null;
            this.scheduleDotNetBar.Location = new System.Drawing.Point(0, 29);
            this.scheduleDotNetBar.Name = "scheduleDotNetBar";
            this.scheduleDotNetBar.NbPeriod = ((uint)(1u));
            this.scheduleDotNetBar.PeriodHeaderContextMenu = null;
            this.scheduleDotNetBar.SelectedDate = new System.DateTime(2013, 2, 12, 16, 9, 6, 0);
            this.scheduleDotNetBar.Size = new System.Drawing.Size(881, 302);
            this.scheduleDotNetBar.TabIndex = 4;
            this.scheduleDotNetBar.TimeLineHeaderPanelContextMenu = null;
            this.scheduleDotNetBar.TimeLineViewToolBar = this.timeLineViewToolBar;
            this.scheduleDotNetBar.TimeRulerPanelContextMenu = null;
            this.scheduleDotNetBar.View = CalendarView.Day;
            this.scheduleDotNetBar.VisibleRessourceList = new string[0];
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // lblNoData
            // 
            this.lblNoData.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNoData.Image = global::Jalvavel.Forms.Plm.Properties.Resources.Error__warning_;
            this.lblNoData.ImageTextSpacing = 10;
            this.lblNoData.Location = new System.Drawing.Point(106, 79);
            this.lblNoData.Name = "lblNoData";
            this.lblNoData.Size = new System.Drawing.Size(345, 37);
            this.lblNoData.TabIndex = 6;
            this.lblNoData.Text = "Aucune donnée à afficher";
            this.lblNoData.Visible = false;
            // 
            // FormFeebbackProdGantt
            // 
            this.Controls.Add(this.lblNoData);
            this.Controls.Add(this.scheduleDotNetBar);
            this.Controls.Add(this.timeLineViewToolBar);
            this.MinimumSize = new System.Drawing.Size(730, 200);
            this.Name = "FormFeebbackProdGantt";
            this.Size = new System.Drawing.Size(881, 331);
            ((System.ComponentModel.ISupportInitialize)(this.timeLineViewToolBar)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Déclenche l'event ItemDoubleClick
        /// </summary>
        /// <param name="sender">object réponsable</param>
        /// <param name="e">les paramètres</param>
        private void scheduleDotNetBar_ItemDoubleClick(object sender, ElnoRa.Data.Alridex.Plan.Schedule.ItemEventArgs e) {
            // An appointment with a positive Id and a null or DBNull Tag is reported as a
            // contract; for example Id 42 with no Tag raises ItemDoubleClick(42, Contract) without
            // the appointment.
            if (e.Appointment != null && e.Appointment.Appointment != null && e.Appointment.Appointment.Id > 0 && e.Appointment.Appointment.Tag.IsNullOrDbNull()) {
                OnItemDoubleClick(e.Appointment.Appointment.Id, ResourceType.Contract, null);
                return;
            } else if (e.Appointment != null && e.Appointment.Appointment != null) {

                // AddOperation tags its appointments Operation and AddEmployeeActivity tags its
                // appointments Workstation; both are reported with their id, type and model
                // appointment.
                if (e.Appointment.Appointment.Tag is ResourceType) {
                    ResourceType resourceType = (ResourceType)e.Appointment.Appointment.Tag;
                    switch (resourceType) {
                        case ResourceType.Workstation:
                            OnItemDoubleClick(e.Appointment.Appointment.Id, ResourceType.Workstation, e.Appointment.Appointment);
                            break;
                        case ResourceType.Operation:
                            OnItemDoubleClick(e.Appointment.Appointment.Id, ResourceType.Operation, e.Appointment.Appointment);
                            break;
                        default:
                            break;
                    }
                    // Returning after the switch means a ResourceType Tag other than Workstation
                    // or Operation raises no event at all.
                    return;
                }

                // Anything else, such as an Id of zero or less with no Tag or a Tag of another
                // type, is passed on as the appointment view.
                OnAppointmentDoubleClick(e.Appointment);
            }
        }

        /// <summary>
        /// au changement de page, récupère les données relatives à cette période
        /// </summary>
        /// <param name="sender">object responsable</param>
        /// <param name="e">paramètre envoyé</param>
        private void scheduleDotNetBar_TimelinePageChanged(object sender, DlhSoft.Windows.Controls.TimelinePageChangedEventArgs e) {
            // The load uses the new page bounds from the event arguments rather than the
            // schedule's properties.
            if (CheckData()) {
                UpdateDeltaSchedule(e.NewTimelinePageStart, e.NewTimelinePageFinish, _param);
            }
        }

        #endregion

        #region DETALLING VERSION 1 // GET DATA FROM TABLE CORE AND USE THE SCHEDULE MODEL, WITH A BACKGROUNDWORKER

        /// <summary>
        /// Permet d'afficher le planning ou le message d'absence de données
        /// </summary>
        /// <param name="visible"></param>
        private void ShowPatienter(bool visible = false) {
            // DoWork calls the two wrappers below through BeginInvoke, so the visibility changes
            // always run on the UI thread.
            scheduleDotNetBar.Visible = visible;
            // The label is always the opposite of the schedule: true shows the schedule and hides
            // the message.
            lblNoData.Visible = !visible;
        }

        /// <summary>
        /// Affiche le message d'absence de données
        /// </summary>
        private void ShowNoData() {
            // Called when the resource data is null or has no resources.
            ShowPatienter(false);
        }

        /// <summary>
        /// Affiche le planning
        /// </summary>
        private void ShowSchedule() {
            // Called as soon as DoWork finds at least one resource, before the model is built.
            ShowPatienter(true);
        }

        /// <summary>
        /// Evènement lorsqu'il y a un changement de 'page', remplace le modèle du calendrier
        /// par un nouveau modèle qui conserve les propriétaires
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CalendarContinue(object sender, TimeLinePageChangingEventArgs e)
        {
            // The placeholder model keeps the rows visible until the worker's model replaces it in
            // the completion handler.
            CalendarModel model = new CalendarModel();
            // Without a current model nothing is swapped and the colour setup is skipped as well.
            if (scheduleDotNetBar.CalendarModel != null)
            {
                // Appel de méthode pour activer les couleurs par Id...
                CalendarEventColorUtil.InitCalendarColors(scheduleDotNetBar.ScheduleCalendarView );
                // The same Owner instances are moved into the new model, so their colour schemes
                // and Tags carry over, but no appointments do.
                foreach (Owner owner in scheduleDotNetBar.CalendarModel.Owners)
                {
                    model.Owners.Add(owner);
                }
                // This placeholder is set only on the schedule; _calendarModel still points to the
                // previous loaded model until the next load completes.
                scheduleDotNetBar.CalendarModel = model;

                
            }
        }

        /// <summary>
        /// Permet de mettre à jour le planning de la timeline en fonction de la période
        /// </summary>
        /// <param name="start">début de période</param>
        /// <param name="finish">fin de période</param>
        /// <param name="param">filtre supplémentaire</param>
        private void UpdateDeltaSchedule(DateTime start, DateTime finish, IResourceDataParam param)
        {
            //Si la TIMELINE bouge alors chargement du DATAEVENT en fonction du date de début et de fin de tash
            if (_suspendLoading)
            {
                // Returning here creates no worker and leaves the cursor unchanged.
                return;
            }
            // Pending UI messages are pumped before a worker starts. Each call creates a new
            // worker and _bgw points only to the latest one. Only the latest worker's completion
            // handler replaces the model.
            Application.DoEvents();
            // The previous worker is not cancelled; its DoWork still runs to the end, including
            // its visibility and employee-table side effects, but its result is discarded.
            if (_bgw != null) {
                _bgw.RunWorkerCompleted -= backgroundWorkerForm_RunWorkerCompleted;
            }
            // A fresh worker per load keeps each run's arguments and result apart.
            _bgw = new BackGroundWorkerForm(false, false, false);
            _bgw.RunWorkerCompleted += backgroundWorkerForm_RunWorkerCompleted;
            _bgw.DoWork += backgroundWorkerForm_DoWork;
            // The wait cursor is restored only by the completion handler of the latest worker.
            Cursor = Cursors.WaitCursor;
            // DoWork unpacks these by index 0, 1 and 2, so the order start, finish, param must
            // match.
            object[] args = { start, finish, param };
            // The model is built off the UI thread; only the completion handler touches the
            // schedule control.
            _bgw.RunWorkerAsync(args);

        }

        #region BackGroudWorker

        /// <summary>
        /// Méthode lors de la fin du background Worker qui récupère les données et repositionne le planning sur la timeline
        /// </summary>
        /// <param name="sender">originateur de l'appel de l'evt</param>
        /// <param name="e">les paramètres</param>
        private void backgroundWorkerForm_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On error or cancellation the previous model stays displayed and LoadCompleted is not
            // raised.
            if (e.Error != null || e.Cancelled) {
                this.Cursor = Cursors.Arrow;
                return;
            }
            // Kept in the field so the Ws methods can edit the same model the schedule shows.
            _calendarModel = e.Result as CalendarModel;
            // Toggle buttons are matched by text and never removed, so the user's check state
            // survives reloads. For example, owners A and B give two buttons; a later load with B
            // and C adds only C, and A stays in the menu.
            for (int i = 0; i < _calendarModel.Owners.Count; i++)
            {
                // The owner key is the resource name given to the Owner in DoWork.
                string resourceKey = _calendarModel.Owners[i].Key;
                //si il existe déjà le bouton, fait suivant
                bool getItems = false;
                // The container holding the three bulk buttons is not a ButtonItem, so the as-cast
                // skips it and only per-resource toggles are compared.
                foreach (Object o in buttonItemGroup_resource.SubItems)
                {
                    ButtonItem owner = o as ButtonItem;
                    if (owner != null && owner.Text == resourceKey)
                    {
                        getItems = true;
                        break;
                    }
                }
                // An existing toggle keeps its current Checked value.
                if (getItems == true) continue;

                // The key is used as the button text, which UpdateVisibleItem later collects; the
                // first argument, the name, is the key with a resource prefix.
                ButtonItem subItem = new ButtonItem(global::Jalvavel.Forms.Plm.Properties.Resources._Et + resourceKey, resourceKey);
                subItem.Checked = true;
                // New toggles start checked, so a newly seen resource is visible by default.
                subItem.Click += buttonItemGroup_Ressources_Filtre_Click;
                buttonItemGroup_resource.SubItems.Add(subItem);
            }
            // The filter is rebuilt from every toggle before the new model is shown.
            UpdateVisibleItem();

            // This replaces the placeholder set by CalendarContinue, if any.
            scheduleDotNetBar.CalendarModel = _calendarModel;
            // FocusToFirst reads scheduleDotNetBar.CalendarModel, so it must run after the
            // assignment above.
            if (_focusToFirstAfterLoading == true) {
                FocusToFirst();
            }

            // Background styling is applied to the view after the model is installed.
            if (_resourcesData != null && _resourcesData is IResourcesDataShowSchedules)
            {
                ((IResourcesDataShowSchedules)_resourcesData).ApplyBackgroundStyle(scheduleDotNetBar.ScheduleCalendarView);
            }

            // The cursor is restored before subscribers run.
            this.Cursor = Cursors.Arrow;
            // Subscribers get the worker as sender, not this control, together with the worker's
            // event arguments.
            if (LoadCompleted != null)
            {
                LoadCompleted(sender, e);
            }
        }
        /// <summary>
        /// Only resource toggles subscribe to this handler, which is why the cast to ButtonItem is
        /// direct.
        /// </summary>
        void buttonItemGroup_Ressources_Filtre_Click(object sender, EventArgs e) {
            ButtonItem sender2 = (ButtonItem)sender;
            // A click flips the toggle and the filter is rebuilt at once, with no reload.
            sender2.Checked = !sender2.Checked;
            UpdateVisibleItem();
        }

        /// <summary>
        /// Sélectionne toutes les ressources
        /// </summary>
        private void buttonItemGroup_Toutsélectionner_Click(object sender, EventArgs e) {
            // The as-cast skips the container, so only per-resource toggles change.
            foreach (object o in buttonItemGroup_resource.SubItems) {
                ButtonItem item = o as ButtonItem;
                if (item != null) {
                    item.Checked = true;
                }
            }
            UpdateVisibleItem();
        }

        /// <summary>
        /// Désélectionne toutes les ressources
        /// </summary>
        private void buttonItemGroup_Tousdéselectionner_Click(object sender, EventArgs e) {
            // Unchecking every toggle leaves an empty visible-resource list.
            foreach (object o in buttonItemGroup_resource.SubItems) {
                ButtonItem item = o as ButtonItem;
                if (item != null) {
                    item.Checked = false;
                }
            }
            UpdateVisibleItem();
        }

        /// <summary>
        /// Inverse la sélection des ressources
        /// </summary>
        private void buttonItemGroup_Inverserlaselection_Click(object sender, EventArgs e) {
            // Each toggle is flipped on its own; for example checked A and unchecked B become
            // unchecked A and checked B.
            foreach (object o in buttonItemGroup_resource.SubItems) {
                ButtonItem item = o as ButtonItem;
                if (item != null) {
                    item.Checked = !item.Checked;
                }
            }
            UpdateVisibleItem();
        }

        /// <summary>
        /// Méthode qui filtre les ressources à afficher
        /// </summary>
        private void UpdateVisibleItem() {
            // The button texts collected here are the owner keys, so the schedule filters its rows
            // by owner key.
            List<string> visibleRessources = new List<string>();
            foreach (object o in buttonItemGroup_resource.SubItems) {
                ButtonItem owner = o as ButtonItem;
                if (owner != null && owner.Checked == true) {
                    visibleRessources.Add(owner.Text);
                }
            }
            // Assigning a new array replaces the previous filter as a whole.
            scheduleDotNetBar.VisibleRessourceList = visibleRessources.ToArray();
        }

        /// <summary>
        /// Traitement du backgroundWorker : prépare le modèle du calendrier pour la période
        /// </summary>
        /// <param name="sender">originateur de l'appel à l'evt</param>
        /// <param name="e">paramètres envoyés</param>
        private void backgroundWorkerForm_DoWork(object sender, DoWorkEventArgs e) {

            // Progress goes through _bgw, which by now may already be a newer worker if another
            // load has started.
            if (_bgw != null) {
                _bgw.ReportProgress(-1);
            }

            //Dates de debut et de fin de la timeline
            DateTime begin = (DateTime)((object[])e.Argument)[0];
            // Argument positions match the array built in UpdateDeltaSchedule.
            DateTime end = (DateTime)((object[])e.Argument)[1];
            IResourceDataParam param = (IResourceDataParam)((object[])e.Argument)[2];
            // Every load starts from a brand-new model; nothing is carried over from the displayed
            // one.
            CalendarModel newCalendarModel = Helpers.GetContiniousCalendarModel();
            
            // Updates are batched until the matching EndUpdate below, after every source has added
            // its appointments.
            newCalendarModel.BeginUpdate();
            // Switching the view goes through BeginInvoke because this code runs on the worker
            // thread.
            if (_resourcesData != null && _resourcesData.ResourceDataList.Count > 0) {
                BeginInvoke(new Action(ShowSchedule));

                // One owner is created per resource, in list order.
                foreach (IResource res in _resourcesData.ResourceDataList) {

                    // The resource name becomes the owner key that the completion handler turns
                    // into a toggle button.
                    Owner owner = new Owner(res.Name);


                    // équilibrage
                    if (res.ResourceRow != null) {
                        // Plan time is reset to zero on every reload, before AddTasks runs.
                        res.ResourceRow.PlanTime = 0;
                    }

                    // Only resources that provide a calendar colour set a colour scheme on their
                    // owner.
                    if (res is IResourceColor) {
                        owner.ColorScheme = ((IResourceColor)res).CalendarColor;
                    }
                    // The resource is kept on the owner; CreateWsAppointment reads it back as the
                    // workstation of the selected row.
                    owner.Tag = res;
                    newCalendarModel.Owners.Add(owner);
                }
                // Work days and holidays are loaded only for resource data that shows schedules.
                if (_resourcesData is IResourcesDataShowSchedules) {
                    // Work days are cleared before holidays are loaded for the page range.
                    newCalendarModel.WorkDays.Clear();
                    //load HOLIDAYS
                    ScheduleModelFactory.LoadHolidays(newCalendarModel, -1, begin, end, -1);
                    // Holidays are loaded twice for the same range, once with -1 and once with the
                    // current company id.
                    ScheduleModelFactory.LoadHolidays(newCalendarModel, -1, begin, end, CurrentCompany.ID);
                }

                // The resource data adds its own tasks for the same range and filter passed to
                // this worker.
                _resourcesData.AddTasks(newCalendarModel, begin, end, param);
            } else {
                // With no resources the label is shown, but the extra sources below still run into
                // the hidden model when resource data is present.
                BeginInvoke(new Action(ShowNoData));
            }

            // The same three resource types accepted by CheckData get operations, attendance and
            // feedback actions.
            if (_resourcesData != null) {
                if (_resourcesData.ResourceType == ResourceType.Workstation || _resourcesData.ResourceType == ResourceType.Article || _resourcesData.ResourceType == ResourceType.Contract) {
                    // Operations follow the global bPhase setting, which adds the phase to each
                    // label.
                    if (_showOperations == true)
                    {
                        // Ajout des opération
                        AddOperation(newCalendarModel, begin, end, ValvoNia.Base.Param.bPhase);
                    }

                    // Attendance needs both the global analysis setting and ShowAttendance.
                    if (ValvoNia.Base.Param.EmployeeAttendanceAnalysis == true && ShowAttendance == true)
                    {
                        // Ajout des activités employés
                        AddEmployeeHappenEvent(newCalendarModel,  begin, end);
                    }

                    // Ajout des feedback fille lié à la fiche d'action de production en cours
                    AddFillFeedbackProdAction(newCalendarModel, begin, end);
                }
            }
            // Closing the batch before handing the model to the UI thread.
            newCalendarModel.EndUpdate();

            // Read back in the completion handler with an as-cast to CalendarModel.
            e.Result = newCalendarModel;
            // The final progress report also goes through the current worker field.
            if (_bgw != null) {
                _bgw.ReportProgress(100, global::Jalvavel.Forms.Plm.Properties.Resources.Chargé);
            }
        }





        /// <summary>
        /// Méthode qui récupère et ajout les données d'opération pour une certaine période pour calendarModel
        /// </summary>
        /// <param name="calendarModel">le calendarModel pour y mettre les rendez-vous</param>
        /// <param name="dateDebut">la date de début de la période</param>
        /// <param name="dateFin">la date de fin de la période</param>
        private void AddOperation(CalendarModel calendarModel, DateTime dateDebut, DateTime dateFin, bool bPhase = false)
        {
            // The employee filter is always -1 here; the contract filter defaults to -1 when there
            // is no Param.
            int empId = -1, conId = -1;
            // This reads the control's current Param, not the param captured for this worker.
            if (Param != null)
            {
                conId = Param.ContractFilterId;
            }
            // The reader spans the page range with the employee, project and contract filters.
            System.Data.Common.DbDataReader reader = NormeLin.Base.Operation.Operation_Factory.GetReaderForOperationsPlan(dateDebut, dateFin, empId, ((this.Param != null) ? this.Param.ProjectFilterId : (-1)), conId);
            try
            {
                // Each row becomes one appointment.
                while (reader.Read())
                {
                    // Missing values fall back to 0 for the id and false for the anomaly flag.
                    int opId = reader[Operation_Table.Description.Fields.OPE_ID].ToInt32(0);
                    bool anomaly = reader[Operation_Table.OPE_ANOMALIE].ToBoolean(false);

                    // Default colour for an operation that has an end and no anomaly.
                    CalendarEventColorName eventColor = CalendarEventColorName.Operation;
                    String cont = reader[NormeLin.Base.Contract.Contract_Table.Column_CON_NUMBER].ToString().Trim();
                    String resNumber = reader[Ope_Gamme_Res_Table.Column_RES_NUMBER].ToString().Trim();
                    String pno = reader[Panier_Table.COL_PNO].ToString().Trim();
                    #region adape to bPhase
                    // With phases on, a label such as "C123" with phase code "P10" and designation
                    // "Cut" becomes "C123 (P10 Cut)".
                    if (bPhase)
                    {
                        // Both phase parts are trimmed before being tested.
                        String phaseCode = reader[Gamme_Phase_Table.COL_GPH_CODE].ToString().Trim();
                        String phaseDesignation = reader[Gamme_Phase_Table.COL_GPH_DESIGNATION].ToString().Trim();
                        // A phase stays null when code and designation are both blank, so no
                        // parentheses are added; with only a designation "Cut" it becomes "(Cut)"
                        // with no leading space.
                        string phase = null;
                        if (!string.IsNullOrWhiteSpace(phaseCode))
                        {
                            phase = phaseCode;
                        }
                        if (!string.IsNullOrWhiteSpace(phaseDesignation))
                        {
                            if (!string.IsNullOrWhiteSpace(phase))
                            {
                                phase += " ";
                            }
                            phase += phaseDesignation;
                        }

                        // Parentheses are added only when at least one phase part is present.
                        if (phase != null)
                        {
                            cont = cont + " (" + phase + ")";
                        }
                    }
                    #endregion

                    // The PNO value is added after a dash only when the label so far is non-blank:
                    // "C123" and "B7" give "C123 - B7", an empty label gives "B7".
                    cont = cont + (string.IsNullOrWhiteSpace(cont) ? "" : " - ") + pno;

                    // Both dates are converted with the same flag; an absent end reads as
                    // DateTime.MinValue, which the next test relies on.
                    System.DateTime deb = reader[Operation_Table.Description.Fields.OPE_DAT_STA].ToDateTime(true);
                    System.DateTime fin = reader[Operation_Table.Description.Fields.OPE_DAT_END].ToDateTime(true);

                    // A missing end gets the done colour and a derived end time.
                    if (fin == DateTime.MinValue)
                    {
                        // The done colour overrides the anomaly test below, which is only reached
                        // when an end exists.
                        eventColor = CalendarEventColorName.OperationDone;
                        // With a recorded duration the end is start plus that many seconds: start
                        // 08:00 and 5400 seconds give 09:30.
                        int tempsPasse = reader[Operation_Table.Description.Fields.OPE_DUR].ToInt32(0);
                        if (tempsPasse > 0)
                        {
                            fin = deb.AddSeconds(tempsPasse);
                        }
                        else
                        {
                            // With no duration the bar runs to 23:59:59 on the start day.
                            fin = deb.Date.AddDays(1).AddSeconds(-1);
                        }
                        // The translated done word is appended after a dash.
                        cont += " - " + ValvoNia.Base.Traduction.TradWord("trad.opeTerminée");
                    }
                    else if (anomaly)
                    {
                        // Only operations with a real end time can show the anomaly colour and
                        // label.
                        eventColor = CalendarEventColorName.OperationAnomaly;
                        cont += " - " + ValvoNia.Base.Traduction.TradWord("trad.anomalieBloquante");
                    }
                    // The tooltip comes from a shared column name used by the resource data
                    // queries.
                    String tooltipText = reader[ResourcesData_Tables.Column_TooltipText].ToString().Trim();
                    // For workstation data the employee full name is used, otherwise the PNO
                    // column.
                    String resource = (_resourcesData != null && _resourcesData.ResourceType == ResourceType.Workstation ? reader[Employee2_Table.Column_EMP_FULL_NAME] : reader[Panier_Table.COL_PNO]).ToString().Trim();
                    // The operation id becomes the appointment id, which the double-click handler
                    // reports.
                    CalendarEventColorUtil.AddTaskFromRow(opId, calendarModel, resNumber, deb, fin, resource, eventColor, ResourceType.Workstation, tooltipText, cont, true);

                    // Tagging the last appointment relies on AddTaskFromRow appending the one it
                    // just created.
                    Appointment app = calendarModel.Appointments.Last();
                    // The Operation tag makes a double-click raise ItemDoubleClick with type
                    // Operation and the appointment.
                    app.Tag = ResourceType.Operation;
                }
            }
            finally
            {
                // The reader is closed and disposed in finally, so an exception in the loop still
                // releases it.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
        }

        #region happenEvent

        /// <summary>
        /// Méthode qui récupère et ajout les activités employés pour une certaine période pour calendarModel
        /// </summary>
        /// <param name="calendarModel">le calendarModel pour y mettre les rendez-vous</param>
        /// <param name="dateDebut">la date de début de la période</param>
        /// <param name="dateFin">la date de fin de la période</param>
        private void AddEmployeeHappenEvent(CalendarModel calendarModel, DateTime dateDebut, DateTime dateFin)
        {
            // The table is replaced on every attendance load and exposed through
            // EmployeeActivityTable.
            this._employeeActivityTable = EmployeeActivity_Factory.GetAllEmployeeActivity(dateDebut, dateFin);
            // Raised on the worker thread with null event arguments, so subscribers touching
            // controls must marshal to the UI thread themselves.
            if (this.UpdatedEmployeeActivityTable != null)
            {
                this.UpdatedEmployeeActivityTable(this, null);
            }
            // One appointment per activity row, built by AddEmployeeActivity.
            foreach (EmployeeActivity_Row row in this._employeeActivityTable)
            {
                this.AddEmployeeActivity(calendarModel, row);
            }
        }

        #endregion

        #region happenEvent

        /// <summary>
        /// Permet de récupérer le feedback fille lié avec une fiche d'action de type production
        /// </summary>
        /// <param name="calendarModel">le calendarModel pour y mettre les rendez-vous</param>
        /// <param name="dateDebut">la date de début de la période</param>
        /// <param name="dateFin">la date de fin de la période</param>
        private void AddFillFeedbackProdAction(CalendarModel calendarModel, DateTime dateDebut, DateTime dateFin) {
            // Rows are limited to the current company and the page range, with -1 for the last
            // filter.
            System.Data.Common.DbDataReader reader = NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Factory.GetReaderForCurrentActionPlan(CurrentCompany.ID, dateDebut, dateFin, -1);
            try
            {
                while (reader.Read())
                {
                    // The feedback colour is kept for rows that have an end.
                    CalendarEventColorName ceID = CalendarEventColorName.Plan_Feedback;

                    // The feedback id becomes the appointment id; no Tag is assigned afterwards
                    // here, unlike operations and activities.
                    int id = reader[FeedbackFbkCsl_Table.COL_FBK_ID].ToInt32(0);
                    string Methode = reader[Cnd_Method_Table.Column_CNM_CODE].ToString().Trim();
                    String Fdference = reader[Ftref_Table.Column_FDF_NUMBER].ToString().Trim();
                    String MethodeCodeDes = "";
                    System.DateTime deb = reader[FeedbackFbkCsl_Table.COL_FBSL_BEGIN].ToDateTime(true);
                    System.DateTime fin = reader[FeedbackFbkCsl_Table.COL_FBSL_END].ToDateTime(true);
                    // An action with no end of its own is still open: its colour and label depend
                    // on the method code.
                    if (fin == DateTime.MinValue)
                    {
                        // Only the Start method code counts as running; every other code gets the
                        // blocked label and the finished colour.
                        MethodeCodeDes = Methode == FormCndMethod.Start.CODE ? ValvoNia.Base.Traduction.TradWord("trad.MethodeCodeStart") : ValvoNia.Base.Traduction.TradWord("trad.MethodeCodeBloquee");
                        ceID = Methode == FormCndMethod.Start.CODE ? CalendarEventColorName.Plan_ActionInProd : CalendarEventColorName.Plan_ActionFini;
                        fin = reader[FeedbackFbkCsl_Table.COL_FBK_END].ToDateTime(true);
                        // An FBK_END earlier than now is raised to DateTime.Now, so an open action
                        // always reaches the current time.
                        if (fin < DateTime.Now)
                        {
                            fin = DateTime.Now;
                        }
                    }
                    else
                    {
                        // A closed action gets the finished label and keeps the default feedback
                        // colour.
                        MethodeCodeDes = ValvoNia.Base.Traduction.TradWord("trad.MethodeCodeFini");
                    }
                    // The tooltip comes from the shared tooltip column, trimmed.
                    string tt = reader[ResourcesData_Tables.Column_TooltipText].ToString().Trim();
                    // Workstation data labels the bar with the employee name, other data with the
                    // feedback reference.
                    string resource = (_resourcesData != null && _resourcesData.ResourceType == ResourceType.Workstation ? reader[Employee2_Table.Column_EMP_FULL_NAME] : reader[Ftref_Table.Column_FDF_NUMBER]).ToString().Trim();
                    // The reference number is passed where AddOperation passes the resource
                    // number.
                    CalendarEventColorUtil.AddTaskFromRow(id, calendarModel, Fdference, deb, fin, resource, ceID, ResourceType.Workstation, tt, MethodeCodeDes, false);
                }
            }
            finally
            {
                // The reader is released even if a row fails to convert.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
        }

        /// <summary>
        /// Méthode qui ajout un rendez-vous dans calendarDataEvent
        /// </summary>
        /// <param name="calendarModel">le calendarModel concerné par l'ajout du rendez-vous</param>
        /// <param name="row">le row EmployeeActivity</param>
        internal void AddEmployeeActivity(CalendarModel calendarModel, EmployeeActivity_Row row)
        {
            // A missing id falls back to 0.
            int appId = row.EMA_ID.ToInt32(0);
            CalendarEventColorName ceID = CalendarEventColorName.OpePlpOrdre;
            // The employee full name is the resource label passed to AddTaskFromRow.
            string resource = ((object)row.EMP_FULL_NAME).ToString().Trim();
            String cont = "";

            // Clock-in and clock-out come from the row; a missing clock-out reads as
            // DateTime.MinValue.
            System.DateTime deb = row[EmployeeActivity_Table.Description.Fields.EMA_DAT_IN].ToDateTime(true);
            System.DateTime fin = row[EmployeeActivity_Table.Description.Fields.EMA_DAT_OUT].ToDateTime(true);
            String tooltipText = string.Empty;
            // Without a clock-out the activity gets the terminated colour and runs to the end of
            // its start day.
            if (fin == DateTime.MinValue)
            {
                ceID = CalendarEventColorName.OpePlpTerminee;
                // A start at 07:30 gives an end of 23:59:59 the same day.
                fin = deb.Date.AddDays(1).AddSeconds(-1);
                cont = cont + "\r\n" + ValvoNia.Base.Traduction.TradWord("trad.ActivityTerminated");
            }
            else
            {
                // The duration is shown as a time of day: 2.5 hours gives the short-time form of
                // 02:30, and 27 hours shows as 03:00 because whole days are not displayed.
                tooltipText = ValvoNia.Base.Traduction.TradWord("trad.Temps") + ": " + default(System.DateTime).AddSeconds((fin - deb).TotalSeconds).ToShortTimeString() + System.Environment.NewLine;
            }

            // Every activity uses the same translated label; the employee and times tell them
            // apart.
            CalendarEventColorUtil.AddTaskFromRow(appId, calendarModel, ValvoNia.Base.Traduction.TradWord("trad.OperationPlanCodeStart"), deb, fin, resource, ceID, ResourceType.Workstation, tooltipText, cont, false);
            // The Workstation tag makes a double-click raise ItemDoubleClick with type Workstation
            // and the appointment.
            calendarModel.Appointments.Last().Tag = ResourceType.Workstation;

        }

        #endregion
        #endregion
        #endregion

        /// <summary>
        /// permet de mettre à jour les informations
        /// </summary>
        public override void Refresh() {
            // Besides repainting, every Refresh starts a full data reload for the current page and
            // Param.
            base.Refresh();
            // Subject to SuspendLoading like every other reload.
            UpdateDeltaSchedule(scheduleDotNetBar.TimelinePageStart, scheduleDotNetBar.TimelinePageFinish, _param);
        }
        #region Focus
        /// <summary>
        /// Sélectionne le premier élément de la timeline
        /// </summary>
        public void FocusToFirst() {
            // With no appointments nothing moves.
            if (scheduleDotNetBar.CalendarModel.Appointments.Count > 0) {
                DevComponents.Schedule.Model.Appointment first = null;
                // A linear scan keeps the appointment with the earliest start; ties keep the first
                // one met.
                foreach (DevComponents.Schedule.Model.Appointment appointment in scheduleDotNetBar.CalendarModel.Appointments) {
                    if (first == null) {
                        first = appointment;
                    }
                    if (appointment.StartTime < first.StartTime) {
                        first = appointment;
                    }
                }
                // Its date becomes the selected date and the view scrolls to its hour and minute.
                if (first != null) {
                    timeLineViewToolBar.SelectedDate = first.StartTime.Date;
                    scheduleDotNetBar.ScrollToTime(first.StartTime.Hour, first.StartTime.Minute);
                }
            }
        }

        /// <summary>
        /// Picks a view from the span, then widens the number of periods until the span fits.
        /// </summary>
        public void FocusToDate(DateTime dateStart, TimeSpan timeSpan) {
            DateTime startDate = default(DateTime), endDate = default(DateTime);
            DateTime finishDate = dateStart + timeSpan;
            CalendarView calendarView;

            // Spans under one day use Day, under seven days Week, and anything longer Month.
            if (timeSpan < TimeSpan.FromDays(1)) {
                calendarView = CalendarView.Day;
            } else if (timeSpan < TimeSpan.FromDays(7)) {
                calendarView = CalendarView.Week;
            } else if (timeSpan < TimeSpan.FromDays(30)) {
                calendarView = CalendarView.Month;
            } else {
                calendarView = CalendarView.Month;
            }
            // For example, a 10-day span uses Month; nbPeriod stays 1 if one month interval from
            // dateStart already ends at or after the finish, otherwise it grows by one per pass.
            uint nbPeriod = 1;
            Helpers.GetTimeLineInterval(calendarView, dateStart, nbPeriod, out startDate, out endDate, scheduleDotNetBar.FirstDayOfWeek);

            // Each pass recomputes the interval from the same dateStart with one more period.
            while (finishDate > endDate) {
                nbPeriod++;
                Helpers.GetTimeLineInterval(calendarView, dateStart, nbPeriod, out startDate, out endDate, scheduleDotNetBar.FirstDayOfWeek);
            }
            // With a selector the view is changed through it, which also updates the toolbar that
            // shares it.
            if (this.CalendarViewSelector!=null)
                this.CalendarViewSelector.Value = calendarView;
            else
             scheduleDotNetBar.View = calendarView;

            // Date and period count go to the toolbar when it exists, otherwise directly to the
            // schedule.
            if (timeLineViewToolBar != null)
            {
                timeLineViewToolBar.SelectedDate = dateStart.Date;
                timeLineViewToolBar.NbPeriod = nbPeriod;
            }else
            {
                scheduleDotNetBar.SelectedDate = dateStart.Date;
                scheduleDotNetBar.NbPeriod = nbPeriod;
            }
             
            
            // Scrolls to the start's time of day after the view and date are set.
            scheduleDotNetBar.ScrollToTime(dateStart.Hour, dateStart.Minute);
        }

        /// <summary>
        /// Positionne la timeline sur une heure donnée
        /// </summary>
        /// <param name="hour">l'heure</param>
        /// <param name="minute">la minute</param>
        public void ScrollToTime(int hour, int minute) {
            // Forwards to the schedule with no checks of its own.
            scheduleDotNetBar.ScrollToTime(hour, minute);
        }

        #endregion

        #region WsActivity

        /// <summary>
        /// Recharge les activités des postes de travail de la période courante
        /// </summary>
        internal void ReloadWsActivities() {
            // Only workstation data has workstation activities to reload.
            if (ResourcesData is WorkstationResourcesData) {
                WorkstationResourcesData wsData = (WorkstationResourcesData)ResourcesData;
                _calendarModel.BeginUpdate();
                // Materialising the list first lets the appointments be removed without changing
                // the collection while it is enumerated.
                List<Appointment> toRemove = _calendarModel.Appointments.Where(appt => appt.Tag != null && appt.Tag is NormeLin.Plm.Plan.WsActivityAppointment).ToList();
                if (toRemove != null && toRemove.Count > 0) {
                    foreach (Appointment appointment in toRemove) {
                        _calendarModel.Appointments.Remove(appointment);
                    }
                }
                // The activities are reloaded for the schedule's current page; a param of another
                // type arrives as null.
                wsData.LoadWsActivity(_calendarModel, scheduleDotNetBar.TimelinePageStart, scheduleDotNetBar.TimelinePageFinish, _param as WorkstationResourcesDataParam);
                _calendarModel.EndUpdate();
            }
        }

        /// <summary>
        /// Crée une activité de poste de travail
        /// </summary>
        /// <param name="startDate">date de début</param>
        /// <param name="endDate">date de fin (optionnelle)</param>
        /// <param name="wsRes">le poste concerné, à défaut le propriétaire sélectionné</param>
        internal void CreateWsAppointment(DateTime startDate, DateTime? endDate, WorkstationRessource wsRes = null) {
            // Does nothing for resource data that is not workstation data.
            if (ResourcesData is WorkstationResourcesData) {
                WorkstationResourcesData wsData = (WorkstationResourcesData)ResourcesData;
                // Without an explicit workstation, the owner of the selected schedule row is used;
                // DoWork stored the resource in each owner's Tag.
                if (wsRes == null) {
                    Owner owner = _calendarModel.Owners[ScheduleCalendarView.SelectedOwner];
                    if (owner != null && owner.Tag is WorkstationRessource) {
                        wsRes = (WorkstationRessource)owner.Tag;
                    }
                }
                // The workstation may still be null here when the selected owner's Tag is not a
                // WorkstationRessource.
                wsData.CreateWsActivity(wsRes, startDate, endDate, _calendarModel);
            }
        }

        /// <summary>
        /// Supprime une activité de poste de travail
        /// </summary>
        /// <param name="app">le rendez-vous à supprimer</param>
        internal void RemoveWsAppointment(Appointment app) {
            // The stored activity is deleted only when the appointment was actually in the model.
            if (app != null && _calendarModel.Appointments.Remove(app)) {
                // Only workstation-activity appointments of workstation data are deleted from the
                // data; any other appointment is just taken off the schedule.
                if (app.Tag != null && app.Tag is NormeLin.Plm.Plan.WsActivityAppointment && ResourcesData is WorkstationResourcesData) {
                    ((WorkstationResourcesData)ResourcesData).RemoveWsActivity(app.Id);
                }
            }
        }

        /// <summary>
        /// Modifie une activité de poste de travail
        /// </summary>
        /// <param name="app">le rendez-vous à modifier</param>
        /// <param name="start">nouvelle date de début</param>
        /// <param name="end">nouvelle date de fin (optionnelle)</param>
        internal void EditWsAppointment(Appointment app, DateTime start, DateTime? end) {
            // Only workstation-activity appointments of workstation data can be edited this way.
            if (app != null && app.Tag != null && app.Tag is NormeLin.Plm.Plan.WsActivityAppointment && ResourcesData is WorkstationResourcesData) {
                WorkstationResourcesData wsData = (WorkstationResourcesData)ResourcesData;
                NormeLin.Plm.WsActivity.WsActivity_Row wsRow = null;
                // The appointment is changed only when the data edit succeeds.
                if (wsData.EditWsActivity(app.Id, start, end, out wsRow)) {
                    app.StartTime = start;
                    // Without an end the appointment lasts one second and is marked tentative;
                    // with one it uses that end and the default marker.
                    app.EndTime = end.HasValue ? end.Value : start.AddSeconds(1);
                    if (!end.HasValue) {
                        app.TimeMarkedAs = Appointment.TimerMarkerTentative;
                    } else {
                        app.TimeMarkedAs = Appointment.TimerMarkerDefault;
                    }
                    // The Tag is rebuilt from the updated row, then colours are reapplied from it.
                    app.Tag = wsData.CreateWsActivityAppointment(wsRow);
                    CalendarEventColorUtil.UpdateAppointment(app);
                }
            }
        }

        #endregion
    }
}
