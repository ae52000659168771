/*
 * Runs a shipping planning form that pairs a calendar of plan items with grids of carriages,
 * shipments, packages and composition rows, and wires their load, selection and drag events to
 * handlers. The constructor binds a multithreading helper to the planning calendar and sets up a
 * length converter in the configured unit. After opening, AfterOpenAndNew restores the calendar
 * period and the highlighted filter button from user configuration. It then binds a thread start
 * to CalcProgressItems, reloads the planning view and starts loading the carriage grid.
 * BeforeClose writes the view and filter back and detaches list-change handlers from any table
 * that was loaded.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Schedule;
using Newtonsoft.Json.Linq;
using ElnoRa;
using ElnoRa.Data.Alridex.Plan;
using ElnoRa.Data.Alridex.Ship;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.CarriageShp;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageComponentView;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.Shipment_Category;
using NormeLin.Plm.Ship.ShipmentDet;
using NormeLin.Plm.Ship.Vehicle;
using NormeLin.Plm.Ship.VehicleClass;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using CalendarView = ElnoRa.Data.Alridex.Plan.CalendarView;
using Core = ValvoNia;

namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// Manager du FormShpPlanning
    /// </summary>
    public partial class FormShpPlanningManager : FormStandardManager<FormShpPlanning>
    {
        #region Private Fields

        /// <summary>
        /// Read through the IsAudit property; no assignment to it appears in this class, so it
        /// keeps its false default unless set from another part.
        /// </summary>
        private bool isAudit = false;
        private Carriage_Table carriageTable;
        /// <summary>
        /// Starts null like the other tables; BeforeClose null-checks the tables before detaching
        /// their ListChanged handlers, since a table may never have been loaded.
        /// </summary>
        private CarriageShp_Table carriageShpTable = null;
        private Shipment_Table shipmentTable;
        private ShipmentDet_Table shipmentDetTable;
        private Package_Table packageTable;
        private PackageAssemblyView_Table packageAssemblyViewTable;
        private PackagePartView_Table packagePartViewTable;
        private SOLVEVAN_View carriageView;
        private SOLVEVAN_View shipmentView;
        private SOLVEVAN_View packageView;
        private Vehicle_Table vehicleTable;
        private VehicleClass_Table vehicleClassTable;
        private Shipment_Category_Table shipmentCategoryTable;
        private Carriage_Row currentCarriage;
        private Shipment_Row currentShipment;
        private Package_Row currentPackage;
        private CalendarShpPlanItem currentPlanItem;
        private DateTime? selectedDate;
        /// <summary>
        /// Lookup from one int to another, created empty so code can add entries without a prior
        /// null check; the shipment dictionary below follows the same rule.
        /// </summary>
        private Dictionary<int, int> carriageRowIndexes = new();
        private Dictionary<int, int> shipmentRowIndexes = new();
        private ManualResetEvent carriageLoaded;
        private ManualResetEvent shipmentLoaded;
        private ManualResetEvent packageLoaded;
        private ManagedForm childForm;
        private MultiThreading multiThreading;
        /// <summary>
        /// DateTime.MinValue serves as the initial bound of the period on both ends until a real
        /// period is set.
        /// </summary>
        private DateTime periodStart = DateTime.MinValue;
        private DateTime periodEnd = DateTime.MinValue;
        /// <summary>
        /// Bound to CalcProgressItems in AfterOpenAndNew, only once the period view has been
        /// restored, so it is null before that point.
        /// </summary>
        private ParameterizedThreadStart loadThreadStart = null;
        private Thread loadThread = null;
        private Core.Base.Tools.UnitConverter unitConverter;
        private bool isInitializing;
        private bool isBusy;
        /// <summary>
        /// These values match the Win32 left-button-down (0x0002) and left-button-up (0x0004) flags
        /// taken by the mouse_event import at the end of the class.
        /// </summary>
        private const uint MouseEventLeftDown = 2u;
        private const uint MouseEventLeftUp = 4u;

        #endregion

        #region Propriétés

        /// <summary>
        /// Obtient l'Indicateur d'audit.
        /// </summary>
        /// <value>Indicateur d'audit.</value>
        private bool IsAudit => isAudit;

        #endregion

        #region Constructeur 

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="FormShpPlanningManager"/>.
        /// </summary>
        public FormShpPlanningManager()
        {
            // The helper is given the planning calendar control, so work it schedules is tied to
            // that control.
            multiThreading = new MultiThreading(Form.CalendarShpPlanning);
            unitConverter = new Core.Base.Tools.UnitConverter();
            // The converter must be set to length measurements and then to the unit from
            // Param.Unite before any value is converted.
            unitConverter.SP_Type = Core.Base.Enums.MeasurementType.Length;
            unitConverter.SP_Unite = Param.Unite;
            Form.CalendarShpPlanning.calendarView1.ShowToolTips = true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Attaches the form's grid, calendar, toolbar and button events to this manager after the
        /// base subscriptions are in place.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.calendarShpItemComp1.dgvCarriage.LoadDataAutoCompleted += bsCarriageList_LoadDataAutoCompleted;
            // All three grids share DataGridView1_MouseMove to start a drag and
            // DataGridView1_DragEnter for drag-over, so a change to either handler affects
            // carriages, shipments and packages alike.
            Form.calendarShpItemComp1.dgvCarriage.DataGridViewDragStart += DataGridView1_MouseMove;
            Form.calendarShpItemComp1.dgvCarriage.DragOver += DataGridView1_DragEnter;
            // Carriage selection listens to CurrentItemChanged on its binding source, while
            // shipments and packages listen to CurrentChanged further down.
            Form.calendarShpItemComp1.bsCarriageTable.CurrentItemChanged += dgvCarriage_CurrentlyDisplayedRowChanged;
            Form.calendarShpItemComp1.dgvCarriage.LoadingDataAuto += bsCarriageList_LoadingDataAuto;
            Form.calendarShpItemComp1.dgvCarriage.BeginLoadDataAuto += bsCarriageList_BeginLoadDataAuto;

            Form.calendarShpItemComp1.dgvShipment.DataGridViewDragStart += DataGridView1_MouseMove;
            Form.calendarShpItemComp1.dgvShipment.DragOver += DataGridView1_DragEnter;
            Form.calendarShpItemComp1.dgvShipment.LoadingDataAuto += bsShipmentList_LoadingDataAuto;
            Form.calendarShpItemComp1.dgvShipment.LoadDataAutoCompleted += bsShipmentList_LoadDataAutoCompleted;
            Form.calendarShpItemComp1.dgvShipment.BeginLoadDataAuto += bsShipmentList_BeginLoadDataAuto;

            Form.calendarShpItemComp1.dgvPackage.DataGridViewDragStart += DataGridView1_MouseMove;
            Form.calendarShpItemComp1.dgvPackage.DragOver += DataGridView1_DragEnter;
            Form.CalendarShpPlanning.calendarView1.ItemDoubleClick += CalendarView1_DayClick;
            Form.calendarShpItemComp1.dgvPackage.LoadDataAutoCompleted += LoadedViewComplete;
            // BeginLoadDataAuto and LoadingDataAuto of the composition grid both go to
            // LoadingShipmentDet, so that handler runs at both stages of a load.
            Form.calendarShpItemComp1.dgvComposition.BeginLoadDataAuto += LoadingShipmentDet;
            Form.calendarShpItemComp1.dgvComposition.LoadDataAutoCompleted += LoadedCarriageShipmentDet;
            Form.calendarShpItemComp1.dgvComposition.LoadingDataAuto += LoadingShipmentDet;
            Form.calendarShpItemComp1.dgvPackage.BeginLoadDataAuto += bsPackageList_BeginLoadDataAuto;
            Form.calendarShpItemComp1.dgvPackage.LoadingDataAuto += LoadingView;


            // Next, previous, refresh and a change of period type all go to the same
            // OnRefreshRequested handler.
            Form.periodToolBar1.NextButtonClick += OnRefreshRequested;
            Form.periodToolBar1.PreviousButtonClick += OnRefreshRequested;
            Form.btnRefresh.Click += OnRefreshRequested;
            Form.periodSelector.ValueChanged += OnRefreshRequested;

            // The calendar is the drop target for rows dragged from the grids above; drag-over on
            // the calendar goes to DataGridView1_GiveFeedback.
            Form.CalendarShpPlanning.calendarView1.DragDrop += DataGridView1_DragDrop;
            Form.CalendarShpPlanning.calendarView1.DragOver += DataGridView1_GiveFeedback;
            Form.CalendarShpPlanning.calendarView1.MouseDown += SolvevanPlan_MouseUp;
            Form.CalendarShpPlanning.biCarriage.Click += New_Click;
            Form.CalendarShpPlanning.biShipment.Click += biNewShipment_Click;
            Form.CalendarShpPlanning.biPackage.Click += biNewPackage_Click;
            Form.CalendarShpPlanning.biEdit.Click += OpenAndRefreshCarriage_Click;

            Form.calendarShpItemComp1.bsShipmentTable.CurrentChanged += dgvShipment_CurrentlyDisplayedRowChanged;
            Form.calendarShpItemComp1.bsPackageTable.CurrentChanged += OnCurrentPackageChangeSelected;
            Form.CalendarShpPlanning.calendarView1.AppointmentViewChanged += CalendarView_AppointmentViewChanged;

            Form.btnCategory.Click += btnCategory_Click;
            Form.btnStatut.Click += OnCheckedStatut;
            Form.btnVehicle.Click += OnCheckedVehicle;


            Form.CalendarShpPlanning.biSup.Click += RefreshEvent_Click;
            Form.CalendarShpPlanning.biComposition.Click += PDF_Click;

            Form.calendarShpItemComp1.biEditRow.Click += biSelected_Click;
            Form.calendarShpItemComp1.biCompositionRow.Click += biSelectedRefresh_Click;

            Form.calendarShpItemComp1.tabControl1.SelectedTabChanged += TabControl1_SelectedTabChanged;
        }


        /// <summary>
        /// Detaches the handlers that HandleEvents attached, after the base detach, so a later
        /// HandleEvents call does not attach them a second time.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.calendarShpItemComp1.dgvCarriage.LoadDataAutoCompleted -= bsCarriageList_LoadDataAutoCompleted;
            Form.calendarShpItemComp1.dgvCarriage.DataGridViewDragStart -= DataGridView1_MouseMove;
            Form.calendarShpItemComp1.dgvCarriage.DragOver -= DataGridView1_DragEnter;
            Form.calendarShpItemComp1.dgvCarriage.BeginLoadDataAuto -= bsCarriageList_BeginLoadDataAuto;
            Form.calendarShpItemComp1.dgvCarriage.LoadingDataAuto -= bsCarriageList_LoadingDataAuto;

            Form.calendarShpItemComp1.dgvShipment.DataGridViewDragStart -= DataGridView1_MouseMove;
            Form.calendarShpItemComp1.dgvShipment.DragOver -= DataGridView1_DragEnter;
            Form.calendarShpItemComp1.dgvShipment.LoadingDataAuto -= bsShipmentList_LoadingDataAuto;
            Form.calendarShpItemComp1.dgvShipment.LoadDataAutoCompleted -= bsShipmentList_LoadDataAutoCompleted;
            Form.calendarShpItemComp1.dgvShipment.BeginLoadDataAuto -= bsShipmentList_BeginLoadDataAuto;

            Form.calendarShpItemComp1.dgvPackage.DataGridViewDragStart -= DataGridView1_MouseMove;
            Form.calendarShpItemComp1.dgvPackage.DragOver -= DataGridView1_DragEnter;
            Form.calendarShpItemComp1.dgvPackage.LoadDataAutoCompleted -= LoadedViewComplete;
            Form.calendarShpItemComp1.dgvComposition.BeginLoadDataAuto -= LoadingShipmentDet;
            Form.calendarShpItemComp1.dgvComposition.LoadDataAutoCompleted -= LoadedCarriageShipmentDet;
            Form.calendarShpItemComp1.dgvComposition.LoadingDataAuto -= LoadingShipmentDet;
            Form.calendarShpItemComp1.dgvPackage.BeginLoadDataAuto -= bsPackageList_BeginLoadDataAuto;
            Form.calendarShpItemComp1.dgvPackage.LoadingDataAuto -= LoadingView;

            Form.periodToolBar1.NextButtonClick -= OnRefreshRequested;
            Form.periodToolBar1.PreviousButtonClick -= OnRefreshRequested;
            Form.btnRefresh.Click -= OnRefreshRequested;
            Form.periodSelector.ValueChanged -= OnRefreshRequested;

            Form.CalendarShpPlanning.calendarView1.DragDrop -= DataGridView1_DragDrop;
            Form.CalendarShpPlanning.calendarView1.DragOver -= DataGridView1_GiveFeedback;
            Form.CalendarShpPlanning.calendarView1.ItemDoubleClick -= CalendarView1_DayClick;
            Form.CalendarShpPlanning.calendarView1.MouseDown -= SolvevanPlan_MouseUp;
            Form.CalendarShpPlanning.biCarriage.Click -= New_Click;
            Form.CalendarShpPlanning.biShipment.Click -= biNewShipment_Click;
            Form.CalendarShpPlanning.biPackage.Click -= biNewPackage_Click;
            Form.CalendarShpPlanning.biEdit.Click -= OpenAndRefreshCarriage_Click;

            Form.calendarShpItemComp1.bsShipmentTable.CurrentChanged -= dgvShipment_CurrentlyDisplayedRowChanged;
            Form.calendarShpItemComp1.bsPackageTable.CurrentChanged -= OnCurrentPackageChangeSelected;
            Form.CalendarShpPlanning.calendarView1.AppointmentViewChanged -= CalendarView_AppointmentViewChanged;

            Form.btnCategory.Click -= btnCategory_Click;
            Form.btnStatut.Click -= OnCheckedStatut;
            Form.btnVehicle.Click -= OnCheckedVehicle;

            Form.CalendarShpPlanning.biSup.Click -= RefreshEvent_Click;
            Form.CalendarShpPlanning.biComposition.Click -= PDF_Click;

            Form.calendarShpItemComp1.biEditRow.Click -= biSelected_Click;
            Form.calendarShpItemComp1.biCompositionRow.Click -= biSelectedRefresh_Click;

            Form.calendarShpItemComp1.tabControl1.SelectedTabChanged -= TabControl1_SelectedTabChanged;
        }

        #endregion

        #region Public Methods

        public override void Load()
        {
            base.Load();
        }

        protected override void FormVisible()
        {
            base.FormVisible();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Restores the user's period view and filter after the form opens or a new record is
        /// created; the order of steps sets what is shown at first load.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // The toolbar must be linked to the selector before PeriodSelector.Value is set
            // through it below; Day and Agenda are hidden, leaving the other views to choose from.
            Form.periodToolBar1.PeriodSelector = Form.periodSelector;
            Form.periodToolBar1.ShowFindButton = false;

            Form.periodSelector.HideButton(CalendarView.Day);
            Form.periodSelector.HideButton(CalendarView.Agenda);

            // The flag stays raised while the start date and view are set, because setting
            // PeriodSelector.Value raises ValueChanged, which HandleEvents routes to
            // OnRefreshRequested.
            isInitializing = true;

            Form.periodToolBar1.StartDate = DateTime.Now.Date;

            // The stored text is compared with the enum names: for example "WorkWeek" selects
            // WorkWeek and "Week" selects Week, and any other text falls through to Month.
            if (SpConfiguration.GetAttribute("FPLM_SHP_CalendarView_PlanningView", true).ToString() == CalendarView.WorkWeek.ToString())
            {
                Form.periodToolBar1.PeriodSelector.Value = CalendarView.WorkWeek;
            }
            else if (SpConfiguration.GetAttribute("FPLM_SHP_CalendarView_PlanningView", true).ToString() == CalendarView.Week.ToString())
            {
                Form.periodToolBar1.PeriodSelector.Value = CalendarView.Week;
            }
            else
            {
                Form.periodToolBar1.PeriodSelector.Value = CalendarView.Month;
            }

            Form.periodToolBar1.SetFormatDateOnly();

            isInitializing = false;
            loadThreadStart = new(CalcProgressItems);

            // Runs after the period view has been restored and the flag cleared, so the reload
            // uses the restored period.
            ReloadPlanningView();

            Form.calendarShpItemComp1.tabControl1.SelectedTab = Form.calendarShpItemComp1.tiCarriage;

            // The carriage tab is selected before its grid starts loading, so the carriage list is
            // the first one shown.
            Form.calendarShpItemComp1.dgvCarriage.LoadDataAuto();

            // Holds the Name of the filter button that was bold when BeforeClose last ran; a
            // vehicle or category match calls that handler, and any other value, including no
            // saved value, falls back to the status filter.
            var tabFilter = SpConfiguration.GetAttribute("TabFilter", true);

            if (tabFilter == Form.btnVehicle.Name)
            {
                OnCheckedVehicle(this, EventArgs.Empty);
            }
            else if (tabFilter == Form.btnCategory.Name)
            {
                btnCategory_Click(this, EventArgs.Empty);
            }
            else
            {
                OnCheckedStatut(this, EventArgs.Empty);
            }
        }

        protected override void AfterSave()
        {
            // RefreshAfterSave runs before the base save completion.
            RefreshAfterSave();
            base.AfterSave();
        }

        protected override void Cancel()
        {
            // Pending changes are undone by CancelChanges before the base cancel runs.
            CancelChanges();
            base.Cancel();
        }

        /// <summary>
        /// Saves the period view and the bold filter button to user configuration, then unhooks the
        /// table list handlers before the base close.
        /// </summary>
        protected override void BeforeClose()
        {
            SpConfiguration.SetAttribute("FormShpPlanning_PeriodView", Form.periodToolBar1.View.ToString(), true);

            // The bold font marks which filter is active, and the first bold button in the order
            // category, status, vehicle is saved; if none is bold, TabFilter keeps its previous
            // value.
            if (Form.btnCategory.FontBold)
            {
                SpConfiguration.SetAttribute("TabFilter", Form.btnCategory.Name, true);
            }
            else if (Form.btnStatut.FontBold)
            {
                SpConfiguration.SetAttribute("TabFilter", Form.btnStatut.Name, true);
            }
            else if (Form.btnVehicle.FontBold)
            {
                SpConfiguration.SetAttribute("TabFilter", Form.btnVehicle.Name, true);
            }

            // Each table is checked for null because it may never have been loaded; detaching
            // stops ListChanged from calling this manager after close.
            if (carriageTable != null)
                carriageTable.ListChanged -= Carriages_ListChanged;

            if (shipmentTable != null)
                shipmentTable.ListChanged -= Shipments_ListChanged;

            if (packageTable != null)
                packageTable.ListChanged -= Packages_ListChanged;

            base.BeforeClose();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Win32 import taking button flags, x and y values, a button-data count and an extra-info
        /// pointer; the flag constants declared above are meant for its first argument.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "mouse_event")]
        public static extern void mouse_event(uint dwFlags, uint dx, uint dy, uint cButtons, IntPtr dwExtraInfo);

        #endregion


    }
}
