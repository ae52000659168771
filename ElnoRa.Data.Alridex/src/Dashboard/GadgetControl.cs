/*
 * Shows one dashboard gadget, either as a chart or, for the Histogram gadget type, as an indicator
 * panel, and reloads it whenever its filters or dates change. LoadGadget applies the saved and
 * default settings and calls UpdateGadget. UpdateGadget picks the display and calls RefreshGadget
 * or RefreshGadgetIndicator, which turn the gadget's value rows into one shared GadgetLoaderArgs.
 * RunGadgetLoader runs a GadgetLoader on background tasks, then hands the result to DisplayResult
 * on the UI synchronization context, and DisplayFilterText writes the filter summary and series
 * texts. The cancellation token, the wait event and the loader arguments are fields shared by
 * these steps, and each one is reset when a load ends.
 */
using DevComponents.DotNetBar;
using ElnoRa.Chart;
using ElnoRa.Chart.Xy;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.TradCombos;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Plm.Analysis.DashboardGadget;
using NormeLin.Plm.Analysis.Filters;
using NormeLin.Plm.Analysis.Gadget;
using NormeLin.Plm.Analysis.GadgetFilter;
using NormeLin.Plm.Analysis.GadgetRegroup;
using NormeLin.Plm.Analysis.GadgetValues;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm.Analysis;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GadgetType = ValvoNia.Base.Enums.GadgetType;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Data.Alridex.Dashboard
{
    [DesignTimeVisible(false)]
    public class GadgetControl : SpUserControl
    {
        #region Variables
        /// <summary>
        /// Keys into m_Settings.Filters: having both date keys means a start/end range, and the
        /// period key means a period filter; DisplayFilterText checks either case to decide whether
        /// the navigation buttons may show.
        /// </summary>
        private const int StartDateFilterKey = 1;
        private const int EndDateFilterKey = 2;
        private const int PeriodFilterKey = 7;

        private string m_Name;
        /// <summary>
        /// Company id passed to the loader, the settings config and the filter value lookups; it
        /// stays -1 until a constructor sets it.
        /// </summary>
        private int m_CpyId = -1;
        /// <summary>
        /// Set once by LoadGadget; UpdateGadget refuses to run until it is true, and Dispose clears
        /// it.
        /// </summary>
        private bool m_Loaded;
        private IGadgetData m_Data;
        private DashboardManagerControl m_DashboardManagerControl;
        private DashboardGadget_Row m_Dga;
        private Gadget_Row m_Gad;
        private bool m_SettingIsOpen;
        private GadgetSetting m_Settings;
        /// <summary>
        /// Set by the previous/next navigation handlers and passed to the loader as
        /// SuspendPeriodCalc; DisplayResult clears it after each load.
        /// </summary>
        private bool m_Reset;
        /// <summary>
        /// True only while RefreshGadget builds a comparison series, so SetGadgetDatas marks only
        /// that series with CreatingComparison.
        /// </summary>
        private bool m_DoingComparison;
        private GadgetComparisonCollection m_ComparisonList;

        private GadgetLoader m_GadgetLoader;
        /// <summary>
        /// Built lazily by the refresh methods during one load, then set back to null on success,
        /// error or display so the next load starts empty.
        /// </summary>
        private GadgetLoaderArgs m_GadgetLoaderArgs;
        /// <summary>
        /// Recreated by UpdateGadget for each load and set to null by the final continuation in
        /// RunGadgetLoader once the load ends.
        /// </summary>
        private CancellationTokenSource tokenCancel;
        /// <summary>
        /// Signalled when the loader completes or on cancel; the outer load task blocks on it, so
        /// it decides when that task stops waiting.
        /// </summary>
        private ManualResetEvent settings_IsCanceledEvent;
        /// <summary>
        /// Non-null only after a GadgetInvalidParametersException during a refresh;
        /// DisplayFilterText then hides the navigation buttons and writes no filter text.
        /// </summary>
        private string m_OutputMessage;
        /// <summary>
        /// Point list of the comparison series, captured from RecGadgetComparison_PointListChanged.
        /// </summary>
        private IPointList m_Plist1;
        /// <summary>
        /// Point list of the main series, captured from RecGadgetControl_PointListChanged and used
        /// to align XyChart points in DisplayResult.
        /// </summary>
        private IPointList m_Plist2;
        /// <summary>
        /// True from construction until the first DisplayFilterText, which keeps the navigation
        /// buttons hidden on the first load only.
        /// </summary>
        private bool m_LoadingFirstTime;
        private CompletedEventHandler m_CompletedEvent;

        private IContainer components;
        private ButtonX btStatus;
        private ElnoRa.Chart.ChartControl chartControl1;
        private GadgetSettingControl gadgetSettingControl1;
        private GadgetIndicator gadgetIndicatorControl;
        internal PanelEx pnlGadget;
        internal PanelEx pnlFilter;
        #endregion

        #region Signals
        public Gadget_Row GadgetRow
        {
            get { return m_Gad; }
        }
        public DashboardManagerControl DashboardManagerControl
        {
            get { return m_DashboardManagerControl; }
        }
        internal IGadgetData Data
        {
            get { return m_Data; }
        }
        public bool SettingIsOpen
        {
            get { return m_SettingIsOpen; }
            set
            {
                // Acts only on a real change, so setting the same value again neither re-registers
                // nor moves focus.
                if (m_SettingIsOpen != value)
                {
                    m_SettingIsOpen = value;
                    if (m_SettingIsOpen)
                    {
                        // Opening registers this control as the manager's current setting gadget;
                        // closing does not clear that registration.
                        if (DashboardManagerControl != null)
                            this.DashboardManagerControl.CurrentGadgetSetting = this;
                    }
                    this.SuspendLayout();
                    // The gadget panel and the setting control fill the same area, so exactly one
                    // of them is visible.
                    pnlGadget.Visible = !m_SettingIsOpen;
                    gadgetSettingControl1.Visible = m_SettingIsOpen;
                    this.ResumeLayout();
                    if (m_SettingIsOpen)
                        gadgetSettingControl1.Focus();
                }
            }
        }
        public bool ChartLoaded
        {
            get { return m_Loaded; }
        }

        public GadgetSetting GetSetting
        {
            get { return m_Settings; }
        }
        public event CompletedEventHandler Completed
        {
            add
            {
                // Lock-free add: Delegate.Combine builds a new delegate, and CompareExchange
                // stores it only if no other thread replaced the field since it was read;
                // otherwise the loop retries with the newer value.
                CompletedEventHandler originalValue;
                CompletedEventHandler newValue;
                do
                {
                    originalValue = m_CompletedEvent;
                    newValue = (CompletedEventHandler)Delegate.Combine(originalValue, value);
                }
                while (originalValue != System.Threading.Interlocked.CompareExchange(ref m_CompletedEvent, newValue, originalValue));
            }
            remove
            {
                // Same retry loop as add, using Delegate.Remove, so concurrent subscribe and
                // unsubscribe calls never lose a handler.
                CompletedEventHandler originalValue;
                CompletedEventHandler oldValue;
                do
                {
                    originalValue = m_CompletedEvent;
                    oldValue = (CompletedEventHandler)Delegate.Remove(originalValue, value);
                }
                while (originalValue != System.Threading.Interlocked.CompareExchange(ref m_CompletedEvent, oldValue, originalValue));
            }
        }
        public DashboardGadget_Row DashboardGadgetRow
        {
            get { return m_Dga; }
        }
        #endregion

        #region Internal methods
        /// <summary>
        /// Shared setup for both public constructors: both displays start hidden until UpdateGadget
        /// picks one, and the comparison list is loaded and translated once for naming comparison
        /// series and legends.
        /// </summary>
        private GadgetControl()
        {
            InitializeComponent();
            SetStyle(ControlStyles.Selectable, true);
            this.TabStop = true;
            gadgetIndicatorControl.Visible = false;
            chartControl1.Visible = false;
            m_ComparisonList = GadgetComparisonCollection.GetAll();
            m_ComparisonList.DoTrad();
        }

        /// <summary>
        /// Standalone mode with no dashboard manager, so settings config is neither loaded in
        /// LoadGadget nor saved in Dispose, and the settings strip and panel borders are hidden.
        /// </summary>
        public GadgetControl(int cpyId,int dgaId) : this()
        {
            m_CpyId = cpyId;
            m_Dga = DashboardGadget_Factory.GetById(dgaId).GetFirst();
            m_LoadingFirstTime = true;
            // When no dashboard gadget row matches dgaId, the gadget row, data and settings stay
            // null and the control is left unconfigured.
            if (m_Dga != null)
            {
                // Ids that do not convert fall back to 0.
                m_Gad = Gadget_Factory.GetById(m_Dga.GAD_ID.ToInt32(0)).GetFirst();
                m_Data = GadgetData.GetById(m_Gad.GAD_ID.ToInt32(0));
                SP_Traduction.TradControlRecursive(chartControl1);
                btStatus.Visible = false;
                pnlGadget.Style.Border = eBorderType.None;
                pnlFilter.Style.Border = eBorderType.None;
                m_Settings = new GadgetSetting();
                HideFilterLabels();
            }
        }

        /// <summary>
        /// Hosted mode: the control shares the manager's data tables, and the manager's presence
        /// enables config load and save.
        /// </summary>
        internal GadgetControl(int cpyId, DashboardManagerControl dashboardManagerControl, DashboardGadget_Row dashboardGadgetRow, Gadget_Row gadgetRow)
            : this()
        {
            if (dashboardManagerControl == null)
                throw new ArgumentNullException(nameof(dashboardManagerControl));

            m_CpyId = cpyId;

            SP_Traduction.TradControlRecursive(chartControl1);
            this.m_DashboardManagerControl = dashboardManagerControl;
            m_LoadingFirstTime = true;
            this.m_Data = m_DashboardManagerControl.Data;
            this.btStatus.Tooltip = Traduction.TradWord(this.btStatus.Tooltip);
            m_Dga = dashboardGadgetRow;
            m_Gad = gadgetRow;
            m_Settings = new GadgetSetting();
            HideFilterLabels();
        }
        /// <summary>
        /// Only the start/end date range is reset; the next UpdateGadget shows the change.
        /// </summary>
        public void ResetFilters()
        {
            m_Settings.Filters.ResetStartEndDateFilter();
        }

        public void UpdateGadget()
        {
            // A fresh token for each update, so a cancel aimed at an earlier load does not stop
            // this one.
            tokenCancel = new CancellationTokenSource();
            if (m_Loaded)
            {
                if (this.Data == null || this.Data == null)
                    throw new ArgumentNullException();

                m_Name = m_Gad.GAD_NAM.ToString();
                Console.WriteLine();
                Console.WriteLine("Loading gadget " + m_Name + "...");
                Console.WriteLine();
                // Histogram gadgets use the indicator control and every other type uses the chart;
                // the other display is hidden.
                if (m_Gad.GadgetType == GadgetType.Histogram)
                {
                    gadgetIndicatorControl.Visible = true;
                    chartControl1.Visible = false;
                }
                else
                {
                    gadgetIndicatorControl.Visible = false;
                    chartControl1.Visible = true;
                }
                // Cleared so the refresh builds new loader arguments instead of adding to a
                // previous load.
                m_GadgetLoaderArgs = null;
                // Puts the control in its busy state until DisplayResult or an error path calls
                // ChartLoading(true).
                ChartLoading(false);
                if (m_Gad.GadgetType != GadgetType.Histogram)
                {
                    if (chartControl1.Dock != DockStyle.Fill)
                    {
                        chartControl1.Dock = DockStyle.Fill;
                        chartControl1.BringToFront();
                    }
                    chartControl1.ClearAllCharts();
                    RefreshGadget();
                }
                else
                    RefreshGadgetIndicator();
            }
            else
                throw new InvalidOperationException("The gadget chart is not loaded.");
        }
        /// <summary>
        /// Cancels the running load and raises Completed with a null message whether or not a load
        /// was running.
        /// </summary>
        public void CancelLoad()
        {
            Console.WriteLine(m_Gad.GAD_NAM.ToString() + " Gadget loading cancelled.");
            CancelProcess();
        }


        /// <summary>
        /// Builds loader arguments for the Histogram indicator display, one GadgetParams per usable
        /// value row, then starts the loader.
        /// </summary>
        private void RefreshGadgetIndicator()
        {
            if (gadgetIndicatorControl.Dock != DockStyle.Fill)
            {
                gadgetIndicatorControl.Dock = DockStyle.Fill;
                gadgetIndicatorControl.BringToFront();
            }

            // With no filters at all, a period filter for X periods using the gadget's own
            // comparison is added, so an indicator always has a period to compare.
            if (m_Settings.Filters.Count == 0)
                m_Settings.AddFilterValue(PeriodFilterKey, GadgetPeriodType.XPeriods, HistogramComparison);

            m_OutputMessage = null;
            GadgetRegroup_Row gadgetRegroupRow;
            RegroupDateMode regroupDateMode;

            gadgetIndicatorControl.Clear();

            //Get the regroupement row.
            if (m_Settings.SelectedRegroupementId > 0)
                gadgetRegroupRow = Data.GadgetRegroupTable.FindPrimaryKey(m_Gad.GAD_ID, m_Settings.SelectedRegroupementId);
            else
                gadgetRegroupRow = null;

            // Without a regroup row there is no date regrouping; for example,
            // SelectedRegroupementId 0 gives a null row and mode None.
            if (gadgetRegroupRow == null)
                regroupDateMode = RegroupDateMode.None;
            else
                regroupDateMode = gadgetRegroupRow.GetDateRegroupementype();

            // All value rows of this gadget, ordered by regroup date ascending.
            var valueRows = Data.GadgetValuesTable.SelectDataRows(string.Format(".GVL_GAD_ID = {0}", m_Gad.GAD_ID), "GVL_REGROUP_DATE ASC");
            try
            {
                foreach (DataRow dataRow in valueRows)
                {
                    GadgetValues_Row valueRow = dataRow.ToSpRow<GadgetValues_Row>();

                    // When regrouping by date, the first row with no regroup date ends the loop
                    // and later rows are not read.
                    if (regroupDateMode != RegroupDateMode.None && CompareFunctions.NullOrDbNull(valueRow.GVL_REGROUP_DATE))
                        break;

                    MeasurementType measurementType = valueRow.MeasureType;

                    // A row with no measure type also ends the loop.
                    if (measurementType == MeasurementType.None)
                        break;

                    // Arguments are created at the first usable row only, so a gadget with no
                    // usable rows never starts the loader.
                    if (m_GadgetLoaderArgs == null)
                    {
                        m_GadgetLoaderArgs = new GadgetLoaderArgs()
                        {
                            GadgetRow = m_Gad,
                            Filters = m_Settings.Filters,
                            CpyId = m_CpyId,
                            GadgetFilterTable = Data.GadgetFilterTable,
                            SuspendPeriodCalc = m_Reset
                        };
                    }

                    var gadgetParams = new GadgetParams()
                    {
                        CurrentMeasureType = measurementType,
                        GadgetValuesRow = valueRow,
                        GadgetRegroupRow = gadgetRegroupRow,
                        RegroupDateMode = regroupDateMode
                    };
                    m_GadgetLoaderArgs.GadgetParamsList.Add(gadgetParams);
                }

                // If no row was added, the loader is not run and the control simply returns to its
                // idle state.
                if (m_GadgetLoaderArgs != null)
                {
                    RunGadgetLoader();
                }
                else
                    ChartLoading(true);
            }
            catch (Exception e)
            {
                // Other exceptions are shown and no load is started; m_OutputMessage only
                // marks invalid parameters, which makes DisplayFilterText hide the filter labels.
                if (e is GadgetInvalidParametersException)
                    m_OutputMessage = "No recording can be launched.";
                else
                    MessageBox.Show(e);
                m_GadgetLoaderArgs = null;
                ChartLoading(true);
            }
        }
        /// <summary>
        /// Comparison configured on the gadget row; it decides the default period filter and the
        /// comparison series and legend text.
        /// </summary>
        private ValvoNia.Base.Enums.GadgetComparison HistogramComparison
        {
            get
            {
                return m_Gad.Comparison;
            }
        }

        /// <summary>
        /// True only when the settings have comparison filters, the gadget has a comparison, and
        /// the type is not StandardList; in that case each value row gets a second, comparison
        /// series.
        /// </summary>
        private bool FilterNotNull
        {
            get { return (m_Settings.HasComparisonFilters() && HistogramComparison != ValvoNia.Base.Enums.GadgetComparison.None && m_Gad.GadgetType != GadgetType.StandardList); }
        }
        /// <summary>
        /// Opens the setting view and fills it with the current settings for this company.
        /// </summary>
        private void SettingClick(object sender, EventArgs e)
        {
            SettingIsOpen = true;
            gadgetSettingControl1.LoadGadgetSetting(m_Settings, m_CpyId);
        }

        #region Gadget change methods
        /// <summary>
        /// Builds one series per usable value row for chart gadgets, with a second comparison
        /// series when FilterNotNull holds, then starts the loader. Regrouping and the early loop
        /// exits work as in RefreshGadgetIndicator.
        /// </summary>
        private void RefreshGadget()
        {
            m_OutputMessage = null;
            GadgetRegroup_Row gadgetRegroupRow;
            RegroupDateMode regroupDateMode;

            if (m_Settings.SelectedRegroupementId > 0)
                gadgetRegroupRow = Data.GadgetRegroupTable.FindPrimaryKey(m_Gad.GAD_ID, m_Settings.SelectedRegroupementId);
            else
                gadgetRegroupRow = null;

            if (gadgetRegroupRow == null)
                regroupDateMode = RegroupDateMode.None;
            else
                regroupDateMode = gadgetRegroupRow.GetDateRegroupementype();

            var valueRows = Data.GadgetValuesTable.SelectDataRows(string.Format(".GVL_GAD_ID = {0}", m_Gad.GAD_ID), "GVL_REGROUP_DATE ASC");
            try
            {
                foreach (DataRow dataRow in valueRows)
                {
                    GadgetValues_Row valueRow = dataRow.ToSpRow<GadgetValues_Row>();

                    if (regroupDateMode != RegroupDateMode.None && CompareFunctions.NullOrDbNull(valueRow.GVL_REGROUP_DATE))
                        break;

                    MeasurementType measurementType = valueRow.MeasureType;

                    if (measurementType == MeasurementType.None)
                        break;

                    string name = valueRow.GVL_NAM.ToString();

                    // With a comparison, the main series is named after the gadget and not after
                    // the value row, so the two series read as the gadget against its comparison.
                    if (FilterNotNull)
                    {
                        name = m_Gad.GAD_NAM.ToString();
                    }
                    // The returned series params is subscribed so that its point list is captured
                    // into m_Plist2 once the loader fills it.
                    SetGadgetDatas(measurementType, valueRow, gadgetRegroupRow, regroupDateMode, Traduction.TradWord(name)).PointListChanged += RecGadgetControl_PointListChanged;

                    // For example, two usable rows with a comparison add four series params: main,
                    // comparison, main, comparison.
                    if (FilterNotNull)
                    {
                        m_DoingComparison = true;
                        // Named with the translated comparison text, and its point list is
                        // captured into m_Plist1.
                        SetGadgetDatas(measurementType, valueRow, gadgetRegroupRow, regroupDateMode,
                            m_ComparisonList.GetByValue((int)HistogramComparison).TradText).PointListChanged += RecGadgetComparison_PointListChanged;
                        m_DoingComparison = false;
                    }

                    // A cancelled refresh returns before the loader starts; the next load
                    // rebuilds the arguments.
                    if (tokenCancel.Token.IsCancellationRequested)
                    {
                        return;
                    }
                }
                if (m_GadgetLoaderArgs != null)
                {
                    RunGadgetLoader();
                }
                else
                    ChartLoading(true);

            }
            catch (Exception exception)
            {
                // Anything already drawn is cleared so a failed load does not leave a stale chart.
                chartControl1.ClearAllCharts();
                if (exception is GadgetInvalidParametersException)
                    m_OutputMessage = "No recording can be launched.";
                else
                    MessageBox.Show(exception);
                m_GadgetLoaderArgs = null;
                ChartLoading(true);
            }
        }
        #endregion
        #region Load methods
        /// <summary>
        /// Runs the GadgetLoader on a background task, waits for it to complete or be cancelled,
        /// and then displays the result on the synchronization context that was current at the
        /// call, so it must be called from the UI thread.
        /// </summary>
        private void RunGadgetLoader()
        {
            if (tokenCancel == null)
                tokenCancel = new CancellationTokenSource();
            // Copied to a local so the task uses the arguments of this call even after the field
            // is reset.
            var loaderArgs = m_GadgetLoaderArgs;

            settings_IsCanceledEvent = new ManualResetEvent(false);
            // The loader is created inside the task, so m_GadgetLoader stays null until the task
            // runs; the loader is started by the outer task and not here.
            Task<GadgetLoaderResult> taskGadgetLoader = new Task<GadgetLoaderResult>(new Func<GadgetLoaderResult>(() =>
            {
                m_GadgetLoader = new GadgetLoader();

                m_GadgetLoader.Aborted += settings_Aborted;
                m_GadgetLoader.ProgressChanged += m_GadgetLoader_ProgressChanged;
                m_GadgetLoader.Log += m_GadgetLoader_Log;
                m_GadgetLoader.Completed += M_GadgetLoader_Completed;
                return m_GadgetLoader.Run(loaderArgs);
            }));
            // The outer task starts the loader, then blocks until the loader completes,
            // CancelProcess signals the event, or ten minutes pass.
            Task taskGadget = new Task(() =>
            {
                taskGadgetLoader.Start();
                settings_IsCanceledEvent.WaitOne(TimeSpan.FromMinutes(10));
                // Throwing with the same token the task was created with ends the task in the
                // Canceled state, which the first continuation checks.
                if (tokenCancel != null)
                    tokenCancel.Token.ThrowIfCancellationRequested();
            }, tokenCancel.Token);
            taskGadget.ContinueWith(
                    task =>
                    {
                        // On cancel, the running loader is told to stop too.
                        if (task.IsCanceled)
                        {
                            if (m_GadgetLoader != null)
                            {
                                Console.WriteLine("Cancel");
                                m_GadgetLoader.CancelProcess();
                            }
                        }
                    }
                ).ContinueWith(
                    task =>
                    {
                        if (m_GadgetLoader != null)
                        {
                            m_GadgetLoader.Log -= m_GadgetLoader_Log;
                            m_GadgetLoader.ProgressChanged -= m_GadgetLoader_ProgressChanged;
                            m_GadgetLoader.Completed -= M_GadgetLoader_Completed;
                            m_GadgetLoader.Aborted -= settings_Aborted;
                            if (m_GadgetLoader.Cancel)
                                DisplayResult(null);
                            else
                                DisplayResult(taskGadgetLoader.Result);
                        }
                        // Cleared last because DisplayResult reads tokenCancel; a new UpdateGadget
                        // creates another.
                        tokenCancel = null;
                        m_GadgetLoader = null;
                    }, TaskScheduler.FromCurrentSynchronizationContext()
                );
            taskGadget.Start();
        }
        /// <summary>
        /// Shows a chart or indicators from the result unless cancellation was requested, and
        /// always returns the control to its idle state and clears the load state.
        /// </summary>
        private void DisplayResult(GadgetLoaderResult gadgetLoaderResult)
        {
            // tokenCancel must still be set here; the continuation that calls this method nulls it
            // only afterwards.
            var token = tokenCancel.Token;
            if (token.IsCancellationRequested==false)
            {
                if (gadgetLoaderResult != null)
                {
                    if (gadgetLoaderResult.Chart != null)
                    {
                        chartControl1.SetChart(gadgetLoaderResult.Chart, false);
                        // XY charts get their points aligned with the main series point list
                        // captured during the load.
                        if (gadgetLoaderResult.Chart is XyChart)
                            ((XyChart)gadgetLoaderResult.Chart).AlignPoints(m_Plist2);
                    }
                    else
                    {
                        var indicators = gadgetLoaderResult.IndicatorList;
                        // With no chart, indicators are shown when present; the chart is cleared
                        // in both cases.
                        if (indicators?.Count > 0)
                        {
                            chartControl1.ClearAllCharts();
                            gadgetIndicatorControl.ShowIndicators(gadgetLoaderResult.IndicatorList);
                        }
                        else
                            chartControl1.ClearAllCharts();
                    }
                    var exceptions = gadgetLoaderResult.Exceptions;
                    // All loader exceptions are shown together in one message.
                    if (exceptions?.Count > 0)
                    {
                        MessageBox.Show(new AggregateException(gadgetLoaderResult.Exceptions));
                    }
                }
                // Filter text is rebuilt only for a load that was not cancelled.
                DisplayFilterText();
            }
            ChartLoading(true);
            m_GadgetLoaderArgs = null;
            // Ends the effect of a navigation click, so the next ordinary load computes periods
            // again.
            m_Reset = false;
            Console.WriteLine();
            Console.WriteLine("Gadget " + m_Name + " loaded.");
            Console.WriteLine();
        }
        /// <summary>
        /// Cancels the token, wakes the waiting outer task so it can end as cancelled, and raises
        /// Completed with a null message so subscribers learn the load ended.
        /// </summary>
        private void CancelProcess()
        {
            if (tokenCancel != null)
            {
                tokenCancel.Cancel();

                if (settings_IsCanceledEvent != null)
                    settings_IsCanceledEvent.Set();

                Console.WriteLine("Cancelled.");
            }
            else
                Console.WriteLine("Not cancelable.");
            if (m_CompletedEvent != null)
                m_CompletedEvent(this, new CompletedEventArgs((string)null));
        }
        #endregion
        #region ApplicationProcess events
        /// <summary>
        /// A loader abort shows the error and cancels the load through the same path as CancelLoad.
        /// </summary>
        private void settings_Aborted(object sender, AbortedEventArgs e)
        {
            MessageBox.Show(e.Exception);
            CancelProcess();
        }

        /// <summary>
        /// Wakes the outer task that waits on the event, then forwards the loader's completion args
        /// to this control's subscribers.
        /// </summary>
        private void M_GadgetLoader_Completed(object sender, CompletedEventArgs e)
        {
            if (settings_IsCanceledEvent != null)
                settings_IsCanceledEvent.Set();
            if (m_CompletedEvent != null)
                m_CompletedEvent(this, e);
        }
        private void m_GadgetLoader_Log(object sender, LogEventArgs e)
        {
            Console.WriteLine(e.Message);
        }
        private void m_GadgetLoader_ProgressChanged(object sender, Jalvavel.Processes.ProgressChangedEventArgs e)
        {
            Console.WriteLine(e.StatusText);
        }
        #endregion

        /// <summary>
        /// flag true means idle: the settings strip is enabled, the wait animation of the active
        /// display is off, and the cursor is normal; false means busy.
        /// </summary>
        private void ChartLoading(bool flag)
        {
            btStatus.Enabled = flag;

            if (m_Gad.GadgetType == GadgetType.Histogram)
            {
                gadgetIndicatorControl.EnableWaitAnim = !flag;
            }
            else
            {
                chartControl1.EnableWaitAnim = !flag;
            }
            if (flag)
                this.Cursor = Cursors.Default;
            else
                this.Cursor = Cursors.WaitCursor;
        }
        #endregion 
        #region Gadget serie parameters
        /// <summary>
        /// Adds one series definition to the loader arguments, creating them first with the current
        /// filters, company, gadget and SuspendPeriodCalc flag, and returns it so the caller can
        /// subscribe to its point list.
        /// </summary>
        private GadgetSerieParams SetGadgetDatas(
            MeasurementType measurementType, 
            GadgetValues_Row valueRow, 
            GadgetRegroup_Row regroupRow, 
            RegroupDateMode regroupDateMode, 
            string name)
        {
            if (m_GadgetLoaderArgs == null)
            {
                m_GadgetLoaderArgs = new GadgetLoaderArgs()
                {
                    Filters = m_Settings.Filters,
                    CpyId = m_CpyId,
                    GadgetRow = m_Gad,
                    GadgetFilterTable = Data.GadgetFilterTable,
                    SuspendPeriodCalc = m_Reset
                };
            }
            var serieParams = new GadgetSerieParams()
            {
                CurrentMeasureType = measurementType,
                CreatingComparison = m_DoingComparison,
                RegroupDateMode = regroupDateMode,
                Name = name,
                GadgetValuesRow = valueRow,
                GadgetRegroupRow = regroupRow,
            };
            m_GadgetLoaderArgs.GadgetParamsList.Add(serieParams);
            return serieParams;
        }
        #endregion
        #region Filter text
        /// <summary>
        /// Builds the filter summary shown in pnlFilter and, for Histogram gadgets, the indicator
        /// legend text, and may also rewrite the texts of the main and comparison series.
        /// </summary>
        private void DisplayFilterText()
        {
            // After invalid parameters, only the navigation buttons are hidden, and pnlFilter
            // keeps whatever it showed before.
            if (m_OutputMessage != null)
            {
                HideFilterLabels();
                return;
            }

            string text = string.Empty;
            string tempText = string.Empty;
            if (m_Settings != null && m_Settings.Filters.Count > 0)
            {
                foreach (KeyValuePair<int, IGadgetFilterBase> filterValue in m_Settings.Filters)
                {
                    // Filters that are not defined for this gadget are skipped and add no text.
                    GadgetFilter_Row gadgetFilterRow = Data.GadgetFilterTable.FindPrimaryKey(m_Gad.GAD_ID, filterValue.Key);

                    if (gadgetFilterRow == null)
                        continue;


                    if (text != string.Empty)
                        text += ", ";

                    string temp2 = string.Empty;

                    if (filterValue.Value is GadgetIdListFilter)
                    {
                        GadgetIdListFilter gadgetIdFilter = filterValue.Value as GadgetIdListFilter;
                        // Id list filters show the names behind the selected ids, looked up by the
                        // Id column; for example ids 3 and 5 named A and B give "Name : A, B", and
                        // ids with no row or an empty name are left out.
                        DataTable filterValueTable = gadgetFilterRow.GetFilterValues(m_CpyId);
                        if (filterValueTable != null)
                        {
                            filterValueTable.PrimaryKey = new DataColumn[] { filterValueTable.Columns["Id"] };
                            string temp3 = string.Empty;
                            foreach (int id in gadgetIdFilter)
                            {
                                DataRow drowFilterValue = filterValueTable.Rows.Find(id);
                                if (drowFilterValue != null)
                                {
                                    string name = drowFilterValue["Name"].ToString();
                                    if (!string.IsNullOrEmpty(name))
                                    {
                                        if (temp3 != string.Empty)
                                            temp3 += ", ";
                                        temp3 += name.Trim();
                                    }
                                }
                            }
                            temp2 = string.Format("{0} : {1}", Traduction.TradWord(gadgetFilterRow.GFL_NAM.ToString().Trim()), temp3);

                        }
                        else
                        {
                            temp2 = Traduction.TradWord(gadgetFilterRow.GFL_NAM.ToString().Trim());
                        }

                    }
                    else if (filterValue.Value is GadgetStringListFilter)
                    {
                        GadgetStringListFilter gadgetStringListFilter = filterValue.Value as GadgetStringListFilter;
                        if (gadgetStringListFilter.Count > 0)
                        {
                            string temp3 = string.Empty;
                            foreach (var str in gadgetStringListFilter)
                            {
                                if (!string.IsNullOrEmpty(str))
                                {
                                    if (temp3 != string.Empty)
                                        temp3 += ", ";
                                    temp3 += str.Trim();
                                }
                            }
                            temp2 = string.Format("{0} : {1}", Traduction.TradWord(gadgetFilterRow.GFL_NAM.ToString().Trim()), temp3);

                        }

                    }
                    else if (filterValue.Value is GadgetDateTimeFilter)
                    {
                        GadgetDateTimeFilter gadgetDateTimeFilter = filterValue.Value as GadgetDateTimeFilter;
                        DateTime dateTime = gadgetDateTimeFilter.DateTime;
                        // When a start/end range exists, its dates replace the filter's own date,
                        // so the text shows the range that the navigation buttons have moved.
                        if (m_Settings.Filters.StartEndDateFilter != null)
                        {
                            if (gadgetDateTimeFilter.Type == GadgetDateTimeFilterType.Start)
                                dateTime = m_Settings.Filters.StartEndDateFilter.StartDate;
                            else
                                dateTime = m_Settings.Filters.StartEndDateFilter.EndDate;
                        }

                        temp2 = string.Format("{0} : {1}", Traduction.TradWord(gadgetFilterRow.GFL_NAM.ToString().Trim()), dateTime);
                        // Histogram gadgets also put the date in the legend text.
                        if (m_Gad.GadgetType == GadgetType.Histogram)
                        {
                            if (tempText != string.Empty)
                                tempText += ", ";
                            tempText += temp2;
                        }
                    }
                    else if (filterValue.Value is GadgetPeriodFilter)
                    {
                        var gadgetPeriodFilter = filterValue.Value as GadgetPeriodFilter;
                        temp2 = string.Format("{0} : {1}", Traduction.TradWord(gadgetFilterRow.GFL_NAM.ToString().Trim()), gadgetPeriodFilter.GetPeriodText());
                        // When both series exist, the comparison series gets its comparison period
                        // appended and the main series gets the period text itself.
                        if (m_Plist1 != null && m_Plist2 != null)
                        {
                            m_Plist1.Text = string.Format("{0} : {1}", m_Plist1.Text, gadgetPeriodFilter.GetComparisonPeriodText());
                            m_Plist2.Text = temp2;
                        }
                        else if (m_Gad.GadgetType == GadgetType.Histogram)
                        {
                            // Histogram gadgets have no series, so the comparison text and
                            // comparison period go into the legend text instead.
                            temp2 = temp2 + ", " + string.Format("{0} : {1}", m_ComparisonList.GetByValue((int)HistogramComparison).TradText, gadgetPeriodFilter.GetComparisonPeriodText());
                            if (tempText != string.Empty)
                                tempText += ", ";
                            tempText += temp2;
                        }
                    }
                    else
                        temp2 = Traduction.TradWord(gadgetFilterRow.GFL_NAM.ToString().Trim());

                    text += temp2;

                }
            }

            // Navigation buttons show only when a date range or period filter exists, and never on
            // the first load.
            if ((m_Settings.Filters.ContainsKey(StartDateFilterKey) && m_Settings.Filters.ContainsKey(EndDateFilterKey))
                || m_Settings.Filters.ContainsKey(PeriodFilterKey))
            {
                if (m_LoadingFirstTime == false)
                {
                    NavigationButtonsVisibility(true);
                }
                else
                {
                    HideFilterLabels();
                }
            }
            else
            {
                HideFilterLabels();
            }
            m_LoadingFirstTime = false;
            // A start/end range labels the two series with their comparison period and their own
            // period, or, for Histogram gadgets, adds the comparison period to both the filter
            // text and the legend.
            if (m_Settings.Filters.ContainsKey(StartDateFilterKey) && m_Settings.Filters.ContainsKey(EndDateFilterKey))
            {
                if (m_Plist1 != null && m_Plist2 != null)
                {
                    m_Plist1.Text = string.Format("{0} : {1}", m_Plist1.Text, m_Settings.Filters.StartEndDateFilter.GetComparisonPeriodText());
                    m_Plist2.Text = string.Format("{0} : {1}", Traduction.TradWord("Période"), m_Settings.Filters.StartEndDateFilter.GetPeriodText());
                }
                else if (m_Gad.GadgetType == GadgetType.Histogram)
                {
                    string temp = string.Format("{0} : {1}", m_ComparisonList.GetByValue((int)HistogramComparison).TradText, m_Settings.Filters.StartEndDateFilter.GetComparisonPeriodText());
                    // A separator is added only after existing text.
                    text = text != string.Empty ? text + ", " + temp : temp;
                    tempText = tempText != string.Empty ? tempText + ", " + temp : temp;
                }
            }

            // The panel is hidden when no filter produced text.
            pnlFilter.Visible = text != string.Empty;
            pnlFilter.Text = string.Format("{0} : {1}", Traduction.TradWord("Filtre"), text);

            if (m_Gad.GadgetType == GadgetType.Histogram)
                gadgetIndicatorControl.SetLegendText(tempText);
        }
        /// <summary>
        /// Shows or hides the previous/next buttons of whichever display the gadget type uses.
        /// </summary>
        private void NavigationButtonsVisibility(bool navBtnFlag)
        {
            if (m_Gad.GadgetType == GadgetType.Histogram)
                gadgetIndicatorControl.SetNavButtonsVisibility(navBtnFlag);
            else
                chartControl1.SetNavButtonsVisibility(navBtnFlag);
        }
        /// <summary>
        /// Hides the previous/next navigation buttons of the active display; pnlFilter is left as
        /// it is.
        /// </summary>
        private void HideFilterLabels()
        {
            if (m_Gad.GadgetType == GadgetType.Histogram)
                gadgetIndicatorControl.SetNavButtonsVisibility(false);
            else
                chartControl1.SetNavButtonsVisibility(false);
        }
        #endregion
        #region Events
        /// <summary>
        /// Clicking the chart focuses this control, which the constructor made selectable.
        /// </summary>
        private void chart_MouseDown(object sender, MouseEventArgs e)
        {
            this.Focus();
        }

        /// <summary>
        /// Double-clicking the chart opens the setting view, the same as clicking the strip.
        /// </summary>
        private void chart_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            SettingClick(btStatus,new EventArgs());
        }

        /// <summary>
        /// Handles NextButtonClick: when idle and comparison filters exist, the dates move forward
        /// and the gadget reloads with period calculation suspended.
        /// </summary>
        private void btStatus_Click(object sender, System.EventArgs e)
        {
            if (btStatus.Enabled && m_Settings.Filters.HasComparisonFilters())
            {
                m_Settings.Filters.CalcNextDates();
                m_Reset = true;
                UpdateGadget();
            }
        }

        /// <summary>
        /// Handles PreviousButtonClick in the same way, moving the dates backward.
        /// </summary>
        private void btStatus_Click_1(object sender, System.EventArgs e)
        {
            if (btStatus.Enabled && m_Settings.Filters.HasComparisonFilters())
            {
                m_Settings.Filters.CalcPreviousDates();
                m_Reset = true;
                UpdateGadget();
            }

        }
        #endregion

        #region Public methods
        /// <summary>
        /// One-time start: saved config is loaded only in hosted mode, defaults come from the
        /// gadget row, and the first load follows; a second call throws.
        /// </summary>
        public void LoadGadget()
        {
            if (m_Loaded == false)
            {
                if (m_DashboardManagerControl != null)
                    m_Settings.LoadConfigFileInfo(m_Dga.DGA_ID.ToInt32(-1), m_CpyId);
                m_Settings.SetDefaultFilters(m_Gad.DefaultType, m_Gad.Comparison);
                chartControl1.ClearAllCharts();
                m_Loaded = true;
                UpdateGadget();
            }
            else
                throw new InvalidOperationException("The chart is already loaded.");
        }
        #endregion
        #region Cleaning up methods
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.Focus();
        }
        /// <summary>
        /// Settings are saved before the references are cleared; a second Dispose skips saving
        /// because m_DashboardManagerControl is already null by then.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_DashboardManagerControl != null)
                m_Settings.SaveConfigFileInfo(m_Dga.DGA_ID.ToInt32(-1), m_CpyId);

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
            m_Dga = null;
            m_DashboardManagerControl = null;
            m_Gad = null;
            m_ComparisonList = null;
            m_Data = null;
            m_Loaded = false;
            m_Settings = null;
            m_SettingIsOpen = false;
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// pnlGadget and gadgetSettingControl1 both fill the control and SettingIsOpen toggles
        /// between them; the 8-pixel btStatus strip opens the settings, and both displays wire
        /// their previous/next buttons to the same handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.btStatus = new ButtonX();
            this.pnlGadget = new PanelEx();
            this.chartControl1 = new ElnoRa.Chart.ChartControl();
            this.pnlFilter = new PanelEx();
            this.gadgetIndicatorControl = new GadgetIndicator();
            this.gadgetSettingControl1 = new GadgetSettingControl();
            this.pnlGadget.SuspendLayout();
            this.SuspendLayout();
            // 
            // btStatus
            // 
            this.btStatus.AccessibleRole = AccessibleRole.PushButton;
            this.btStatus.ColorTable = eButtonColor.OrangeWithBackground;
            this.btStatus.Dock = DockStyle.Top;
            this.btStatus.FocusCuesEnabled = false;
            this.btStatus.Location = new Point(1, 1);
            this.btStatus.MaximumSize = new Size(0, 8);
            this.btStatus.MinimumSize = new Size(0, 8);
            this.btStatus.Name = "btStatus";
            this.btStatus.Size = new Size(961, 8);
            this.btStatus.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btStatus.TabIndex = 0;
            this.btStatus.TabStop = false;
            this.btStatus.Tooltip = "Settings";
            this.btStatus.Click += new EventHandler(this.SettingClick);
            // 
            // pnlGadget
            // 
            this.pnlGadget.CanvasColor = SystemColors.Control;
            this.pnlGadget.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlGadget.Controls.Add(this.chartControl1);
            this.pnlGadget.Controls.Add(this.btStatus);
            this.pnlGadget.Controls.Add(this.pnlFilter);
            this.pnlGadget.Controls.Add(this.gadgetIndicatorControl);
            this.pnlGadget.DisabledBackColor = Color.Empty;
            this.pnlGadget.Dock = DockStyle.Fill;
            this.pnlGadget.Location = new Point(0, 0);
            this.pnlGadget.Name = "pnlGadget";
            this.pnlGadget.Padding = new Padding(1);
            this.pnlGadget.Size = new Size(963, 633);
            this.pnlGadget.Style.Alignment = StringAlignment.Center;
            this.pnlGadget.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlGadget.Style.Border = eBorderType.SingleLine;
            this.pnlGadget.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlGadget.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlGadget.Style.GradientAngle = 90;
            this.pnlGadget.TabIndex = 1;
            // 
            // chartControl1
            // 
            this.chartControl1.BackColor = Color.White;
            this.chartControl1.EnableWaitAnim = false;
            this.chartControl1.Location = new Point(277, 159);
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.Size = new Size(575, 436);
            this.chartControl1.TabIndex = 1;
            this.chartControl1.MouseDoubleClick += new MouseEventHandler(this.chart_MouseDoubleClick);
            this.chartControl1.MouseDown += new MouseEventHandler(this.chart_MouseDown);
            this.chartControl1.NextButtonClick += new EventHandler(this.btStatus_Click);
            this.chartControl1.PreviousButtonClick += new EventHandler(this.btStatus_Click_1);
            // 
            // pnlFilter
            // 
            this.pnlFilter.CanvasColor = SystemColors.Control;
            this.pnlFilter.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlFilter.DisabledBackColor = Color.Empty;
            this.pnlFilter.Dock = DockStyle.Bottom;
            this.pnlFilter.Location = new Point(1, 615);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new Size(961, 17);
            this.pnlFilter.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlFilter.Style.Border = eBorderType.SingleLine;
            this.pnlFilter.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlFilter.Style.BorderSide = eBorderSide.Top;
            this.pnlFilter.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlFilter.Style.GradientAngle = 90;
            this.pnlFilter.Style.MarginLeft = 10;
            this.pnlFilter.Style.MarginRight = 10;
            this.pnlFilter.Style.TextTrimming = StringTrimming.Character;
            this.pnlFilter.TabIndex = 2;
            this.pnlFilter.Visible = false;
            // 
            // gadgetIndicatorControl
            // 
            this.gadgetIndicatorControl.EnableWaitAnim = false;
            this.gadgetIndicatorControl.Location = new Point(94, 26);
            this.gadgetIndicatorControl.Name = "gadgetIndicatorControl";
            this.gadgetIndicatorControl.Size = new Size(347, 192);
            this.gadgetIndicatorControl.TabIndex = 10;
            this.gadgetIndicatorControl.Visible = false;
            this.gadgetIndicatorControl.PreviousButtonClick += new EventHandler(this.btStatus_Click_1);
            this.gadgetIndicatorControl.NextButtonClick += new EventHandler(this.btStatus_Click);
            // 
            // gadgetSettingControl1
            // 
            this.gadgetSettingControl1.Dock = DockStyle.Fill;
            this.gadgetSettingControl1.Location = new Point(0, 0);
            this.gadgetSettingControl1.Name = "gadgetSettingControl1";
            this.gadgetSettingControl1.Size = new Size(963, 633);
            this.gadgetSettingControl1.TabIndex = 2;
            this.gadgetSettingControl1.Visible = false;
            // 
            // GadgetControl
            // 
            this.Controls.Add(this.pnlGadget);
            this.Controls.Add(this.gadgetSettingControl1);
            this.Name = "GadgetControl";
            this.Size = new Size(963, 633);
            this.pnlGadget.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The sender is the main series params created in RefreshGadget; its point list becomes
        /// m_Plist2.
        /// </summary>
        private void RecGadgetControl_PointListChanged(object sender, EventArgs e)
        {
            m_Plist2 = ((GadgetSerieParams)sender).PointList;
        }
        /// <summary>
        /// The sender is the comparison series params; its point list becomes m_Plist1.
        /// </summary>
        private void RecGadgetComparison_PointListChanged(object sender, EventArgs e)
        {
            m_Plist1 = ((GadgetSerieParams)sender).PointList;
        }
    }
}
