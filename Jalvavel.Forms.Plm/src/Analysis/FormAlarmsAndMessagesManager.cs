/*
 * Runs the alarms-and-messages analysis screen for one company: a workstation grid, a grid of
 * alarm and message records for the selected workstation, and four optional charts, all limited to
 * the period chosen on the toolbar. Open stores the company id from the key, FormVisible looks up
 * the chart docks and triggers the first load, and InitItemEnabled is the common entry point that
 * reloads the grid of the selected tab and then, if the graphics toggle is on, the charts. The
 * grids load through their auto-load events, which lock the filters while busy and unlock them on
 * completion. Chart loads run on background workers that marshal the drawing back to the UI
 * thread, with ManualResetEvents letting one coordinating worker wait for every chart. The Alarms
 * and Messages toggles decide which record types the grid queries and counts.
 */
using DevComponents.Editors;
using ElnoRa;
using ElnoRa.Chart;
using ElnoRa.Chart.Pie;
using ElnoRa.Chart.Xy;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Plan;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Plm.Feedback.FeedbackAlrCsl;
using NormeLin.Plm.Trad_Alr;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Colors = ValvoNia.UI.Constants.Colors;

namespace Jalvavel.Forms.Plm.Analysis
{
    public sealed class FormAlarmsAndMessagesManager : FormStandardManager<FormAlarmsAndMessages>
    {
        // S Fields ------------------------------------------------------------
        private bool? _searchStartDate = null;
        /// <summary>
        /// Company id parsed from the key in Open; used by the workstation query, the pie chart,
        /// the workstation combo fill and the progress monitor.
        /// </summary>
        private int _cpyId;
        private Function _myFunction = null;
        private ProgressMonitorManager _progressMonitorManager = null;

        /// <summary>
        /// Reset when the alarm grid starts loading and set when it finishes; only touched when
        /// non-null.
        /// </summary>
        private ManualResetEvent _loadingAlarmsEvent = null;
        private ManualResetEvent _loadingMessagesEvent = null;
        /// <summary>
        /// Last workstation table delivered to the workstation grid, also handed to the progress
        /// monitor.
        /// </summary>
        private Ws_Table _wsAlarmsAndMessagesTable = null;
        /// <summary>
        /// Distinct workstations with records, cached so the three workstation-based chart combos
        /// share one query; Refresh clears it so the next fill queries again.
        /// </summary>
        private DataTable _workstationsTable = null;

        /// <summary>
        /// Docking hosts of the four chart panels, looked up in FormVisible; null when a panel has
        /// no docking properties, in which case its visibility is left alone.
        /// </summary>
        private DockPanel _dockChart1 = null;
        private DockPanel _dockChart2 = null;
        private DockPanel _dockChart3 = null;
        private DockPanel _dockChart4 = null;

        /// <summary>
        /// One event per chart: reset when that chart starts, set when its worker completes, and
        /// waited on together by the coordinating graphs worker.
        /// </summary>
        private ManualResetEvent _loadChart1Event = null;
        private ManualResetEvent _loadChart2Event = null;
        private ManualResetEvent _loadChart3Event = null;
        private ManualResetEvent _loadChart4Event = null;
        /// <summary>
        /// Non-null only while a coordinated load runs; the per-chart completion handlers read it
        /// to know whether they must re-enable the graphics button themselves.
        /// </summary>
        private WaitHandle[] _loadGraphsAllEvents = null;

        /// <summary>
        /// Chart objects are created on first draw and reused, so later loads only replace their
        /// points.
        /// </summary>
        private PieChart _pieChart1 = null;
        private XyChart _xyChart2 = null;
        private XyChart _xyChart3 = null;
        private XyChart _xyChart4 = null;
        /// <summary>
        /// Workstation selected in the workstation grid; its ID is -1 and its name empty when there
        /// is none, and that ID drives the alarm grid query.
        /// </summary>
        private Element _selectedElement = new Element();
        // E Fields ------------------------------------------------------------
        // S Constructor and Destructor ----------------------------------------
        public FormAlarmsAndMessagesManager()
        {
            // Ties the workstation grid's context menu to the workstation combo bar under the
            // given name.
            Form.dgvWorkstationFilter.SP_ContextMenuBar = form.cmbWorkstation;
            Form.dgvWorkstationFilter.SP_ContextMenuName = "Workstation";

            Form.ecCle0.Enabled = true;
            Form.ecCle0.ReadOnly = false;

            // New and Delete are turned off and ecCle1 does not create entries on its own.
            DisableBtnNew = true;
            DisableBtnDelete = true;
            Form.ecCle1.AutoCreation = false;

            // Import and export of alarm texts appear only in the technical debug mode.
            Form.btnImport.Visible = Variables.IsModeDebugTech;
            Form.btnExport.Visible = Variables.IsModeDebugTech;

            // The three toggle states are read back from configuration; bool.Parse throws unless
            // the stored text is a boolean literal, which BeforeClose keeps true by writing
            // Checked.ToString().
            Form.btnAlarms.Checked = bool.Parse(SpConfiguration.GetAttribute(
                nameof(Form.btnAlarms),
                nameof(FormAlarmsAndMessages), true));
            Form.btnMessages.Checked = bool.Parse(SpConfiguration.GetAttribute(
                nameof(Form.btnMessages),
                nameof(FormAlarmsAndMessages), true));
            Form.btnGraphics.Checked = bool.Parse(SpConfiguration.GetAttribute(
                nameof(Form.btnGraphics),
                nameof(FormAlarmsAndMessages), true));

            // Weeks in the period toolbar start on the configured analysis day.
            Form.periodToolBar1.FirstDayOfWeek = Param.AnalysisFirstDayOfWeek;
            Form.periodToolBar1.KeepFreeStartDate = true;
            Form.periodToolBar1.ShowCurrentButton = true;

            // Charts start empty until the first load.
            Form.bgwChart1.ClearChart();
            Form.bgwChart2.ClearChart();
            Form.bgwChart3.ClearChart();
            Form.bgwChart4.ClearChart();

            _myFunction = CurrentUser.GetFunctionByType(typeof(FormAlarmsAndMessagesManager));

            // Columns must exist before any auto-load fills the grids.
            InitializeGrids();

            // Starts on the workstation tab, so the first InitItemEnabled loads the workstation
            // grid.
            form.spTabStrip1.SelectedTab = form.btnLevelWorkstation;
            // HandleEvents subscribes to this monitor's DataReqired event, through which the
            // workstation grid's progress column gets its data.
            _progressMonitorManager = new ProgressMonitorManager(Form);
        }
        // E Constructor and Destructor ----------------------------------------
        // S Methods -----------------------------------------------------------
        protected override void BeforeClose()
        {
            base.BeforeClose();

            // Persists the three toggles so the next session restores them in the constructor.
            SpConfiguration.SetAttribute(
                nameof(Form.btnAlarms),
                Form.btnAlarms.Checked.ToString(), true);
            SpConfiguration.SetAttribute(
                nameof(Form.btnMessages),
                Form.btnMessages.Checked.ToString(), true);
            SpConfiguration.SetAttribute(
                nameof(Form.btnGraphics),
                Form.btnGraphics.Checked.ToString(), true);
            // Stops chart loads still running before the form goes away.
            CancelBgwCharts();
        }

