/*
 * Sets up and drives a workstation feedback screen: the constructor configures grids, context
 * menus, chart workers and the period toolbar and restores the chart toggle, and HandleEvents
 * connects every grid, button and background worker to its handler. Open stores the numeric key
 * before the base form opens it. Load and FormVisible finish the layout once the form is loaded
 * and shown. Around saving, BeforeSave may ask the user to confirm and AfterSave clears the
 * feedback table's history, while BeforeClose saves the chart toggle and then begins aborting any
 * loading still running.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;

using DevComponents.DotNetBar;

using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ElnoRa.Chart.Xy;
using ElnoRa;
using ElnoRa.Data;
using Jalvavel.Forms.Data;
using NormeLin.Plm.Ws;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Base.Operation;
using ValvoNia.Base.TradCombos;
using Jalvavel.Forms.Plm.Plan;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Analysis.Workstation
{
    public sealed partial class FormWorkstationsFeedbackManager : FormStandardManager<FormWorkstationsFeedback>
    {
        /// <summary>
        /// Holds the key passed to Open as an integer; it is assigned before base.Open runs, so
        /// anything that base call triggers already sees the new value.
        /// </summary>
        private int productionItem;
        private Function functionScreen;
        private Ws_Table wsTable;
        private FeedbackFbkCsl_Table fbkCslTable;
        private FeedbackFbkCsl_Table fbkCslWaitingTable;
        private Operation_Table operationTable;
        private DockPanel operationPanel;
        private DockPanel operationPanelNc;
        private DockPanel wsPanel;
        private DockPanel attendancePanel;
        private DockPanel times;
        private DockPanel taktTimes;
        private DockPanel bars;
        private ManualResetEvent stopEvent;
        private ManualResetEvent stopOperationEvent;
        private ManualResetEvent stopTaktTimesEvent;
        private ManualResetEvent stopTimesEvent;
        private ManualResetEvent stopWSGraphsEvent;
        private ManualResetEvent stopBarsEvent;
        private WaitHandle[] stopWaiting;
        private Function functionPopUp;
        private ManagedForm oForm;
        private XyChart oBarChart;
        private XyChart attendanceMachineChart;
        private XyChart timeMachineChart;
        private XyChart oBarChart4;
        private XyChart oBarChart5;
        private XyChart taktTimeWeekChart;
        private XyChart taktTimeMonthChart;
        private ToolingTypeProperty toolingTypeProperty;
        /// <summary>
        /// Created with the instance, so it is never null, even before anything is loaded.
        /// </summary>
        private Element data = new Element();
        /// <summary>
        /// Both timestamps start at DateTime.MinValue rather than at a real time.
        /// </summary>
        private DateTime lastLoad = DateTime.MinValue;
        private DateTime lastSearch = DateTime.MinValue;

        public FormWorkstationsFeedbackManager()
        {
            // Each grid gets a context menu bar plus a name; dgvBars, dgvParts and dgvOperations
            // share cmbBars but each uses a different name.
            Form.dgvWorkstationFilter.SP_ContextMenuBar = Form.cmbWorkstation;
            Form.dgvWorkstationFilter.SP_ContextMenuName = "GanttWorkstations-ID";
            Form.dgvBars.SP_ContextMenuBar = Form.cmbBars;
            Form.dgvBars.SP_ContextMenuName = "GanttWorkstations-AB";
            Form.dgvParts.SP_ContextMenuBar = Form.cmbBars;
            Form.dgvParts.SP_ContextMenuName = "MonitoringRatios-PART";
            Form.dgvOperations.SP_ContextMenuBar = Form.cmbBars;
            Form.dgvOperations.SP_ContextMenuName = "MonitoringRatios";
            // The first key field is made editable, while automatic creation is switched off for
            // the second at the end of this block.
            Form.ecCle0.Enabled = true;
            Form.ecCle0.ReadOnly = false;
            // This screen offers no New or Delete action.
            DisableBtnNew = true;
            DisableBtnDelete = true;
            Form.ecCle1.AutoCreation = false;
            // The chart-display choice is read back from the "PlmWorkstationsFeedback" attribute
            // that BeforeClose writes, so the toggle survives between sessions. The stored text must parse as a boolean, or bool.Parse throws here and the
            // form fails to open.
            Form.btnGraphics.Checked = bool.Parse(SpConfiguration.GetAttribute("PlmWorkstationsFeedback", "Display_Graphic", true));
            // The waiting button starts disabled.
            Form.btnWaiting.Enabled = false;
            // Charts 1, 2, 3, 5 and 6 lose their bar menu, chart 4 shows its series button and
            // hides its combo, and chart 7 gets its bar menu back below, after its combo is
            // filled.
            Form.bgwChart4.ShowSeriesButton = true;
            Form.bgwChart1.ShowBarMenu = false;
            Form.bgwChart2.ShowBarMenu = false;
            Form.bgwChart3.ShowBarMenu = false;
            Form.bgwChart4.ComboList.Visible = false;
            Form.bgwChart5.ShowBarMenu = false;
            Form.bgwChart6.ShowBarMenu = false;
            Form.bgwChart7.ShowBarMenu = false;
            // The week start comes from Param.AnalysisFirstDayOfWeek, so week periods follow that
            // setting.
            Form.periodToolBar1.FirstDayOfWeek = Param.AnalysisFirstDayOfWeek;
            Form.periodToolBar1.KeepFreeStartDate = true;
            Form.periodToolBar1.ShowCurrentButton = true;

            SetupPeriodSelector(false);
            // Looked up by this manager's own type.
            this.functionScreen = CurrentUser.GetFunctionByType(typeof(FormWorkstationsFeedbackManager));

            // The function for FormFeedbackProdManager has creation turned off. The same object is
            // then given to both dgvBars and dgvParts, so a change made to it through one grid
            // also applies to the other.
            this.functionPopUp = CurrentUser.GetFunctionByType(typeof(FormFeedbackProdManager));
            this.functionPopUp.bCreation = false;
            FindChartDockPanels();
            Form.spTabStrip1.SelectedTab = Form.btnLevelWorkstation;
            // First() throws if no tooling type exists, so the form cannot open with an empty
            // collection. The field below is read back through an "as" cast, so it is null if the
            // selected item is not a ToolingTypeProperty.
            ToolingTypeCollection toolCollection = ToolingTypeCollection.GetAll();
            Form.bgwChart7.ComboList.Items.AddRange(toolCollection.ToArray());
            Form.bgwChart7.ComboList.SelectedItem = toolCollection.First();
            this.toolingTypeProperty = Form.bgwChart7.ComboList.SelectedItem as ToolingTypeProperty;

            Form.bgwChart7.ShowBarMenu = true;

            Form.dgvBars.Function = Form.dgvParts.Function = this.functionPopUp;

        }

        /// <summary>
        /// The base runs first, then the toggle is stored as bool.ToString() text ("True" or
        /// "False"), and finally background loading is told to stop as the form closes.
        /// </summary>
        protected override void BeforeClose()
        {
            base.BeforeClose();

            SpConfiguration.SetAttribute("PlmWorkstationsFeedback", Form.btnGraphics.Checked.ToString(), true);
            BeginAbortLoading();
        }

        /// <summary>
        /// The toolbar is linked to the period selector here, once the form is visible, rather than
        /// in the constructor.
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();

            InitExpandButton();
            SetErgoGantt();
            Form.periodToolBar1.PeriodSelector = Form.periodSelector;
            ShowLogNoPresenceReportPanel(false);

        }
        /// <summary>
        /// Convert.ToInt32 gives 0 for a null key and throws FormatException for text that is not a
        /// number, for example "12a"; in that case base.Open is never reached.
        /// </summary>
        protected override void Open(string Key)
        {
            this.productionItem = Convert.ToInt32(Key);
            base.Open(Key);
        }

        /// <summary>
        /// After the base load, it shows the parts, bars, workstation filter and operation info
        /// panels, hides the refresh button, and shows the times button only when
        /// IsProductionLicensed returns true.
        /// </summary>
        public override void Load()
        {
            base.Load();

            Form.panelParts.Visible = Form.panelBars.Visible = Form.panelWorkstationFilter.Visible = Form.panelInfoOp.Visible = true;
            Form.btnRefresh.Visible = false;
            Form.btnTimes.Visible = IsProductionLicensed();
        }

        /// <summary>
        /// The base check runs first. When Param.StockLinkId is zero or negative the save goes on
        /// with no prompt. Otherwise the user sees an OK/Cancel warning about the notification that
        /// a non-conformance creates, and any answer other than OK cancels the save. This code only
        /// ever sets Cancel to true, so a cancel from the base is never undone.
        /// </summary>
        protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            base.BeforeSave(e);
            if (Param.StockLinkId <= 0)
                return;
            if (MessageBox.Show(Traduction.TradWord("Lors de la création d'une non conformité, une notification est générée pour avertir de l'arrêt du poste de travail.") + Environment.NewLine + Environment.NewLine + Traduction.TradWord("Voulez-vous continuer ?") + Environment.NewLine, Traduction.TradWord("Création de non conformité"), ValvoNia.Base.Enums.SP_Message_Image.Information, MessageBoxButtons.OKCancel) != DialogResult.OK)
                e.Cancel = true;
        }

        /// <summary>
        /// fbkCslTable is null until a load fills it, hence the check before clearing its history.
        /// </summary>
        protected override void AfterSave()
        {
            base.AfterSave();

            if (fbkCslTable != null)
                fbkCslTable.ClearHisto();
        }

        /// <summary>
        /// The base subscriptions are made first. Handler names do not always match their sources,
        /// so go by the wiring here: dgvWorkstationFilter uses the dgvBars_* handlers, dgvBars uses
        /// the dgvParts_* handlers, and dgvParts uses the dgvPartsFeedback_* ones.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.bgwChart4.DoWork += new DoWorkEventHandler(_doWork_Feedback_CSL_INI_Graph);
            Form.bgwChart4.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_doWork_Feedback_CSL_INI_Graph_Completed);
            // bgwChart5 gets its DoWork here, and its completion handler further down.
            Form.bgwChart5.DoWork += new DoWorkEventHandler(_doWork_Feedback_CSL_SELECT);

            Form.spTabStrip1.SelectedTabChanged += new SelectedTabChangedEventHandler(spTabStrip1_SelectedTabChanged);
            Form.spTabStrip1.SelectedTabChanging += new SelectedTabChangingEventHandler(spTabStrip1_SelectedTabChanging);

            Form.bsWorkstation.CurrentItemChanged += new EventHandler(BsWorkstation_CurrentItemChanged);
            Form.btnOee.Click += new EventHandler(btnAttribute_Click);

            Form.periodToolBar1.StartDateChanged += new EventHandler(PeriodToolBar_StartDateChanged);
            Form.periodToolBar1.EndDateChanged += new EventHandler(PeriodToolBar_EndDateChanged);
            Form.periodSelector.ValueChanged += new EventHandler(PeriodSelector_ValueChanged);

            Form.dgvWorkstationFilter.LoadingDataAuto += new LoadingDataAutoEventHandler(dgvBars_LoadingData);
            Form.dgvWorkstationFilter.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(dgvBars_LoadCompletedBar);
            Form.dgvWorkstationFilter.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(dgvBars_BeginLoadData);

            Form.dgvBars.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(dgvParts_BeginLoadData);
            Form.dgvBars.LoadingDataAuto += new LoadingDataAutoEventHandler(dgvParts_LoadingData);
            Form.dgvBars.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(dgvParts_LoadCompleted);
            // A double click on a dgvBars cell goes to the handler named for mouse down, and
            // pressing Enter in that grid runs the graphics button's click handler.
            Form.dgvBars.CellDoubleClick += new DataGridViewCellEventHandler(dgvBarsParts_CellMouseDown);
            Form.dgvBars.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(btnGraphics_Click);

            Form.dgvParts.LoadingDataAuto += new LoadingDataAutoEventHandler(dgvPartsFeedback_LoadingData);
            Form.dgvParts.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(dgvPartsFeedback_LoadCompleted);
            Form.dgvParts.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(dgvPartsFeedback_BeginLoadData);

            Form.dgvOperations.LoadingDataAuto += new LoadingDataAutoEventHandler(dgvOperations_LoadingData);
            Form.dgvOperations.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(dgvOperations_BeginLoadData);
            Form.dgvOperations.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(dgvOperations_LoadDataCompleted);

            // bgwKpi uses the bgwLoadGraphs_* handlers, while the worker named bgwLoadGraphs uses
            // the bgwLoadCharts_* ones.
            Form.bgwKpi.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwLoadGraphs_RunWorkerCompleted);
            Form.cmBtnWorkstation.PopupOpen += new DotNetBarPopupEventHandler(m_btnAttendanceActivate_PopupOpen);
            Form.btnAttendanceActivate.Click += new EventHandler(m_btnAttendanceActivate_Click);

            Form.btnWaiting.Click += new EventHandler(BtnWaiting_Click);

            Form.btnRefresh.Click += new EventHandler(BtnRefresh_Click);

            Form.btnGraphics.CheckedChanged += new EventHandler(BtnGraphics_CheckedChanged);
            Form.btnNonConformanceDelete.Click += new EventHandler(BtnNonConformanceDelete_Click);
            Form.cmBtnOperations.PopupOpen += new DotNetBarPopupEventHandler(OnBtnHistoOperation_PopupOpen);
            Form.btnHistoOperation.Click += new EventHandler(OnBtnHistoOperation_Click);

            Form.bgwChart7.DoWork += new DoWorkEventHandler(QuantityWorker_DoWork);
            Form.bgwChart7.RunWorkerCompleted += new RunWorkerCompletedEventHandler(QuantityWorker_RunWorkerCompleted);

            Form.bgwKpi.DoWork += new DoWorkEventHandler(bgwLoadGraphs_DoWork);
            Form.cmBtnParts.PopupOpen += new DotNetBarPopupEventHandler(CmbBtnParts_PopupOpen);
            Form.btnHistoPart.Click += new EventHandler(btnHistoPart_Click);
            Form.btnNonConformanceCreate.Click += new EventHandler(OnBtnNonConformanceCreate_Click);

            // Subscribing bgwChart1's completion handler before its DoWork handler is harmless,
            // because the two are separate events.
            Form.bgwChart1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwLoadFeedbacks_RunWorkerCompleted);
            Form.bgwChart3.DoWork += new DoWorkEventHandler(_doWork_Feedback_CSL_INI);
            Form.bgwChart3.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_doWork_Feedback_CSL_INI_Completed);

            Form.cmBtnBars.PopupOpen += new DotNetBarPopupEventHandler(menuBars_PopupOpen);
            Form.btnHistoBar.Click += new EventHandler(btnHistoBar_Click);
            Form.btnAttendanceDeactivate.Click += new EventHandler(btnAttendanceDeactivate_Click);

            
            Form.btnTimes.Click += new EventHandler(BtnTimes_Click);

            // btnLevelBars reacts to mouse down rather than click, through the same attribute
            // handler family that btnOee's click uses.
            Form.btnLevelBars.MouseDown += new MouseEventHandler(btnAttribute_MouseDown);
            Form.periodToolBar1.FindButtonClick += new EventHandler(PeriodToolBar_FindButtonClick);

            Form.bgwLoadGraphs.DoWork += new DoWorkEventHandler(bgwLoadCharts_DoWork);
            Form.bgwLoadGraphs.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwLoadCharts_RunWorkerCompleted);
            Form.bgwChart1.DoWork += new DoWorkEventHandler(bgwLoadFeedbacks_DoWork);
            Form.bgwChart5.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_doWork_Feedback_CSL_SELECT_Completed);
            Form.bgwChart6.DoWork += new DoWorkEventHandler(_doWork_Feedback_CSL_SELECT_Graph);
            Form.bgwChart6.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_doWork_Feedback_CSL_SELECT_Graph_Completed);
            // The constructor sets the first tooling type directly, and this handler follows later
            // changes to chart 7's combo.
            Form.bgwChart7.ComboList.SelectedIndexChanged += new EventHandler(ToolingTypeCombo_SelectedIndexChanged);
        }
    }
}
