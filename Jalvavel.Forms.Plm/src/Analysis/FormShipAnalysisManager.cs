/*
 * Drives a shipment-analysis screen for one company. A tab strip switches between a grid of
 * carriages in the chosen period and a grid of shipments for the selected carriage, and two
 * optional docked charts show carriage counts by status and net weight and package counts per day,
 * week or month. Grid loads run through each grid's auto-load events, which set isAutoLoad and
 * lock the tabs, ribbon and period bar until they complete. Chart loads are coordinated by
 * bgwLoadGraphs, which starts both chart workers and waits on two ManualResetEvents that the
 * charts' completion handlers set. Open must supply the company id before any query runs, and
 * while the save button is enabled, tab switches and chart loads are refused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ElnoRa;
using ElnoRa.Chart.Pie;
using ElnoRa.Chart.Xy;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.Plan;
using ElnoRa.Data.Alridex.Ship;
using NormeLin;
using NormeLin.Plm.Ship.Carriage;
using Jalvavel.Forms.Data;

using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;

namespace Jalvavel.Forms.Plm.Analysis
{
    public sealed class FormShipAnalysisManager : FormStandardManager<FormShipAnalysis>
    {
        #region ATTRIBUTS
        /// <summary>
        /// Unit label placed into the status line: "Kg" in metric mode, otherwise the converter's
        /// own unit label.
        /// </summary>
        string spUnitFullStr = "";
        /// <summary>
        /// Composite format for the carriage status line; it is filled with the carriage count,
        /// total gross, total tare and the unit label, in that order.
        /// </summary>
        string spUnitLibStr = "";
        /// <summary>
        /// Company id parsed from the key in Open; every carriage, shipment-by-status and chart
        /// query is filtered by it.
        /// </summary>
        Int32 spCpyId;

        /// <summary>
        /// Re-entrancy guard for LoadControls, which changes the selected tab and so raises the
        /// tab-changed event that calls LoadControls again.
        /// </summary>
        Boolean isForm = false;
        /// <summary>
        /// True between a grid's BeginLoadDataAuto and LoadDataAutoCompleted; it stops a second
        /// grid load from starting and keeps the UI locked.
        /// </summary>
        Boolean isAutoLoad = false;

        /// <summary>
        /// Converts and formats weights for display, with two decimals, in the unit set by
        /// Param.Unite.
        /// </summary>
        UnitConverter sp_UnitConverter;
        DockPanel dockPnlChart1;
        DockPanel dockPnlChart2;

        /// <summary>
        /// Signalled when chart 1 or chart 2 finishes; the coordinating worker waits on both.
        /// </summary>
        ManualResetEvent bgwEvent1;
        ManualResetEvent bgwEvent2;
        /// <summary>
        /// Non-null only while bgwLoadGraphs is running; the chart completion handlers test it to
        /// decide whether they may re-enable the graphics button themselves.
        /// </summary>
        WaitHandle[] bgwHandles;

        /// <summary>
        /// Charts are created once, on first build, and then reused and refilled on later loads.
        /// </summary>
        PieChart chart1 = null;
        XyChart chart2 = null;

        #endregion
        #region CONSTRUCTEUR

        /// <summary>
        /// Sets up a view-only screen: the key field is editable for lookup, new and delete are
        /// disabled, grid columns are built and the carriage level is selected before any event is
        /// hooked. The graphics toggle is restored from configuration, defaulting to true.
        /// </summary>
        public FormShipAnalysisManager()
        {
            this.form.ecCle0.Enabled = true;
            this.form.ecCle0.ReadOnly = false;

            this.form.ecCle1.AutoCreation = false;

            this.DisableBtnNew = true;
            this.DisableBtnDelete = true;

            Table();

            this.form.spTabStrip1.SelectedTab = this.form.btnLevelCarriage;

            this.form.bgwChart1.ClearChart();
            // The pie chart has no interval choice, so its combo is hidden; chart 2 keeps its
            // combo for day, week and month.
            this.form.bgwChart1.ComboList.Visible = false;
            this.form.bgwChart2.ClearChart();

            this.form.btnGraphics.Checked = Boolean.Parse(SpConfiguration.GetAttribute("PLM.FormShipAnalysis", "DockPnl", true));

            // Allows the period to have an open start date and shows a button for the current
            // period.
            this.form.periodToolBar1.KeepFreeStartDate = true;
            this.form.periodToolBar1.ShowCurrentButton = true;

            this.sp_UnitConverter = new UnitConverter();
            this.sp_UnitConverter.SP_Unite = Param.Unite;
            this.sp_UnitConverter.SP_Nb_Decimale = 2;
            this.sp_UnitConverter.SP_Type = MeasurementType.Weight;

            // Builds display strings once, so every later load reuses the translated labels and
            // unit.
            this.spUnitFullStr = this.sp_UnitConverter.SP_Unite == Unite.Metric ? "Kg" : this.sp_UnitConverter.sLibUnit();
            this.spUnitLibStr = "{0} " + Traduction.TradWord("palettes") + " - {1} " + Traduction.TradWord("colis") + " - {2} " + Traduction.TradWord("poids") + " {3} " + Traduction.TradWord("d'emballage1");
        }

        #endregion
        #region METHODES PROTEGEES

        /// <summary>
        /// Subscribes to the tab strip, toolbar, period, grid and worker events; UnhandleEvents
        /// detaches exactly the same set, so a handler added here must be removed there too.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            // Bordereau

            this.form.spTabStrip1.SelectedTabChanged += this.tabStrip_SelectedTabChanged;
            this.form.spTabStrip1.SelectedTabChanging += this.tabStrip_SelectedTabChanging;
            this.form.btnGraphics.CheckedChanged += this.btnGraphics_CheckedChanged;
            this.form.btnRefresh.Click += this.btnRefresh_Click;

            this.form.periodToolBar1.StartDateChanged += this.periodToolBar_StartDateChanged;
            this.form.periodToolBar1.EndDateChanged += this.periodToolBar_EndDateChanged;
            this.form.periodToolBar1.FindButtonClick += this.periodToolBar_FindButtonClick;

            this.form.periodSelector.ValueChanged += this.periodSelector_ValueChanged;

            // Carriage

            this.form.bsCarriageTable.CurrentItemChanged += this.carriageTable_CurrentItemChanged;

            this.form.dgvCarriages.BeginLoadDataAuto += this.dgvCarriages_BeginLoadDataAuto;
            this.form.dgvCarriages.LoadingDataAuto += this.dgvCarriages_LoadingDataAuto;
            this.form.dgvCarriages.LoadDataAutoCompleted += this.dgvCarriages_LoadDataAutoCompleted;

            // Shipment

            this.form.dgvShipments.BeginLoadDataAuto += this.dgvShipments_BeginLoadDataAuto;
            this.form.dgvShipments.LoadingDataAuto += this.dgvShipments_LoadingDataAuto;
            this.form.dgvShipments.LoadDataAutoCompleted += this.dgvShipments_LoadDataAutoCompleted;

            // Charts

            this.form.bgwLoadGraphs.DoWork += this.bgwLoadGraphs_DoWork;
            this.form.bgwLoadGraphs.RunWorkerCompleted += this.bgwLoadGraphs_RunWorkerCompleted;

            this.form.bgwChart1.DoWork += this.bgwChart1_DoWork;
            this.form.bgwChart1.RunWorkerCompleted += this.bgwChart1_RunWorkerCompleted;

            this.form.bgwChart2.DoWork += this.bgwChart2_DoWork;
            this.form.bgwChart2.RunWorkerCompleted += this.bgwChart2_RunWorkerCompleted;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // Bordereau

            this.form.spTabStrip1.SelectedTabChanged -= this.tabStrip_SelectedTabChanged;
            this.form.spTabStrip1.SelectedTabChanging -= this.tabStrip_SelectedTabChanging;
            this.form.btnGraphics.CheckedChanged -= this.btnGraphics_CheckedChanged;
            this.form.btnRefresh.Click -= this.btnRefresh_Click;

            this.form.periodToolBar1.StartDateChanged -= this.periodToolBar_StartDateChanged;
            this.form.periodToolBar1.EndDateChanged -= this.periodToolBar_EndDateChanged;
            this.form.periodToolBar1.FindButtonClick -= this.periodToolBar_FindButtonClick;

            this.form.periodSelector.ValueChanged -= this.periodSelector_ValueChanged;

            // Carriage

            this.form.bsCarriageTable.CurrentItemChanged -= this.carriageTable_CurrentItemChanged;

            this.form.dgvCarriages.BeginLoadDataAuto -= this.dgvCarriages_BeginLoadDataAuto;
            this.form.dgvCarriages.LoadingDataAuto -= this.dgvCarriages_LoadingDataAuto;
            this.form.dgvCarriages.LoadDataAutoCompleted -= this.dgvCarriages_LoadDataAutoCompleted;

            // Shipment

            this.form.dgvShipments.BeginLoadDataAuto -= this.dgvShipments_BeginLoadDataAuto;
            this.form.dgvShipments.LoadingDataAuto -= this.dgvShipments_LoadingDataAuto;
            this.form.dgvShipments.LoadDataAutoCompleted -= this.dgvShipments_LoadDataAutoCompleted;

            // Charts

            this.form.bgwLoadGraphs.DoWork -= this.bgwLoadGraphs_DoWork;
            this.form.bgwLoadGraphs.RunWorkerCompleted -= this.bgwLoadGraphs_RunWorkerCompleted;

            this.form.bgwChart1.DoWork -= this.bgwChart1_DoWork;
            this.form.bgwChart1.RunWorkerCompleted -= this.bgwChart1_RunWorkerCompleted;

            this.form.bgwChart2.DoWork -= this.bgwChart2_DoWork;
            this.form.bgwChart2.RunWorkerCompleted -= this.bgwChart2_RunWorkerCompleted;
        }

        /// <summary>
        /// Runs once the form is shown: dock panels are looked up before their visibility is
        /// applied, and the period toolbar is linked to the selector before the first load of the
        /// grid and, if the toggle is on, the charts.
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();

            // Bordereau

            this.BuildDockPanels();

            this.ShowHideCharts();

            // Period toolbar

            this.form.periodToolBar1.PeriodSelector = this.form.periodSelector;

            // Carriages, shipments and charts

            this.LoadControls(true);
        }

        protected override void Open(String Key)
        {
            // Convert.ToInt32 throws on a non-numeric key; it must run before base.Open, which may
            // trigger loads that use spCpyId.
            this.spCpyId = Convert.ToInt32(Key);

            base.Open(Key);
        }

        /// <summary>
        /// Méthode qui s'exécute avant la fermeture du formulaire.
        /// </summary>
        protected override void BeforeClose()
        {
            base.BeforeClose();

            // Stops running chart workers before the form closes, then saves the graphics toggle
            // state.
            this.bgwLoadAbort();

            SpConfiguration.SetAttribute("PLM.FormShipAnalysis.DockPnl", this.form.btnGraphics.Checked.ToString(), true);
        }
        #endregion

        #region METHODES PRIVEES

        // GENERAL

        private void Table()
        {
            // Builds the fixed column sets of both grids; called once from the constructor.
            BuildShipAnalysisColumns.Carriage(this.form.dgvCarriages);
            BuildShipAnalysisColumns.Shipment(this.form.dgvShipments);
        }

        #endregion

        #region PANELS

        /// <summary>
        /// Resolves the dock panels hosting the two chart panels; if the docking extender has no
        /// properties for a panel, its field stays null and ShowHideCharts skips it.
        /// </summary>
        private void BuildDockPanels()
        {
            // Chart1

            this.dockPnlChart1 = null;

            SpDockingExtenderProperties dockingExtenderProperties = this.form.spDockingExtender.GetSpDockProperties(this.form.pnlChart1);

            if (dockingExtenderProperties != null)
                if (this.dockPnlChart1 == null)
                    this.dockPnlChart1 = dockingExtenderProperties.DockPanel;

            // Chart2

            this.dockPnlChart2 = null;

            dockingExtenderProperties = this.form.spDockingExtender.GetSpDockProperties(this.form.pnlChart2);

            if (dockingExtenderProperties != null)
                if (this.dockPnlChart2 == null)
                    this.dockPnlChart2 = dockingExtenderProperties.DockPanel;
        }

        /// <summary>
        /// Shows or hides both chart panels to match the graphics toggle.
        /// </summary>
        private void ShowHideCharts()
        {
            if (this.dockPnlChart1 != null)
                this.dockPnlChart1.SetVisibility(this.form.btnGraphics.Checked);

            if (this.dockPnlChart2 != null)
                this.dockPnlChart2.SetVisibility(this.form.btnGraphics.Checked);
        }

        #endregion

        #region LOAD CONTROLS

        /// <summary>
        /// Charge les différents contrôles du formulaire
        /// </summary>
        /// <param name="isPreLoading">Indique si les graphiques doivent aussi être chargés</param>
        /// <param name="isDateChanged">Indique qu'un changement de date a eu lieu</param>
        private void LoadControls(Boolean isPreLoading, Boolean isDateChanged = false)
        {
            // Ne pas recharger l'interface
            if (this.isForm)
                return;

            // Set before the tab may be switched below, so that the resulting SelectedTabChanged
            // call returns at once instead of loading twice; it is cleared at the end.
            this.isForm = true;

            // En cas de changement de date, revenir au niveau des palettes
            if (isDateChanged)
                if (this.form.spTabStrip1.SelectedTab == this.form.btnLevelShipment)
                    this.form.spTabStrip1.SelectedTab = this.form.btnLevelCarriage;

            // Charger la grille carriages
            if (this.form.spTabStrip1.SelectedTab == this.form.btnLevelCarriage)
                this.Carriages();
            // Sinon charger la grille cartons
            else if (this.form.spTabStrip1.SelectedTab == this.form.btnLevelShipment)
                this.Shipments();

            // Charger les graphiques
            if (isPreLoading)
                this.LoadCharts();

            this.isForm = false;
        }
        #endregion

        #region CARRIAGES

        /// <summary>
        /// Charge la grille sur les palettes
        /// </summary>
        private void Carriages()
        {
            // Skipped while any grid load is in progress; the grid raises the Begin, Loading and
            // Completed events handled below.
            if (!this.isAutoLoad) this.form.dgvCarriages.LoadDataAuto();
        }

        /// <summary>
        /// When the user moves to another carriage, outside grid processing, the shipment tab's
        /// SelectedElement is cleared, since its shipments belonged to the former carriage.
        /// </summary>
        private void carriageTable_CurrentItemChanged(Object sender, EventArgs e)
        {
            if (!this.form.dgvCarriages.IsProcessing)
                this.form.btnLevelShipment.SelectedElement = "";
        }

        private void dgvCarriages_BeginLoadDataAuto(Object sender, BeginLoadDataAutoEventArgs e)
        {
            this.isAutoLoad = true;

            this.UiStateChanged();
        }

        private void dgvCarriages_LoadingDataAuto(Object sender, LoadingDataAutoEventArgs e)
        {
            // Keeps carriages whose package status type lies between Pending ({0}) and Prepared
            // ({1}) inclusive; a carriage with no matching status row counts as type 0 through
            // IFNULL. The period toolbar's dates bound the query.
            Carriage_Table ct = Carriage_Factory.GetByCpyId(this.spCpyId, String.Format("LEFT JOIN peu_package_status ON pks_id = pal_status WHERE IFNULL(pks_type, 0) <= {1} AND IFNULL(pks_type, 0) >= {0}", (Int32)PackageStatus.Pending, (Int32)PackageStatus.Prepared), this.form.periodToolBar1.StartDate, this.form.periodToolBar1.EndDate, true);

            e.DataSource = ct;
        }

        private void dgvCarriages_LoadDataAutoCompleted(Object sender, LoadDataAutoCompletedEventArgs e)
        {
            // The lock is released before the totals are computed, so a null or foreign data
            // source still unlocks the UI.
            this.isAutoLoad = false;

            this.UiStateChanged();

            Carriage_Table carriageTable = e.DataSource as Carriage_Table;

            if (carriageTable != null)
            {
                Int32 NbrCarriage = carriageTable.Count;
                // Weights are computed over the column, divided by 1000, rounded to two decimals
                // and passed through the converter; a value of 2500 becomes 2.5 before conversion
                // to the display unit.
                Double TotalGross = Double.Parse(this.sp_UnitConverter.SetVal(ValvoNia.Base.Tools.Math.Round(carriageTable.Compute(Carriage_Table.COL_GROSS_WEIGHT, "").ToDouble() / 1000, 2, false)));
                Double TotalTare = Double.Parse(this.sp_UnitConverter.SetVal(ValvoNia.Base.Tools.Math.Round(carriageTable.Compute(Carriage_Table.COL_TARE_WEIGHT, "").ToDouble() / 1000, 2, false)));

                StringBuilder stringBuilder = new StringBuilder();
                // For example 12 carriages, 2.5 gross and 0.3 tare in metric mode fill the format
                // as 12, 2.5, 0.3 and "Kg".
                stringBuilder.AppendFormat(this.spUnitLibStr, NbrCarriage, TotalGross, TotalTare, this.spUnitFullStr);

                this.SetStateString(stringBuilder.ToString());
            }
        }

        #endregion

        #region SHIPMENTS

        /// <summary>
        /// Charge la grille sur les cartons (tout)
        /// </summary>
        private void Shipments()
        {
            // Same guard as Carriages: no shipment load starts while a grid is already loading.
            if (!this.isAutoLoad) this.form.dgvShipments.LoadDataAuto();
        }

        private void dgvShipments_BeginLoadDataAuto(Object sender, BeginLoadDataAutoEventArgs e)
        {
            this.isAutoLoad = true;

            this.UiStateChanged();
        }

        private void dgvShipments_LoadingDataAuto(Object sender, LoadingDataAutoEventArgs e)
        {
            // With no current carriage row the data source is left unset; a row not bound to a
            // Carriage_Row is queried with id -1.
            if (this.form.dgvCarriages.CurrentRow != null)
            {
                Int32 carId = -1;

                Carriage_Row cr = this.form.dgvCarriages.CurrentRow.DataBoundItem as Carriage_Row;

                if (cr != null)
                    carId = cr.CAR_ID.ToInt32();

                NormeLin.Plm.Ship.Shipment.Shipment_Table dt = NormeLin.Plm.Ship.Shipment.Shipment_Factory.GetByCarId(carId, true, false);
                e.DataSource = dt;
            }
        }

        /// <summary>
        /// Only releases the lock; unlike carriages, no status line is written for shipments.
        /// </summary>
        private void dgvShipments_LoadDataAutoCompleted(Object sender, LoadDataAutoCompletedEventArgs e)
        {
            this.isAutoLoad = false;

            this.UiStateChanged();
        }

        /// <summary>
        /// Loads only the grid of the newly selected level; charts are not reloaded on a tab
        /// switch.
        /// </summary>
        private void tabStrip_SelectedTabChanged(Object sender, SelectedTabChangedEventArgs e)
        {
            this.LoadControls(false);
        }

        private void tabStrip_SelectedTabChanging(Object sender, SelectedTabChangingEventArgs e)
        {
            // A tab switch is refused while the save button is enabled, so pending edits are never
            // lost by changing level.
            e.Cancel = this.form.tsBtnSave.Enabled;
        }

        private void UiStateChanged()
        {
            // The ribbon tab, period toolbar and tab strip are enabled only when no grid is
            // loading and nothing waits to be saved.
            Boolean enabled = !this.isAutoLoad && !this.form.tsBtnSave.Enabled;

            this.RibbonToolPanel.TabEnabled = this.form.periodToolBar1.Enabled = this.form.spTabStrip1.Enabled = enabled;
        }

        /// <summary>
        /// Reloads the current grid and the charts.
        /// </summary>
        private void btnRefresh_Click(Object sender, EventArgs e)
        {
            this.LoadControls(true);
        }

        /// <summary>
        /// Applies the new visibility, then loads the charts; LoadCharts returns at once when the
        /// toggle is off.
        /// </summary>
        private void btnGraphics_CheckedChanged(Object sender, EventArgs e)
        {
            this.ShowHideCharts();

            this.LoadCharts();
        }

        #endregion

        #region PERIOD

        /// <summary>
        /// A date search reloads grid and charts and, through isDateChanged, drops back to carriage
        /// level, since shipments depend on a carriage from the old period.
        /// </summary>
        private void periodToolBar_FindButtonClick(Object sender, EventArgs e)
        {
            this.LoadControls(true, true);
        }

        private void periodSelector_ValueChanged(Object sender, EventArgs e)
        {
            // A Null selector value means no period is chosen, so nothing is reloaded.
            if (this.form.periodSelector.Value != CalendarView.Null)
                this.LoadControls(true, true);
        }

        private void periodToolBar_StartDateChanged(Object sender, EventArgs e)
        {
        }

        private void periodToolBar_EndDateChanged(Object sender, EventArgs e)
        {
        }

        #endregion

        #region CHARTS

        /// <summary>
        /// Refused when edits are pending, charts are hidden or a coordinated load is already
        /// running. Both buttons are disabled until bgwLoadGraphs completes, and both events are
        /// cleared before the worker starts so that stale signals cannot end its wait early.
        /// </summary>
        private void LoadCharts()
        {
            if (this.form.tsBtnSave.Enabled || !this.form.btnGraphics.Checked)
                return;

            if (this.form.bgwLoadGraphs.IsBusy)
                return;

            this.form.btnRefresh.Enabled = this.form.btnGraphics.Enabled = false;

            if (this.bgwEvent1 == null)
                this.bgwEvent1 = new ManualResetEvent(false);
            else
                this.bgwEvent1.Reset();

            if (this.bgwEvent2 == null)
                this.bgwEvent2 = new ManualResetEvent(false);
            else
                this.bgwEvent2.Reset();

            this.form.bgwLoadGraphs.RunWorkerAsync();
        }

        /// <summary>
        /// Aborts each busy chart worker, then asks the coordinating worker to cancel.
        /// </summary>
        private void bgwLoadAbort()
        {
            this.bgwLoadAbort(this.form.bgwChart1);
            this.bgwLoadAbort(this.form.bgwChart2);

            if (this.form.bgwLoadGraphs.IsBusy)
                this.form.bgwLoadGraphs.CancelAsync();
        }

        private void bgwLoadAbort(BackgroundWorkerChart bgwChart)
        {
            if (bgwChart.IsBusy)
                bgwChart.AbortLoading();
        }

        /// <summary>
        /// Runs on a worker thread: asks each chart to load, then blocks until both completion
        /// events are set or 30 seconds pass, whichever comes first. After a timeout the buttons
        /// are still re-enabled in RunWorkerCompleted.
        /// </summary>
        private void bgwLoadGraphs_DoWork(Object sender, DoWorkEventArgs e)
        {
            this.form.bgwChart1.LoadChart(true);

            this.form.bgwChart2.LoadChart(true);

            this.bgwHandles = new[] { this.bgwEvent1, this.bgwEvent2 };

            WaitHandle.WaitAll(this.bgwHandles, 30000);
        }

        private void bgwLoadGraphs_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            this.form.btnRefresh.Enabled = this.form.btnGraphics.Enabled = true;

            // Clearing the handles lets later single-chart loads, from the interval combo,
            // re-enable the graphics button themselves.
            this.bgwHandles = null;
        }

        private void bgwChart1_DoWork(Object sender, DoWorkEventArgs e)
        {
            // The query and chart update are marshalled to the UI thread through the panel's
            // Invoke, which blocks this worker until BuildChart1 returns.
            if (this.bgwEvent1 != null)
                this.bgwEvent1.Reset();

            this.form.pnlPrincipal.Invoke(new Action(this.BuildChart1));
        }

        private void bgwChart1_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            // Setting the event releases the coordinator's wait; the button is re-enabled here
            // only when no coordinated load owns it.
            if (this.bgwEvent1 != null)
                this.bgwEvent1.Set();

            // Ne pas réactiver le btnsGraphics si pt évènement
            if (this.bgwHandles == null)
                this.form.btnGraphics.Enabled = true;
        }

        /// <summary>
        /// Same pattern as chart 1: reset its event, then build on the UI thread.
        /// </summary>
        private void bgwChart2_DoWork(Object sender, DoWorkEventArgs e)
        {
            if (this.bgwEvent2 != null)
                this.bgwEvent2.Reset();

            this.form.pnlPrincipal.Invoke(new Action(this.BuildChart2));
        }

        /// <summary>
        /// Same as chart 1: signal the coordinator, and re-enable the button only outside a
        /// coordinated load.
        /// </summary>
        private void bgwChart2_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.bgwEvent2 != null)
                this.bgwEvent2.Set();

            // Ne pas réactiver le btnsGraphics si pt évènement
            if (this.bgwHandles == null)
                this.form.btnGraphics.Enabled = true;
        }

        /// <summary>
        /// Fills the pie with one slice per distinct carriage status, labelled by the trimmed
        /// status text and sized by its count. A null reader yields an empty list, which clears the
        /// chart.
        /// </summary>
        private void BuildChart1()
        {
            if (this.chart1 == null)
            {
                this.chart1 = new PieChart();
                this.form.bgwChart1.Chart2.SetChart(this.chart1, false);
            }

            this.chart1.Title = Traduction.TradWord("Status colis");

            List<PiePoint> values = new List<PiePoint>();

            System.Data.Common.DbDataReader dr = Carriage_Factory.GetDistinctCarriageCount(this.spCpyId, PackageStatus.Pending, this.form.periodToolBar1.StartDate, this.form.periodToolBar1.EndDate);

            if (dr != null)
            {
                try
                {
                    while (dr.Read())
                    {
                        PiePoint pp = new PiePoint(Convert.ToString(dr[Carriage_Table.COL_PAL_STATUS]).Trim(),
                                                       dr[Carriage_Table.COL_NB].ToInt32());

                        values.Add(pp);
                    }
                }
                finally
                {
                    // The reader is closed and disposed in finally, so a failure while reading
                    // does not leave it open.
                    dr.Close();
                    dr.Dispose();
                    dr = null;
                }
            }

            this.chart1.SetPoints(values);
        }

        /// <summary>
        /// Fills two series per interval, net weight and package count, for the company and period;
        /// without a selected interval both series are set empty.
        /// </summary>
        private void BuildChart2()
        {
            if (this.chart2 == null)
            {
                this.chart2 = new XyChart(null, false, true, false, DateTimeDisplay.DateHour);
                this.form.bgwChart2.Chart2.SetChart(this.chart2, false);
            }

            // Populates the interval combo on the first call only.
            this.BuildComboList(this.form.bgwChart2.ComboList);

            List<DateTimeXyPoint> dtWeightPoint = new List<DateTimeXyPoint>();
            List<DateTimeXyPoint> dtNbrPoint = new List<DateTimeXyPoint>();

            if (this.form.bgwChart2.ComboList.SelectedItem != null)
            {
                String selectedInterval = ((ComboItem)this.form.bgwChart2.ComboList.SelectedItem).Text;

                // The index is cast straight to CalendarView, so the combo order Day, Week, Month
                // must match the enum values.
                CalendarView view = (CalendarView)this.form.bgwChart2.ComboList.SelectedIndex;
                // The format gives the year followed by day of year, week number or month number,
                // as one integer per interval group.
                String format = view == CalendarView.Day ? "%Y%j" : view == CalendarView.Week ? "%Y%v" : "%Y%m";

                System.Data.Common.DbDataReader dr = Carriage_Factory.GetCarriageWeightGroupByInterval(this.spCpyId, PackageStatus.Pending, format, this.form.periodToolBar1.StartDate, this.form.periodToolBar1.EndDate);

                if (dr != null)
                {
                    try
                    {
                        while (dr.Read())
                        {
                            Int32 date = dr["DATE"].ToInt32();
                            // Day keys carry three digits after the year, week and month keys two,
                            // so the year is the key divided by 1000 or 100.
                            Int32 factor = view == CalendarView.Day ? 1000 : 100;
                            // Rebuilds the interval start from January 1 of that year. Day
                            // Y*1000+45 adds 44 days, giving day 45; week Y*100+10 adds 9*7+1 = 64
                            // days; month Y*100+3 adds 2 months, giving March 1.
                            DateTime dt = new DateTime(date / factor, 1, 1);

                            // Back to the date selected
                            if (view == CalendarView.Day)
                                dt = dt.AddDays(date - factor * dt.Year - 1);
                            else if (view == CalendarView.Week)
                                dt = dt.AddDays((date - factor * dt.Year - 1) * 7 + 1);
                            else
                                dt = dt.AddMonths(date - factor * dt.Year - 1);

                            // A null field gives a null string and a DBNull gives an empty one;
                            // both fail TryParse, so that point is skipped rather than plotted as
                            // zero.
                            if (Double.TryParse((dr["NET_WEIGHT"] == null ? null : dr["NET_WEIGHT"].ToString()), out Double values))
                            {
                                // Same scaling as the carriage totals: divided by 1000, rounded to
                                // two decimals and converted to the display unit.
                                Double weight = Double.Parse(this.sp_UnitConverter.SetVal(ValvoNia.Base.Tools.Math.Round(values / 1000, 2, false)));
                                dtWeightPoint.Add(new DateTimeXyPoint(dt, weight));
                            }

                            if (Double.TryParse((dr["Nb"] == null ? null : dr["Nb"].ToString()), out values))
                            {
                                dtNbrPoint.Add(new DateTimeXyPoint(dt, values));
                            }
                        }
                    }
                    finally
                    {
                        dr.Close();
                        dr.Dispose();
                        dr = null;
                    }
                }
            }

            // The first call sets the weight series; the second adds the package-count series with
            // its extra options.
            this.chart2.SetPoints(Traduction.TradWord("Poids net (Kg)"), dtWeightPoint, ChartMeasure.WeightKilo);
            this.chart2.SetPoints(Traduction.TradWord("Nb colis"), dtNbrPoint, ChartMeasure.WeightKilo, true, PointsType.Normal);
        }

        /// <summary>
        /// Ajoute la liste des intervalle dans la combobox
        /// </summary>
        private void BuildComboList(ComboBoxItem cb)
        {
            // Adds Day, Week and Month only when the combo is empty, selects Week as the default
            // and hooks the selection handler once, so repeated builds do not add duplicate
            // handlers.
            if (cb.Items.Count == 0)
            {
                ComboItem ciDay = new ComboItem(Traduction.TradWord("Jour"));

                ciDay.Value = CalendarView.Day;

                ComboItem ciWeek = new ComboItem(Traduction.TradWord("Semaine"));
                ciWeek.Value = CalendarView.Week;

                ComboItem ciMonth = new ComboItem(Traduction.TradWord("Mois"));
                ciMonth.Value = CalendarView.Month;

                cb.Items.Add(ciDay);
                cb.Items.Add(ciWeek);
                cb.Items.Add(ciMonth);

                cb.SelectedItem = ciWeek;

                cb.SelectedIndexChanged += this.cbo_SelectedIndexChanged;
            }
        }

        private void cbo_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // A change made while chart 2 is loading is ignored; otherwise the button is disabled
            // and chart 2 reloads alone, and its completion handler re-enables the button because
            // no coordinated load is running.
            if (!this.form.bgwChart2.IsBusy)
            {
                this.form.btnGraphics.Enabled = false;
                this.form.bgwChart2.LoadChart(true);
            }
        }

        #endregion
    }
}
