/*
 * Drives a form that shows one workstation's times and efficiency rates for a single chosen day as
 * two charts. A reload starts from the filter bar, the refresh button or a chart navigation button
 * and runs ChargerInterface, which disables the filters and starts a WsOeeLoader on a background
 * task. A second task waits on a manual-reset event; the loader's Completed event, a cancellation
 * or a ten-minute timeout releases it. A continuation on the UI thread then unhooks the loader,
 * hands its result to DisplayData, clears the cancellation source and disposes the loader. A
 * non-null cancellation source marks a running load, and while it is set new loads and chart
 * navigation are blocked.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Chart;
using ElnoRa.Chart.Xy;
using ElnoRa.Data.Alridex.Analysis.WsOee;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using Jalvavel.Forms.Data;
using Jalvavel.Processes;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.Base.Enums;
using ElnoRa.Data.Alridex.Plan;

namespace Jalvavel.Forms.Plm.Analysis.Workstations
{
    public sealed class FormWsOeeManager : FormStandardManager<FormWsOee>
    {
        /// <summary>
        /// Workstation whose data is loaded. ChargerInterface and DisplayData read its ID and Name
        /// without a null check, so a load needs a non-null element.
        /// </summary>
        private Element currentWsElement;

        /// <summary>
        /// L'objet qui permet de gérer charger les événements
        /// </summary>
        private WsOeeLoader wsOeeLoader;
        /// <summary>
        /// L'objet qui porte les arguments de la fonction de chargement
        /// </summary>
        private WsOeeLoaderArgs wsOeeLoaderArgs;

        /// <summary>
        /// L'objet qui permet de demander l'arrêt de l'opération de chargement
        /// </summary>
        private System.Threading.CancellationTokenSource ctsWsOeeLoader;
        /// <summary>
        /// L'objet qui permet de gérer le manuel signal utilisé pour annuler le chargement
        /// </summary>
        private System.Threading.ManualResetEvent mreWsOeeLoader;

        /// <summary>
        /// Both charts are created on the first successful display and reused for later days; after
        /// that only their points and titles are replaced.
        /// </summary>
        XyChart xyTimeChart;
        XyChart xyOeeChart;
        public FormWsOeeManager(Element currentWsElement)
        {
            this.currentWsElement = currentWsElement;
        }
        /// <summary>
        /// Cancels a running load before closing when the save button is disabled; when no load
        /// runs, AnnulerTache only writes a console message.
        /// </summary>
        protected override void BeforeClose()
        {
            // Abandonner les opérations en cours...
            if (!Form.tsBtnSave.Enabled)
            {
                AnnulerTache();
            }
            base.BeforeClose();
        }
        /// <summary>
        /// Sets the filter bar to pick one date with no time part. The period selector is hidden,
        /// disabled and fixed to the day view, so every load covers exactly one day.
        /// </summary>
        public override void Load()
        {
            Form.barFilters.PeriodSelector = Form.periodSelector;
            Form.periodSelector.Visible = false;
            Form.periodSelector.MultiSelection = false;
            Form.periodSelector.Value = CalendarView.Day;
            Form.barFilters.SetDayMode(ElnoRa.Data.Alridex.PeriodToolBar.DayMode.DateOnly);
            Form.barFilters.ShowFindButton = true;
            Form.barFilters.HideMoveButtons();
            Form.barFilters.SetStartDateLabel(Traduction.TradWord(520975));
            // Each chart shows its own previous and next buttons, which step the filter bar's
            // date.
            FormChart(Form.chartOee);
            FormChart(Form.chartTimes);
            Form.periodSelector.Enabled = false;
            base.Load();
        }
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();
        }
        /// <summary>
        /// Previous, next and find all lead to the same reload, and a change of the period selector
        /// also reloads unless its value is Null.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.barFilters.FindButtonClick += FormBarOpFilter_ButtonClick;
            Form.periodSelector.ValueChanged += FormBarOpFilter_PeriodSelectorValueChanged;
            Form.barFilters.PreviousButtonClick += FormBarOpFilter_ButtonClick;
            Form.barFilters.NextButtonClick += FormBarOpFilter_ButtonClick;
            Form.btnRefresh.Click += new System.EventHandler(this.FormBarOpFilter_RefreshButtonClick);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.barFilters.PreviousButtonClick -= FormBarOpFilter_ButtonClick;
            Form.barFilters.FindButtonClick -= FormBarOpFilter_ButtonClick;
            Form.periodSelector.ValueChanged -= FormBarOpFilter_PeriodSelectorValueChanged;
            Form.barFilters.NextButtonClick -= FormBarOpFilter_ButtonClick;
            // Removing a freshly built delegate works because delegates compare equal when their
            // target and method match.
            Form.btnRefresh.Click -= new System.EventHandler(this.FormBarOpFilter_RefreshButtonClick);
        }        
        /// <summary>
        /// Each time the form becomes visible, it brings the times tab forward, appends the
        /// workstation name to the panel tab text and starts a load.
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();
            if(Form.tsGeneral.SelectedTab != Form.tiTimes)
            {
                Form.tsGeneral.SelectedTab = Form.tiTimes;
            }
            if (currentWsElement != null)
            {
                RibbonToolPanel.TabText += String.Format(Traduction.TradWord(521027), currentWsElement.Name);
            }
            ChargerInterface();
        }
        private void FormChart(ElnoRa.Chart.ChartControl chart)
        {
            chart.SetNavButtonsVisibility(true);
            chart.NextButtonClick += Chart_NextButtonClick;
            chart.PreviousButtonClick += Chart_PreviousButtonClick;
        }
        /// <summary>
        /// True re-enables the filter bar and stops the wait animations and the wait cursor; false
        /// does the reverse while a load runs.
        /// </summary>
        private void DesacitveForm(bool value)
        {
            Form.barFilters.Enabled = value;
            if(value)
            {
                Form.chartOee.EnableWaitAnim = false;
                Form.chartTimes.EnableWaitAnim = false;
                Form.Cursor = Cursors.Default;
            }
            else
            {
                Form.chartOee.EnableWaitAnim = true;
                Form.chartTimes.EnableWaitAnim = true;
                Form.Cursor = Cursors.WaitCursor;
            }
        }
        private void FormBarOpFilter_RefreshButtonClick(object sender, EventArgs e)
        {
            // No reload while the save button is enabled.
            if (Form.tsBtnSave.Enabled == true) { return; }
            ChargerInterface();
        }
        private void FormBarOpFilter_PeriodSelectorValueChanged(object sender, EventArgs e)
        {
            // Null (no view) is skipped because it is the value set while the selector is being reset,
            // and loading then would use no period.
            if (Form.periodSelector.Value != CalendarView.Null)
            {
                ChargerInterface();
            }
        }
        private void FormBarOpFilter_ButtonClick(object sender, EventArgs e)
        {
            ChargerInterface();
        }
        private void ChargerInterface()
        {
            // A live cancellation source means a load is running, so this request is dropped, not
            // queued.
            if (!(ctsWsOeeLoader is null)) { return; }
            Form.chartOee.ClearAllCharts();
            Form.chartTimes.ClearAllCharts();
            DesacitveForm(false);
            System.DateTime dateBegin, dateEnd;
            // Both ends start at the chosen day; GetOneDayPeriod widens them into
            // that single day's range.
            dateBegin = Form.barFilters.StartDate;
            dateEnd = Form.barFilters.StartDate;
            DateTimeFunctions.GetOneDayPeriod(ref dateBegin, out dateEnd);
            // The arguments are kept in a field, which DisplayData clears once the load has been
            // handled.
            wsOeeLoaderArgs = new WsOeeLoaderArgs();
            wsOeeLoaderArgs.CpyId = ValvoNia.Base.CurrentCompany.ID;
            wsOeeLoaderArgs.WsId = currentWsElement.ID;
            wsOeeLoaderArgs.StartDate = dateBegin;
            wsOeeLoaderArgs.EndDate = dateEnd;
            // Built here but not started; the waiting task starts it. The loader's handlers are
            // attached on the worker thread before Run.
            var taskWsOeeLoader = new System.Threading.Tasks.Task<WsOeeLoaderResult>(() =>
            {
                wsOeeLoader = new WsOeeLoader();
                wsOeeLoader.Log += WsOeeLoader_Log;
                wsOeeLoader.Completed += WsOeeLoader_Completed;
                wsOeeLoader.Aborted += WsOeeLoader_Aborted;                
                wsOeeLoader.ProgressChanged += WsOeeLoader_ProgressChanged;                
                return wsOeeLoader.Run(wsOeeLoaderArgs);
            });
            // A request during a running load returns early above, so each load gets a fresh
            // source.
            ctsWsOeeLoader = new System.Threading.CancellationTokenSource();
            mreWsOeeLoader = new System.Threading.ManualResetEvent(false);            
            var task = new System.Threading.Tasks.Task(() =>
            {
                taskWsOeeLoader.Start();
                // The wait ends when Completed or AnnulerTache sets the event, or after ten
                // minutes. A timeout cancels nothing, so the continuation finds the loader task
                // unfinished and passes null.
                mreWsOeeLoader.WaitOne(System.TimeSpan.FromMinutes(10));
                // Interrompre l'opération ?
                if (!(ctsWsOeeLoader is null))
                {
                    // The Task was built with this same token, so throwing here ends the task as
                    // Canceled rather than Faulted.
                    System.Threading.CancellationToken cancellationToken = ctsWsOeeLoader.Token;
                    cancellationToken.ThrowIfCancellationRequested();
                }
            }, ctsWsOeeLoader.Token);
            task.ContinueWith(t =>
            {
                // Runs on a pool thread. Only a cancelled wait asks the loader to stop its own
                // processing.
                if (t.IsCanceled && !(wsOeeLoader is null))
                {
                    Console.WriteLine(Traduction.TradWord(497167));
                    wsOeeLoader.CancelProcess();
                }
            }).ContinueWith(t =>
            {
                // Remettre la ressource en place.
                if (!(wsOeeLoader is null))
                {
                    // This continuation runs on the UI thread through the captured synchronization
                    // context, so DisplayData may touch controls. The handlers are removed before
                    // disposal, so the loader keeps no references to this manager.
                    wsOeeLoader.Log -= WsOeeLoader_Log;
                    wsOeeLoader.Completed -= WsOeeLoader_Completed;
                    wsOeeLoader.Aborted -= WsOeeLoader_Aborted;
                    wsOeeLoader.ProgressChanged -= WsOeeLoader_ProgressChanged;                    
                    // A cancelled, failed or unfinished loader gives no usable result, so null is
                    // passed and the charts stay empty.
                    if (wsOeeLoader.Cancel || taskWsOeeLoader.Status != System.Threading.Tasks.TaskStatus.RanToCompletion)
                    {
                        DisplayData(null);
                    }
                    else
                    {
                        DisplayData(taskWsOeeLoader.Result);
                    }
                }
                // The source is cleared only after DisplayData, so DisplayData can still read the
                // cancellation flag. From here, new loads and chart navigation are allowed again.
                ctsWsOeeLoader = null;
                if (!(wsOeeLoader is null))
                {
                    wsOeeLoader.Dispose();
                }
                wsOeeLoader = null;
            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
            task.Start();

        }

        /// <summary>
        /// Fills both charts from the result when the load was neither cancelled nor empty, then
        /// re-enables the form; a null result only re-enables it.
        /// </summary>
        private void DisplayData(WsOeeLoaderResult wsOeeLoaderResult)
        {
            // Annuler ?
            if (!ctsWsOeeLoader.Token.IsCancellationRequested)
            {                
                // Exception ?
                if (!(wsOeeLoaderResult is null ))
                {
                    if (xyTimeChart == null)
                    {
                        xyTimeChart = new XyChart(null, true, true, false, ElnoRa.Chart.Xy.DateTimeDisplay.Day);
                        Form.chartTimes.SetChart(xyTimeChart, false);
                    }
                    List<StringXyPoint> collXyPointsTime = new List<StringXyPoint>();
                    collXyPointsTime.Add(new StringXyPoint(Traduction.TradWord(521117), wsOeeLoaderResult.Tt));
                    collXyPointsTime.Add(new StringXyPoint(Traduction.TradWord(520391), wsOeeLoaderResult.To));
                    collXyPointsTime.Add(new StringXyPoint(Traduction.TradWord(520739), wsOeeLoaderResult.Tr));
                    collXyPointsTime.Add(new StringXyPoint(Traduction.TradWord(521208), wsOeeLoaderResult.Tf));
                    collXyPointsTime.Add(new StringXyPoint(Traduction.TradWord(521186), wsOeeLoaderResult.Tn));
                    collXyPointsTime.Add(new StringXyPoint(Traduction.TradWord(521196), wsOeeLoaderResult.Tu));
                    // Reversing gives the chart the six bars in the order Tu, Tn, Tf, Tr, To, Tt,
                    // the opposite of the order they were added in.
                    collXyPointsTime.Reverse();
                    // The times are plotted with the hours measure, while the three rates below
                    // use no measure.
                    xyTimeChart.SetPoints(Traduction.TradWord(521165), collXyPointsTime, ChartMeasure.TimeHours);
                    xyTimeChart.Title = Form.barFilters.StartDate.ToShortDateString() + Traduction.TradWord(520346) + currentWsElement.Name;
                    if (xyOeeChart == null) {
                        xyOeeChart = new XyChart(null, true, true, false, ElnoRa.Chart.Xy.DateTimeDisplay.Day);
                        Form.chartOee.SetChart(xyOeeChart, false);
                    }
                    List<StringXyPoint> collXyPointsOee = new List<StringXyPoint>();
                    collXyPointsOee.Add(new StringXyPoint(Traduction.TradWord(492402), wsOeeLoaderResult.TRS));
                    collXyPointsOee.Add(new StringXyPoint(Traduction.TradWord(493903), wsOeeLoaderResult.TRG));
                    collXyPointsOee.Add(new StringXyPoint(Traduction.TradWord(493907), wsOeeLoaderResult.TRE));
                    // The same reversal gives TRE, TRG, TRS.
                    collXyPointsOee.Reverse();
                    xyOeeChart.SetPoints(Traduction.TradWord(493063), collXyPointsOee, ChartMeasure.None);
                    xyOeeChart.Title = Form.barFilters.StartDate.ToShortDateString() + Traduction.TradWord(520346) + currentWsElement.Name;
                    // Focus returns to the filter bar so the next day can be picked at once.
                    Form.barFilters.Select();
                    Form.barFilters.Focus();
                }
                DesacitveForm(true);
            }
            else if (!Form.IsDisposed)
            {
                DesacitveForm(true);
            }
            wsOeeLoaderArgs = null;
        }

        /// <summary>
        /// Interrompre le processus
        /// </summary>
        private void AnnulerTache()
        {
            // Cancelling the token alone would leave the waiting task blocked, so the event is
            // also set to wake it at once; the task then sees the cancelled token and ends as
            // Canceled.
            if (!(ctsWsOeeLoader is null))
            {
                ctsWsOeeLoader.Cancel();
                if (!(mreWsOeeLoader is null))
                {
                    mreWsOeeLoader.Set();
                }
                Console.WriteLine(Traduction.TradWord(497583));
            }
            else
            {
                Console.WriteLine(Traduction.TradWord(497201));
            }
        }
        private void WsOeeLoader_Aborted(object sender, AbortedEventArgs e)
        {
            // A failed loader shows its exception and then cancels the load, which wakes the
            // waiting task and leads to the path that re-enables the form without filling the
            // charts.
            ElnoRa.MessageBox.Show(e.Exception);
            AnnulerTache();
        }
        private void WsOeeLoader_Completed(object sender, CompletedEventArgs e)
        {
            // Setting the event lets the waiting task finish normally; the result is read later
            // from the loader task.
            if (!(mreWsOeeLoader is null))
            {
                // Libérer l'attente...
                mreWsOeeLoader.Set();
            }
        }
        private void WsOeeLoader_Log(object sender, LogEventArgs e)
        {
            // Log and progress messages go only to the console.
            Console.WriteLine(e.Message);
        }
        private void WsOeeLoader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Console.WriteLine(e.StatusText);
        }        
        private void Chart_PreviousButtonClick(object sender, EventArgs e)
        {
            // Navigation from a chart is ignored while a load is running.
            if (ctsWsOeeLoader is null) Form.barFilters.GoPrevious();
        }
        private void Chart_NextButtonClick(object sender, EventArgs e)
        {
            if (ctsWsOeeLoader is null) Form.barFilters.GoNext();
        }
    }
}