        protected override void FormVisible()
        {
            base.FormVisible();

            // Order matters: the dock panels must be looked up before ValidateFormPanels can show
            // or hide them, and the period selector is linked before InitItemEnabled starts loads
            // that read the toolbar period.
            ValidateSelectedTab();
            InitializeDockPanels();
            ValidateFormPanels();

            Form.periodToolBar1.PeriodSelector = Form.periodSelector;
            InitItemEnabled();
        }

        protected override void Open(string Key)
        {
            // Convert.ToInt32 throws FormatException for non-numeric text and gives 0 for a null
            // key; the id is stored before base.Open runs.
            _cpyId = Convert.ToInt32(Key);
            base.Open(Key);
        }
        // E Methods -----------------------------------------------------------

        // S Event methods -----------------------------------------------------
        protected override void HandleEvents()
        {
            // Each subscription here has a matching removal in UnhandleEvents; a handler added
            // here needs its removal added there too.
            base.HandleEvents();
            form.dgvWorkstationFilter.LoadingDataAuto += dgvWorkstationFilter_LoadingDataAuto;
            form.dgvWorkstationFilter.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(dgvWorkstationFilter_LoadDataAutoCompleted);
            form.dgvWorkstationFilter.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(dgvWorkstationFilter_BeginLoadDataAuto);
            form.periodToolBar1.FindButtonClick += new EventHandler(periodToolBar1_FindButtonClick);
            form.dgvAlarms.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(dgvAlarms_DataGridViewKeyPressEnter);
            form.dgvAlarms.CellDoubleClick += new DataGridViewCellEventHandler(dgvAlarms_CellDoubleClick);
            form.spTabStrip1.SelectedTabChanged += spTabStrip1_SelectedTabChanged;
            form.spTabStrip1.SelectedTabChanging += spTabStrip1_SelectedTabChanging;
            base.Form.bsWorkstation.CurrentItemChanged += bsWorkstation_CurrentItemChanged;
            form.dgvAlarms.BeginLoadDataAuto += dgvAlarms_BeginLoadDataAuto;
            form.dgvAlarms.LoadingDataAuto += dgvAlarms_LoadingDataAuto;
            form.dgvAlarms.LoadDataAutoCompleted += dgvAlarms_LoadDataAutoCompleted;
            form.dgvAlarms.CellFormatting += dgvAlarms_CellFormatting;
            form.btnGraphics.CheckedChanged += btnGraphics_CheckedChanged;
            base.Form.periodToolBar1.StartDateChanged += PeriodToolBar1_StartDateChanged;
            base.Form.periodToolBar1.EndDateChanged += PeriodToolBar1_EndDateChanged;
            this.form.bgwLoadGraphs.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BgwLoadGraphsTable_DoWork);
            this.form.bgwLoadGraphs.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgwLoadGraphsTable_RunWorkerCompleted);

            this.form.bgwChart1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BgwChart1_DoWork);
            this.form.bgwChart1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgwChart1_RunWorkerCompleted);
            this.form.bgwChart2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BgwChart2_DoWork);
            this.form.bgwChart2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgwChart2_RunWorkerCompleted);
            this.form.bgwChart3.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BgwChart3_DoWork);
            this.form.bgwChart3.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgwChart3_RunWorkerCompleted);
            this.form.bgwChart4.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BgwChart4_DoWork);
            this.form.bgwChart4.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgwChart4_RunWorkerCompleted);

            this._progressMonitorManager.DataReqired += _progressMonitorManager_DataReqired;
            form.btnSelectWs.Click += btnSelectWs_Click;
            form.btnImport.Click += btnImport_Click;
            form.btnExport.Click += new EventHandler(this.btnExport_Click);
            form.saveFileDialogExport.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialogExport_FileOk);
            form.btnAlarms.Click += btnAlarms_Click;
            form.btnMessages.Click += btnMessages_Click;
            form.btnRefresh.Click += btnRefresh_Click;
            form.periodSelector.ValueChanged += periodSelector_ItemValueChanged;
        }

        protected override void UnhandleEvents()
        {
            // Removing with a fresh delegate instance works because delegates compare equal by
            // target and method.
            base.UnhandleEvents();
            form.dgvWorkstationFilter.LoadingDataAuto -= dgvWorkstationFilter_LoadingDataAuto;
            form.dgvWorkstationFilter.LoadDataAutoCompleted -= new LoadDataAutoCompletedEventHandler(dgvWorkstationFilter_LoadDataAutoCompleted);
            form.dgvWorkstationFilter.BeginLoadDataAuto -= new BeginLoadDataAutoEventHandler(dgvWorkstationFilter_BeginLoadDataAuto);
            form.periodToolBar1.FindButtonClick -= new EventHandler(periodToolBar1_FindButtonClick);
            form.dgvAlarms.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(dgvAlarms_DataGridViewKeyPressEnter);
            form.dgvAlarms.CellDoubleClick -= new DataGridViewCellEventHandler(dgvAlarms_CellDoubleClick);
            form.spTabStrip1.SelectedTabChanged -= spTabStrip1_SelectedTabChanged;
            form.spTabStrip1.SelectedTabChanging -= spTabStrip1_SelectedTabChanging;
            base.Form.bsWorkstation.CurrentItemChanged -= bsWorkstation_CurrentItemChanged;
            form.dgvAlarms.BeginLoadDataAuto -= dgvAlarms_BeginLoadDataAuto;
            form.dgvAlarms.LoadingDataAuto -= dgvAlarms_LoadingDataAuto;
            form.dgvAlarms.LoadDataAutoCompleted -= dgvAlarms_LoadDataAutoCompleted;
            form.dgvAlarms.CellFormatting -= dgvAlarms_CellFormatting;
            form.btnGraphics.CheckedChanged -= btnGraphics_CheckedChanged;
            base.Form.periodToolBar1.StartDateChanged -= PeriodToolBar1_StartDateChanged;
            base.Form.periodToolBar1.EndDateChanged -= PeriodToolBar1_EndDateChanged;
            this.form.bgwLoadGraphs.DoWork -= new System.ComponentModel.DoWorkEventHandler(this.BgwLoadGraphsTable_DoWork);
            this.form.bgwLoadGraphs.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgwLoadGraphsTable_RunWorkerCompleted);

            this.form.bgwChart1.DoWork -= new System.ComponentModel.DoWorkEventHandler(this.BgwChart1_DoWork);
            this.form.bgwChart1.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgwChart1_RunWorkerCompleted);
            this.form.bgwChart2.DoWork -= new System.ComponentModel.DoWorkEventHandler(this.BgwChart2_DoWork);
            this.form.bgwChart2.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgwChart2_RunWorkerCompleted);
            this.form.bgwChart3.DoWork -= new System.ComponentModel.DoWorkEventHandler(this.BgwChart3_DoWork);
            this.form.bgwChart3.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgwChart3_RunWorkerCompleted);
            this.form.bgwChart4.DoWork -= new System.ComponentModel.DoWorkEventHandler(this.BgwChart4_DoWork);
            this.form.bgwChart4.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgwChart4_RunWorkerCompleted);

            this._progressMonitorManager.DataReqired -= _progressMonitorManager_DataReqired;
            form.btnSelectWs.Click -= btnSelectWs_Click;
            form.btnImport.Click -= btnImport_Click;
            this.form.btnExport.Click -= new System.EventHandler(this.btnExport_Click);
            this.form.saveFileDialogExport.FileOk -= new System.ComponentModel.CancelEventHandler(this.saveFileDialogExport_FileOk);
            form.btnAlarms.Click -= btnAlarms_Click;
            form.btnMessages.Click -= btnMessages_Click;
            form.btnRefresh.Click -= btnRefresh_Click;
            form.periodSelector.ValueChanged -= periodSelector_ItemValueChanged;
        }

        private void bsWorkstation_CurrentItemChanged(object sender, EventArgs e)
        {
            // Snapshot of the previous selection, compared after the update to decide whether the
            // alarm binding must be reset.
            var lastSelectedElement = _selectedElement.Clone();
            int wsId = -1;
            // A row whose WS_ID does not convert falls back to -1 and is treated like no
            // selection.
            if (base.Form.bsWorkstation.Current is Ws_Row wsRow &&
                (wsId = wsRow.WS_ID.ToInt32(-1)) != -1)
            {
                var elementSelect = wsRow.WS_NAM.ToString();
                _selectedElement.Set(elementSelect, wsId);
                form.btnLevelWorkstation.SelectedElement = elementSelect;
            }
            else
            {
                _selectedElement.Set("", -1);
                form.btnLevelWorkstation.SelectedElement = "";
            }
            // On a change the alarms tab caption is cleared and the alarm binding source reset, so
            // records of the previous workstation are no longer shown.
            if (lastSelectedElement != _selectedElement)
            {
                this.form.btnLevelAlarmsAndMessages.SelectedElement = "";
                SetDataBinding();
            }
        }
        private void btnAlarms_Click(object sender, EventArgs e)
        {
            // Refuses to uncheck Alarms while Messages is unchecked, so the click never turns both
            // types off; the click handler toggles Checked by hand.
            if (!form.btnMessages.Checked && form.btnAlarms.Checked)
                return;

            form.btnAlarms.Checked = !form.btnAlarms.Checked;
            // Clearing the focus marker keeps the next load from moving focus to a date box.
            _searchStartDate = null;
            ValidateSelectedTab();
            // The tab caption is refreshed either way, but only the alarms tab depends on the
            // toggles, so only it is reloaded.
            if (form.spTabStrip1.SelectedTab == form.btnLevelAlarmsAndMessages)
            {
                InitItemEnabled();
            }
        }
        private void btnImport_Click(object sender, EventArgs e)
        {
            // The import dialog is disposed after use; files go to Import only on OK with at least
            // one file chosen.
            using (FormTradAlrImportManager formTradAlrImportManager = new FormTradAlrImportManager())
            {
                formTradAlrImportManager.Load();
                if (formTradAlrImportManager.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (formTradAlrImportManager.SelectedFiles != null && formTradAlrImportManager.SelectedFiles.Length != 0)
                        Import(formTradAlrImportManager.SelectedFiles);
                }
            }
        }
        private void btnExport_Click(object sender, EventArgs e)
        {
            // The export itself runs in the FileOk handler once a file name is confirmed.
            form.saveFileDialogExport.ShowDialog();
        }
        private void saveFileDialogExport_FileOk(object sender, CancelEventArgs e)
        {
            // Locks the toolbar and export button and shows a marquee progress bar for the
            // duration; they are restored at the end.
            form.tsButtonBar.Enabled = false;
            form.Cursor = Cursors.WaitCursor;
            form.btnExport.Enabled = false;
            this.OnStartProgressBar(DevComponents.DotNetBar.eProgressItemType.Marquee);
            string titles = "ALR_ID;TYPE;PRIORITY;DATE;CE_NAM;ALR_DES;TXT_ENG;TXT_FRA;TXT_AUT;TXT_CUS;LOCAL_NAM;WSTYP_NAM;SYSTEM_NAM;GROUP_NAM;GROUP_CODE;";
            string line = "";
            // The chosen file is overwritten and written as UTF-16 (Encoding.Unicode), starting
            // with a header block that names the import type and version.
            StreamWriter sw = new StreamWriter(form.saveFileDialogExport.FileName, false, System.Text.Encoding.Unicode);
            sw.WriteLine("BEGIN");
            sw.WriteLine("IMPORTTYPE = CDESALRS");
            sw.WriteLine("IMPORTVERSION = V11.0;");
            sw.WriteLine("END");
            sw.WriteLine("BEGIN");
            int i = 0;
            using (DbDataReader dr = Trad_Alr_Factory.drAllTradAlr())
            {
                // Field values are appended in the order ALR_ID, PRIORITY, DATE, CE_NAM, TYPE,
                // each ended by ';', with the literal <FAU> in TYPE written as FAULT.
                while (dr.Read())
                {
                    // ALR_ID
                    line = titles + dr["ALR_ID"].ToString() + ";";
                    // PRIORITY
                    line = line + dr["PRIORITY"].ToString() + ";";
                    // DATE
                    line = line + dr["DATE"].ToString() + ";";
                    // CE_NAM
                    line = line + dr["CE_NAM"].ToString() + ";";
                    // TYPE
                    line += dr["TYPE"].ToString().Replace("<FAU>", "FAULT");
                    line += ";";
                    sw.WriteLine(line);

                    if (i == 100)
                    {
                        sw.WriteLine("END");
                        i = 0;
                        continue;
                    }
                    i++;
                }
                sw.WriteLine("END");
                sw.Close();
                dr.Close();
            }
            // Restores the controls locked at the start.
            form.btnExport.Enabled = true;
            form.Cursor = Cursors.Arrow;
            form.tsButtonBar.Enabled = true;
            this.OnEndProgressBar();
        }
        private void btnMessages_Click(object sender, EventArgs e)
        {
            // Mirror of btnAlarms_Click: Messages cannot be unchecked while Alarms is unchecked.
            if (!form.btnAlarms.Checked && form.btnMessages.Checked)
                return;

            form.btnMessages.Checked = !form.btnMessages.Checked;
            _searchStartDate = null;
            ValidateSelectedTab();
            if (form.spTabStrip1.SelectedTab == form.btnLevelAlarmsAndMessages)
                InitItemEnabled();
        }
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Ignored while the save button is enabled; otherwise drops the cached workstation
            // list and reloads the current tab and the charts.
            if (!form.tsBtnSave.Enabled)
            {
                _workstationsTable = null;
                _searchStartDate = null;
                InitItemEnabled();
            }
        }
        private void btnGraphics_CheckedChanged(object sender, EventArgs e)
        {
            // Shows or hides the chart docks on every change, but loads the charts only when the
            // toggle is turned on and the save button is disabled.
            ValidateFormPanels();
            if (!form.tsBtnSave.Enabled)
                if (form.btnGraphics.Checked)
                    LoadGraphs();
        }
        private void btnSelectWs_Click(object sender, EventArgs e)
        {
            // Aligns each workstation-based chart combo with the workstation selected in the grid;
            // changing SelectedItem fires comboBoxChart2_SelectedIndexChanged, which reloads that
            // chart.
            var comboBoxItems = new List<DevComponents.DotNetBar.ComboBoxItem>
            {
                form.bgwChart2.ComboList,
                form.bgwChart3.ComboList,
                form.bgwChart4.ComboList
            };

            foreach (var cbItem in comboBoxItems)
            {
                if (cbItem.Items.Count > 0)
                {
                    ComboItem wsSelected = (cbItem.SelectedItem as ComboItem);
                    // Combos with no selection, already on that workstation, or holding no item
                    // with its ID are left unchanged.
                    if (wsSelected != null && wsSelected.Value.ToInt32(0) != _selectedElement.ID)
                    {
                        foreach (ComboItem item in cbItem.Items)
                        {
                            if (item.Value.ToInt32(0) == _selectedElement.ID)
                            {
                                cbItem.SelectedItem = item;
                                break;
                            }
                        }
                    }
                }
            }
        }
        private void comboBoxChart1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Attached in InitializeFiltersGraphs; reloads the pie chart for the chosen type.
            LoadChartPackets();
        }

        private void comboBoxChart2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shared by the combos of charts 2, 3 and 4 (attached in FillFiltersGraphs); the
            // sender decides which chart reloads.
            if (sender == form.bgwChart2.ComboList)
            {
                LoadChartPackets2();
                return;
            }
            if (sender == form.bgwChart3.ComboList)
            {
                LoadChartPackets3();
                return;
            }
            if (sender == form.bgwChart4.ComboList)
                LoadChartPackets4();
        }
        private void periodToolBar1_FindButtonClick(object sender, System.EventArgs e)
        {
            InitItemEnabled();
        }

        private void periodSelector_ItemValueChanged(object sender, EventArgs e)
        {
            // A Null calendar view means no period is chosen, so nothing is reloaded.
            if ((CalendarView)form.periodSelector.Value != CalendarView.Null)
                InitItemEnabled();
        }
        private void dgvAlarms_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            ShowAlarmDetails();
        }
        private void dgvAlarms_DataGridViewKeyPressEnter(object sender, System.EventArgs e)
        {
            ShowAlarmDetails();
        }

        private void dgvAlarms_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            // Filters are locked while the grid loads so the period, ribbon tab and tab strip
            // cannot change under it; the completion handler unlocks them.
            if (_loadingAlarmsEvent != null)
                _loadingAlarmsEvent.Reset();
            EnableFilters(false);
        }

        private void dgvAlarms_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // Type filter for the query: -1 with both toggles on, 1 when only Messages is on, 0
            // when only Alarms is on; these codes match the TYPE values SearchData counts as
            // alarms (0) and messages (1).
            int cstValue = -1;
            if (!form.btnAlarms.Checked)
                cstValue = 1;
            else if (!form.btnMessages.Checked)
                cstValue = 0;
            // Records of the selected workstation (ID -1 when none) in the toolbar period, with
            // the grid's own filter text applied on top.
            FeedbackAlrCsl_Table tb = FeedbackAlrCsl_Factory.GetByWsIdAndPeriod(_selectedElement.ID, form.periodToolBar1.StartDate, form.periodToolBar1.EndDate, cstValue);
            tb.Filter = e.Filter.Value;
            e.DataSource = tb;
        }

        private void dgvAlarms_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // When a date focus is requested, the grid is told not to take focus so
            // SelectPeriodFocus can put it in the date box.
            if (_searchStartDate.HasValue)
            {
                e.ForceGridFocus = false;
                SelectPeriodFocus();
            }
            EnableFilters(true);
            // Refreshes the status text with the counts of the loaded records.
            SearchData();

            if (_loadingAlarmsEvent != null)
                _loadingAlarmsEvent.Set();
        }

        private void dgvAlarms_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells (index -1) are skipped; in the TXT_CUS column, rows whose IS_DFT_DES is
            // 1 are drawn italic and all others regular.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (base.Form.dgvAlarms.Columns[e.ColumnIndex].Name == "TXT_CUS")
                {
                    FeedbackAlrCsl_Row row = base.Form.dgvAlarms.Rows[e.RowIndex].DataBoundItem as FeedbackAlrCsl_Row;
                    e.CellStyle.Font = new Font(e.CellStyle.Font, row.IS_DFT_DES.ToInt32(0) == 1 ? FontStyle.Italic : FontStyle.Regular);
                }
            }
        }
        private void dgvWorkstationFilter_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            if (_loadingMessagesEvent != null)
                _loadingMessagesEvent.Reset();
            EnableFilters(false);
        }

        private void dgvWorkstationFilter_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // Workstations of the company from the query that returns only used ones without end
            // points, narrowed by the grid's filter text.
            Ws_Table tb = Ws_Factory.GetOnlyUsedAndWithoutEndPoints(_cpyId);
            tb.Filter = e.Filter.Value;
            e.DataSource = tb;
        }

        private void dgvWorkstationFilter_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // The loaded table is kept and passed to the progress monitor, which then asks for
            // column data through _progressMonitorManager_DataReqired.
            _wsAlarmsAndMessagesTable = e.DataSource as Ws_Table;
            if (_progressMonitorManager != null)
                _progressMonitorManager.SetProgress(_wsAlarmsAndMessagesTable, false);

            if (_searchStartDate.HasValue)
            {
                e.ForceGridFocus = false;
                SelectPeriodFocus();
            }
            EnableFilters(true);

            if (_loadingMessagesEvent != null)
                _loadingMessagesEvent.Set();
        }
        // E Event methods -----------------------------------------------------

        // S Event methods of BackgroundWorkers --------------------------------
        private void BgwLoadGraphsTable_DoWork(object sender, DoWorkEventArgs e)
        {
            // Starts each chart load and then blocks this worker until all four chart events are
            // set or 30000 ms pass; WaitAll's result is not checked, so a timeout simply ends the
            // wait.
            form.bgwChart1.LoadChart(synchronous: true);
            form.bgwChart2.LoadChart(synchronous: true);
            form.bgwChart3.LoadChart(synchronous: true);
            form.bgwChart4.LoadChart(synchronous: true);
            // Once the array is assigned, chart completion handlers leave the graphics button to
            // BgwLoadGraphsTable_RunWorkerCompleted.
            _loadGraphsAllEvents = new WaitHandle[] { _loadChart1Event, _loadChart2Event, _loadChart3Event, _loadChart4Event };
            WaitHandle.WaitAll(_loadGraphsAllEvents, 30000);
        }

        private void BgwLoadGraphsTable_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Clearing the array means later single-chart reloads re-enable the button from their
            // own completion handler.
            form.btnGraphics.Enabled = true;
            _loadGraphsAllEvents = null;
        }
        private void BgwChart1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Resets this chart's event, then runs the drawing on the UI thread through
            // Control.Invoke, which blocks until it returns, because the drawing reads combo boxes
            // and updates chart controls.
            if (_loadChart1Event != null)
                _loadChart1Event.Reset();
            form.pnlPrincipal.Invoke((Action)BgwLoadChart1_DoWork);
        }

        private void BgwChart1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Sets the event BgwLoadGraphsTable_DoWork waits on; outside a coordinated load (array
            // null) this chart re-enables the graphics button itself.
            if (_loadChart1Event != null)
                _loadChart1Event.Set();
            if (_loadGraphsAllEvents == null)
                form.btnGraphics.Enabled = true;
        }

        private void BgwChart2_DoWork(object sender, DoWorkEventArgs e)
        {
            // Same pattern as chart 1: reset the event, then draw on the UI thread.
            if (_loadChart2Event != null)
                _loadChart2Event.Reset();
            form.pnlPrincipal.Invoke((Action)BgwLoadChart2_DoWork);
        }

        private void BgwChart2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Same completion rule as chart 1.
            if (_loadChart2Event != null)
                _loadChart2Event.Set();
            if (_loadGraphsAllEvents == null)
                form.btnGraphics.Enabled = true;
        }

        private void BgwChart3_DoWork(object sender, DoWorkEventArgs e)
        {
            // Same pattern as chart 1: reset the event, then draw on the UI thread.
            if (_loadChart3Event != null)
                _loadChart3Event.Reset();
            form.pnlPrincipal.Invoke((Action)BgwLoadChart3_DoWork);
        }

        private void BgwChart3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_loadChart3Event != null)
                _loadChart3Event.Set();
            if (_loadGraphsAllEvents == null)
                form.btnGraphics.Enabled = true;
        }

        private void BgwChart4_DoWork(object sender, DoWorkEventArgs e)
        {
            // Same pattern as chart 1: reset the event, then draw on the UI thread.
            if (_loadChart4Event != null)
                _loadChart4Event.Reset();
            form.pnlPrincipal.Invoke((Action)BgwLoadChart4_DoWork);
        }

        private void BgwChart4_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_loadChart4Event != null)
                _loadChart4Event.Set();
            if (_loadGraphsAllEvents == null)
                form.btnGraphics.Enabled = true;
        }
        private void PeriodToolBar1_StartDateChanged(object sender, EventArgs e)
        {

        }

        private void PeriodToolBar1_EndDateChanged(object sender, EventArgs e)
        {

        }
        private void spTabStrip1_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            // Loads the grid of the newly selected tab, and the charts when shown.
            InitItemEnabled();
        }

        private void spTabStrip1_SelectedTabChanging(object sender, SelectedTabChangingEventArgs e)
        {
            // Tab switches are refused while the save button is enabled.
            e.Cancel = form.tsBtnSave.Enabled;
        }

        private void _progressMonitorManager_DataReqired(object sender, DataReqiredEventArgs e)
        {
            // Only the workstation table is served: its WS_AGD_PRG column's data property gets a
            // loader, the PositiveInductor progress type and superposition turned on; other tables
            // get nothing.
            if (e.Table is Ws_Table)
            {
                ProgressMonitorColumn column = this.form.dgvWorkstationFilter.Columns["WS_AGD_PRG"] as ProgressMonitorColumn;
                e.Data.Add(column.ProgressDataPropertyName, new LoadView(GetData));
                e.ProgressType.Add(column.ProgressDataPropertyName, Jalvavel.Processes.Plm.ProgressMonitor.ProgressType.PositiveInductor);
                e.Superpose.Add(column.ProgressDataPropertyName, true);
            }

            // Local loader called by the progress monitor; it captures e to reuse its table type
            // and connection and asks for the company's alarm and message data in the current
            // period, passing the alarm and message colours as ARGB integers.
            System.Data.DataView GetData(System.Collections.IList sourceList, List<SOLVEVAN_ProgressMonitorRow> rowList, bool partialLoad)
            {
                if (e.Table is Ws_Table)
                {
                    return FeedbackAlrCsl_Factory.GetPMAlarmsAndMessages(_cpyId, form.periodToolBar1.StartDate, form.periodToolBar1.EndDate,
                        GetColorAlarms(NormeLin.Plm.Feedback.FeedbackAlrCsl.FacIType.Alarm).ToArgb(),
                        GetColorAlarms(NormeLin.Plm.Feedback.FeedbackAlrCsl.FacIType.Message).ToArgb(),
                        e.Connection);
                }
                else
                    return null;
            }
        }
        // E Event methods of BackgroundWorkers --------------------------------

        // S Methods Private ---------------------------------------------------
        #region Methods Private

        private static System.Drawing.Color GetColorAlarms(FacIType facIType)
        {
            // Red for alarms and orange for messages, the same colours the chart series use; any
            // other type gives Color.Empty.
            switch (facIType)
            {
                case FacIType.Alarm: return Colors.Red.Normal;
                case FacIType.Message: return Colors.Orange.Normal;
                default: return System.Drawing.Color.Empty;
            }
        }

        private void SelectPeriodFocus()
        {
            // true focuses the end date box, false the start date box, null leaves focus alone.
            if (_searchStartDate.HasValue)
            {
                if (_searchStartDate.Value)
                    form.periodToolBar1.SetEndDateFocus();
                else
                    form.periodToolBar1.SetStartDateFocus();
            }
        }

        /// <summary>
        /// Initialize necessary columns in Datagridview
        /// </summary>
        private void InitializeGrids()
        {
            BuildAlarmsColumns.WorkstationFilter(this.form.dgvWorkstationFilter);
            BuildAlarmsColumns.AlarmsAndMessages(this.form.dgvAlarms);
        }

        /// <summary>
        /// Shows or hides the chart panels
        /// </summary>
        private void ValidateFormPanels()
        {
            // Each dock follows the graphics toggle; a null dock is skipped.
            if (_dockChart1 != null)
                _dockChart1.SetVisibility(form.btnGraphics.Checked);
            if (_dockChart2 != null)
                _dockChart2.SetVisibility(form.btnGraphics.Checked);
            if (_dockChart3 != null)
                _dockChart3.SetVisibility(form.btnGraphics.Checked);
            if (_dockChart4 != null)
                _dockChart4.SetVisibility(form.btnGraphics.Checked);
        }

        private void InitializeDockPanels()
        {
            SpDockingExtenderProperties spDockProperties = null;

            // Each field is cleared first so a panel without docking properties leaves null rather
            // than a dock from an earlier call.
            _dockChart1 = null;
            spDockProperties = Form.spDockingExtender.
                GetSpDockProperties(Form.pnlChart1);
            if (spDockProperties != null)
                _dockChart1 = spDockProperties.DockPanel;

            _dockChart2 = null;
            spDockProperties = Form.spDockingExtender.
                GetSpDockProperties(Form.pnlChart2);
            if (spDockProperties != null)
                _dockChart2 = spDockProperties.DockPanel;

            _dockChart3 = null;
            spDockProperties = Form.spDockingExtender.
                GetSpDockProperties(Form.pnlChart3);
            if (spDockProperties != null)
                _dockChart3 = spDockProperties.DockPanel;

            _dockChart4 = null;
            spDockProperties = Form.spDockingExtender.
                GetSpDockProperties(Form.pnlChart4);
            if (spDockProperties != null)
                _dockChart4 = spDockProperties.DockPanel;
        }

        private void InitializeFiltersGraphs()
        {
            // Fills the pie chart type combo once: the first item carries FacIType.Alarm and is
            // selected, the second FacIType.Message; the handler is attached after the selection
            // so filling does not trigger a reload.
            if (form.bgwChart1.ComboList.Items.Count == 0)
            {
                ComboItem itemAll = new ComboItem(Traduction.TradWord("Toutes_FR"));
                itemAll.Value = FacIType.Alarm;

                ComboItem item = new ComboItem(Traduction.TradWord("Alarmes_FR"));
                item.Value = FacIType.Message;

                form.bgwChart1.ComboList.Items.Add(itemAll);
                form.bgwChart1.ComboList.Items.Add(item);
                form.bgwChart1.ComboList.SelectedItem = itemAll;
                form.bgwChart1.ComboList.SelectedIndexChanged += new EventHandler(this.comboBoxChart1_SelectedIndexChanged);
            }
        }

        private void FillFiltersGraphs(DevComponents.DotNetBar.ComboBoxItem cbItemTarget)
        {
            // Runs only for an empty combo, so each combo is filled once and keeps its items
            // afterwards.
            if (cbItemTarget.Items.Count == 0)
            {
                // The distinct-workstation list is queried once and shared by the three combos
                // until Refresh clears it.
                if (_workstationsTable == null)
                    _workstationsTable = FeedbackAlrCsl_Factory.GetDistinctWs(_cpyId);

                if (_workstationsTable != null && _workstationsTable.Rows.Count > 0)
                {
                    // The shared handler is removed during filling and added back only after the
                    // first item is selected, so filling never triggers a chart reload and the
                    // handler is not attached twice.
                    cbItemTarget.SelectedIndexChanged -= new EventHandler(comboBoxChart2_SelectedIndexChanged);
                    foreach (DataRow wsRow in _workstationsTable.Rows)
                    {
                        ComboItem item = new ComboItem(wsRow["WS_NAM"].ToTrimmedString());
                        // Item values are workstation IDs, compared with the grid selection in
                        // btnSelectWs_Click; an unconvertible ID becomes 0.
                        item.Value = wsRow["WS_ID"].ToInt32(0);
                        cbItemTarget.Items.Add(item);
                    }
                }
                // With no workstations the combo stays empty, no handler is attached and the chart
                // draws empty series.
                if (cbItemTarget.Items.Count > 0)
                {
                    cbItemTarget.SelectedItem = cbItemTarget.Items[0];
                    cbItemTarget.SelectedIndexChanged += new EventHandler(comboBoxChart2_SelectedIndexChanged);
                }
            }
        }

        private void InitItemEnabled()
        {
            // Central reload, called on Find, period selector change, tab change, Refresh, the
            // toggles, import completion and FormVisible: the grid of the selected tab is loaded,
            // then the charts when the graphics toggle is on.
            if (form.spTabStrip1.SelectedTab == form.btnLevelWorkstation)
                InitializeFilter();
            else if (form.spTabStrip1.SelectedTab == form.btnLevelAlarmsAndMessages)
                InitializeAlarmsAndMessages();
            if (form.btnGraphics.Checked)
                LoadGraphs();
        }

        private void InitializeFilter()
        {
            // A load already in progress is not restarted; the request is dropped.
            if (!form.dgvWorkstationFilter.IsBusy)
                form.dgvWorkstationFilter.LoadDataAuto();
        }

        private void InitializeAlarmsAndMessages()
        {
            // A load already in progress is not restarted; the request is dropped.
            if (!form.dgvAlarms.IsBusy)
                form.dgvAlarms.LoadDataAuto();
        }

        private void SetDataBinding()
        {
            // Pointing the binding source at the table type gives it the schema with no rows,
            // emptying the alarm grid until the next load.
            this.form.bsFeedbackAlrCsl.DataSource = typeof(FeedbackAlrCsl_Table);
        }


        private void ValidateSelectedTab()
        {
            // Sets the alarms tab icon and caption from the two toggles; with neither checked they
            // stay as they were.
            if (form.btnAlarms.Checked && form.btnMessages.Checked)
            {
                form.btnLevelAlarmsAndMessages.Icon = Properties.Resources.AlarmsAndMessages;
                form.btnLevelAlarmsAndMessages.LevelText = "ALARMS AND MESSAGES";
            }
            else if (form.btnAlarms.Checked)
            {
                form.btnLevelAlarmsAndMessages.Icon = Properties.Resources.Alarms;
                form.btnLevelAlarmsAndMessages.LevelText = "ALARMS";
            }
            else if (form.btnMessages.Checked)
            {
                form.btnLevelAlarmsAndMessages.Icon = Properties.Resources.Messages;
                form.btnLevelAlarmsAndMessages.LevelText = "MESSAGES";
            }
        }

        private void EnableFilters(bool enable)
        {
            // Locks or unlocks the period toolbar, the ribbon tab and the tab strip together
            // around grid loads.
            base.Form.periodToolBar1.Enabled = enable;
            base.RibbonToolPanel.TabEnabled = enable;
            form.spTabStrip1.Enabled = enable;
        }

        private void SearchData()
        {
            // Counts come from the bound table as COUNT(ALR_ID) over rows with TYPE 0 for alarms
            // and TYPE 1 for messages, each only when its toggle is on; with 12 alarms, 3 messages
            // and both toggles on the status reads "12 <alarms word> - 3 <messages word>", the
            // separator appearing only when both parts are present.
            FeedbackAlrCsl_Table table = this.form.bsFeedbackAlrCsl.DataSource as FeedbackAlrCsl_Table;
            if (table != null)
            {
                StringBuilder sbFilter = new StringBuilder();
                if (form.btnAlarms.Checked)
                {
                    int nbAlarm = ((DataTable)table.GetTable()).Compute("COUNT(ALR_ID)", "TYPE = " + (0).ToString()).ToInt32(0);
                    sbFilter.AppendFormat("{0} {1}", nbAlarm, Traduction.TradWord("Alarmes_FR"));
                }
                if (form.btnMessages.Checked)
                {
                    int nbMess = ((DataTable)table.GetTable()).Compute("COUNT(ALR_ID)", "TYPE = " + (1).ToString()).ToInt32(0);
                    if (sbFilter.Length > 0)
                        sbFilter.Append(" - ");
                    sbFilter.AppendFormat("{0} {1}", nbMess, Traduction.TradWord("Messages"));
                }
                SetStateString(sbFilter.ToString());
            }
        }
        #endregion Methods Private
        // E Methods Private ---------------------------------------------------

        // S Thread Graphics ---------------------------------------------------
        #region Thread graphics by WaitHandle

        #region LoadGraphsTable method thread
        private void LoadGraphs()
        {
            // Skipped while a coordinated load runs; otherwise the graphics button is disabled
            // until the worker completes, and each chart event is created or reset to unsignalled
            // before the worker starts so WaitAll cannot pass on a signal left from an earlier
            // load.
            if (!form.bgwLoadGraphs.IsBusy)
            {
                form.btnGraphics.Enabled = false;

                if (_loadChart1Event == null)
                    _loadChart1Event = new ManualResetEvent(false);
                else
                    _loadChart1Event.Reset();

                if (_loadChart2Event == null)
                    _loadChart2Event = new ManualResetEvent(false);
                else
                    _loadChart2Event.Reset();

                if (_loadChart3Event == null)
                    _loadChart3Event = new ManualResetEvent(false);
                else
                    _loadChart3Event.Reset();

                if (_loadChart4Event == null)
                    _loadChart4Event = new ManualResetEvent(false);
                else
                    _loadChart4Event.Reset();

                form.bgwLoadGraphs.RunWorkerAsync();
            }
        }

        private void CancelBgwCharts()
        {
            // Each chart worker called here is aborted only when busy, and the coordinating worker
            // gets a cancellation request.
            CancelBgwChart1();
            CancelBgwChart2();
            CancelBgwChart3();
            if (form.bgwLoadGraphs.IsBusy)
                form.bgwLoadGraphs.CancelAsync();
        }

        private void CancelBgwChart1()
        {
            if (form.bgwChart1.IsBusy)
                form.bgwChart1.AbortLoading();
        }

        private void CancelBgwChart2()
        {
            if (form.bgwChart2.IsBusy)
                form.bgwChart2.AbortLoading();
        }

        private void CancelBgwChart3()
        {
            if (form.bgwChart3.IsBusy)
                form.bgwChart3.AbortLoading();
        }
        #endregion

        #region Graphs methods by BackgroundWorkers
        private void LoadChartPackets()
        {
            // Single-chart reload from its combo; skipped when that chart is busy, and the
            // graphics button disabled here is re-enabled by the chart's completion handler when
            // _loadGraphsAllEvents is null.
            if (!form.bgwChart1.IsBusy)
            {
                form.btnGraphics.Enabled = false;
                form.bgwChart1.LoadChart(synchronous: true);
            }
        }

        private void LoadChartPackets2()
        {
            // Same as LoadChartPackets, for chart 2.
            if (!form.bgwChart2.IsBusy)
            {
                form.btnGraphics.Enabled = false;
                form.bgwChart2.LoadChart(synchronous: true);
            }
        }

        private void LoadChartPackets3()
        {
            // Same as LoadChartPackets, for chart 3.
            if (!form.bgwChart3.IsBusy)
            {
                form.btnGraphics.Enabled = false;
                form.bgwChart3.LoadChart(synchronous: true);
            }
        }

        private void LoadChartPackets4()
        {
            // Same as LoadChartPackets, for chart 4.
            if (!form.bgwChart4.IsBusy)
            {
                form.btnGraphics.Enabled = false;
                form.bgwChart4.LoadChart(synchronous: true);
            }
        }

        #endregion Graphs methods by BackgroundWorkers

        #region Methods BackgroundWorkers
        /// <summary>
        /// Graphic representation of the number of alarms or messages by work type
        /// </summary>
        private void BgwLoadChart1_DoWork()
        {
            // Runs on the UI thread through Invoke; the type combo is filled before its selection
            // is read.
            InitializeFiltersGraphs();

            // The pie chart is created and attached once, then reused.
            if (_pieChart1 == null)
            {
                _pieChart1 = new PieChart(null);
                form.bgwChart1.Chart2.SetChart(_pieChart1, false);
            }
            Color[] colors = null;
            // Without a selection nothing is redrawn and the previous points stay.
            if (form.bgwChart1.ComboList.SelectedItem != null)
            {
                // The chosen type sets the title and palette and is passed to the count query as
                // an int.
                if ((FacIType)((ComboItem)form.bgwChart1.ComboList.SelectedItem).Value == FacIType.Alarm)
                {
                    _pieChart1.Title = Traduction.TradWord("Resume");
                    colors = Colors.Red.Palette;
                }
                else
                {
                    _pieChart1.Title = Traduction.TradWord("Messages");
                    colors = Colors.Orange.Palette;
                }

                var points = new List<PiePoint>();
                DataTable dtValues = FeedbackAlrCsl_Factory.GetAlarmsAndMessagesCountByCpyId(_cpyId,
                    (int)((ComboItem)form.bgwChart1.ComboList.SelectedItem).Value,
                    base.Form.periodToolBar1.StartDate, base.Form.periodToolBar1.EndDate);

                // One slice per row, labelled by the trimmed WORK_TYP and sized by NBRE (0 when
                // unconvertible); an empty result leaves an empty point list.
                if (dtValues != null && dtValues.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtValues.Rows)
                    {
                        PiePoint p = new PiePoint(Convert.ToString(dr["WORK_TYP"]).Trim(),
                            ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dr["NBRE"], 0), null);
                        points.Add(p);
                    }
                }

                _pieChart1.SetPoints(points, colors);
            }
        }

        /// <summary>
        /// Graphic representation of the number of alarms or messages by date for a workstation
        /// </summary>
        private void BgwLoadChart2_DoWork()
        {
            // The chart is created and attached once, then reused.
            if (_xyChart2 == null)
            {
                _xyChart2 = new XyChart(null, false, true, false, DateTimeDisplay.Day);
                base.Form.bgwChart2.Chart2.SetChart(_xyChart2, false);
            }

            // Fills the workstation combo on first use, selecting its first workstation.
            FillFiltersGraphs(form.bgwChart2.ComboList);
            var pointsMess = new List<DateTimeXyPoint>();
            var pointsAlr = new List<DateTimeXyPoint>();

            // With no workstation selected both series are set with empty point lists.
            if (form.bgwChart2.ComboList.SelectedItem != null)
            {
                _xyChart2.Title = $@"{Traduction.TradWord("Details_FR")}: {((ComboItem)form.bgwChart2.ComboList.SelectedItem).Text}";
                DataTable dtValues = FeedbackAlrCsl_Factory.GetAlarmsAndMessagesCountByWsId(((ComboItem)base.Form.bgwChart2.ComboList.SelectedItem).Value.ToInt32(0),
                    base.Form.periodToolBar1.StartDate, base.Form.periodToolBar1.EndDate);

                if (dtValues != null && dtValues.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtValues.Rows)
                    {
                        DateTime? date = null;
                        // DAT comes back as text; rows that do not parse with the day/month/year
                        // pattern in the application culture are skipped instead of failing the
                        // whole chart.
                        string dt = Convert.ToString(dr["DAT"]).Trim();
                        try {
                            date = DateTime.ParseExact(dt, "dd/MM/yyyy", Variables.Culture);
                            dt = date.Value.ToShortDateString();
                        } 
                        catch { }
                        if (date.HasValue)
                        {
                            DateTimeXyPoint p = new DateTimeXyPoint(date.Value, dr["NBRE"].ToInt32(0));
                            // Rows are split by TYPE into the alarm and message series; other TYPE
                            // values are dropped.
                            int type = dr["TYPE"].ToInt32(0);
                            if (type == (int)FacIType.Alarm)
                                pointsAlr.Add(p);
                            else if (type == (int)FacIType.Message)
                                pointsMess.Add(p);
                        }
                    }
                }
            }
            // Series colours come from GetColorAlarms, so they match the progress column colours.
            _xyChart2.SetPoints(Traduction.TradWord("Alarms"), pointsAlr, ChartMeasure.Count, color: GetColorAlarms(FacIType.Alarm));
            _xyChart2.SetPoints(Traduction.TradWord("Messages"), pointsMess, ChartMeasure.Count, true, color: GetColorAlarms(FacIType.Message));
        }

        /// <summary>
        /// Graphic representation of the number of alarms or messages by type for a workstation
        /// </summary>
        private void BgwLoadChart3_DoWork()
        {
            if (_xyChart3 == null)
            {
                _xyChart3 = new XyChart(null, false, true, true, DateTimeDisplay.Day);
                base.Form.bgwChart3.Chart2.SetChart(_xyChart3, false);
            }

            // Fills the workstation combo on first use, selecting its first workstation.
            FillFiltersGraphs(form.bgwChart3.ComboList);
            var pointsMess = new List<StringXyPoint>();
            var pointsAlr = new List<StringXyPoint>();

            if (form.bgwChart3.ComboList.SelectedItem != null)
            {
                _xyChart3.Title = $@"{Traduction.TradWord("Details_FR")}: {((ComboItem)form.bgwChart3.ComboList.SelectedItem).Text}";
                DataTable dtValues = FeedbackAlrCsl_Factory.GetAlarmsAndMessagesTypeCountByWsId(((ComboItem)base.Form.bgwChart3.ComboList.SelectedItem).Value.ToInt32(0),
                    base.Form.periodToolBar1.StartDate, base.Form.periodToolBar1.EndDate, null);

                if (dtValues != null && dtValues.Rows.Count > 0)
                {
                    // Rows are merged per ALR_DES description into (alarms, messages) totals and
                    // blank descriptions dropped; rows (X, alarm, 3), (X, message, 2), (Y, alarm,
                    // 4) give X (3, 2) and Y (4, 0).
                    var dictionaryValues = new Dictionary<string, Tuple<int, int>>();
                    foreach (DataRow dr in dtValues.Rows)
                    {
                        var alrDesc = dr["ALR_DES"].ToTrimmedString();
                        if (!string.IsNullOrWhiteSpace(alrDesc))
                        {
                            FacIType type = dr["TYPE"].ToEnumType<FacIType>();

                            int nbAlarms = type == FacIType.Alarm ? dr["NBRE"].ToInt32(0) : 0;
                            int nbMessages = type == FacIType.Message ? dr["NBRE"].ToInt32(0) : 0;

                            Tuple<int, int> valuesNb = null;
                            if (dictionaryValues.ContainsKey(alrDesc))
                                valuesNb = dictionaryValues[alrDesc];
                            else
                                valuesNb = new Tuple<int, int>(0, 0);
                            dictionaryValues[alrDesc] = new Tuple<int, int>(valuesNb.Item1 + nbAlarms, valuesNb.Item2 + nbMessages);
                        }
                    }

                    // Categories are sorted by total count descending, X (5) before Y (4) in the
                    // example, and both series get a point for every category, zero where a type
                    // is absent, so their bars line up.
                    foreach (var kvp in dictionaryValues.OrderByDescending(item => item.Value.Item1 + item.Value.Item2))
                    {
                        pointsAlr.Add(new StringXyPoint(kvp.Key, kvp.Value.Item1));
                        pointsMess.Add(new StringXyPoint(kvp.Key, kvp.Value.Item2));
                    }
                }
            }

            _xyChart3.SetPoints(Traduction.TradWord("Alarms"), pointsAlr, ChartMeasure.Count, color: GetColorAlarms(FacIType.Alarm));
            _xyChart3.SetPoints(Traduction.TradWord("Messages"), pointsMess, ChartMeasure.Count, true, color: GetColorAlarms(FacIType.Message));
        }

        /// <summary>
        /// Graphic representation of the number of hours of alarms and messages by date for a workstation
        /// </summary>
        private void BgwLoadChart4_DoWork()
        {
            if (_xyChart4 == null)
            {
                _xyChart4 = new XyChart(null, false, true, false, DateTimeDisplay.Day);
                base.Form.bgwChart4.Chart2.SetChart(_xyChart4, false);
            }

            // Fills the workstation combo on first use, selecting its first workstation.
            FillFiltersGraphs(form.bgwChart4.ComboList);
            var pointsAlr = new List<DateTimeXyPoint>();
            var pointsMess = new List<DateTimeXyPoint>();

            if (form.bgwChart4.ComboList.SelectedItem != null)
            {
                _xyChart4.Title = $@"{Traduction.TradWord("Temps_FR")}: {((ComboItem)form.bgwChart4.ComboList.SelectedItem).Text}";
                DataTable dtValues = FeedbackAlrCsl_Factory.GetAlarmsAndMessagesNbHoursByWsId(((ComboItem)base.Form.bgwChart4.ComboList.SelectedItem).Value.ToInt32(0),
                    base.Form.periodToolBar1.StartDate, base.Form.periodToolBar1.EndDate);

                // Each parsed day gives one point per series, hours of alarms from NBH_ALARM and
                // of messages from NBH_MESSAGE, 0 when a value is unconvertible; rows whose DAT
                // does not parse are skipped.
                if (dtValues != null && dtValues.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtValues.Rows)
                    {
                        DateTime? date = null;
                        var dtTemp = Convert.ToString(dr["DAT"]).Trim();
                        try
                        {
                            date = DateTime.ParseExact(dtTemp, "dd/MM/yyyy", Variables.Culture);
                            dtTemp = date.Value.ToShortDateString();
                        }
                        catch { }
                        if (date.HasValue)
                        {
                            pointsAlr.Add(new DateTimeXyPoint(date.Value, dr["NBH_ALARM"].ToDouble(0d)));
                            pointsMess.Add(new DateTimeXyPoint(date.Value, dr["NBH_MESSAGE"].ToDouble(0d)));
                        }
                    }
                }
            }

            _xyChart4.SetPoints(Traduction.TradWord("Alarms"), pointsAlr, ChartMeasure.TimeHours, color: GetColorAlarms(FacIType.Alarm));
            _xyChart4.SetPoints(Traduction.TradWord("Messages"), pointsMess, ChartMeasure.TimeHours, true, color: GetColorAlarms(FacIType.Message));
        }
        #endregion

        #endregion

        private void Import(string[] importedFilesPath)
        {
            // The importer does the loading; on its Completed event the alarms tab is reloaded if
            // it is the selected one.
            TradAlrImporter tradAlrImporter = new TradAlrImporter(importedFilesPath);
            tradAlrImporter.Completed += TradAlrImporter_Completed;
            tradAlrImporter.Load();
        }

        private void TradAlrImporter_Completed(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (form.spTabStrip1.SelectedTab == form.btnLevelAlarmsAndMessages)
            {
                InitItemEnabled();
            }
        }

        private void ShowAlarmDetails()
        {
            // Opens a modal, read-only details dialog built on the alarm grid's binding source and
            // disposes it on close; used by double-click and Enter in the grid.
            using (FormAlrDetailsManager managerCompFamilies = new FormAlrDetailsManager(this.form.bsFeedbackAlrCsl))
            {
                managerCompFamilies.Load();
                managerCompFamilies.SetReadOnly(true);
                managerCompFamilies.ShowDialog();
            }
        }

    }
}
