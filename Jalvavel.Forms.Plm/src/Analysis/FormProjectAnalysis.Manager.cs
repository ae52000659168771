/*
 * Drives the project analysis form's tabs: a search enables the tab items and loads data only for
 * the tab currently selected, each through its own grid or control loader. The bar tab also
 * fetches a remnant rate on a BackgroundWorker and touches the UI only when that rate is positive.
 * The part tooling tab runs a loader inside a task chain that shares one CancellationTokenSource
 * and one ManualResetEvent with the loader's event handlers, then fills a tree and recomputes
 * command state. Row change handlers cache the selected bar, casting and part rows, so Gantt
 * charts are redrawn only when the selection really changes.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;using ElnoRa.Data.Alridex;
using NormeLin.Plm.Analysis;
using NormeLin.Plm.Analysis.AssemblyAnalysis;
using NormeLin.Plm.Analysis.ProjectBarAnalysis;
using NormeLin.Plm.Analysis.ProjectPartAnalysis;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Production;
using Jalvavel.Processes.Plm.Analysis;
using Jalvavel.Processes;
using System.Windows.Forms;
namespace Jalvavel.Forms.Plm.Analysis
{
    #region FormProjectAnalysisManager
    public sealed partial class FormProjectAnalysisManager : FormStandardManager<FormProjectAnalysis>
    {
        #region Methods Request()
        void Request_Search()
        {
            bool isSingle = !_analysisFilterObj.IsMultiple();

            this.Form.stiBars.Enabled             = true;
            this.Form.stiOperations.Enabled       = true;
            // The TTS Gantt tab is usable only when the filter selects a single item; every other
            // tab item here is enabled whatever the filter holds.
            this.Form.stiGanttTts.Enabled         = isSingle;
            this.Form.stiGantt.Enabled            = true;
            this.Form.stiPartToolings.Enabled     = true;
            this.Form.stiStockTracking.Enabled    = true;
            this.Form.stiParts.Enabled            = true;
            this.Form.stiAssemblies.Enabled       = true;
            this.Form.stiWs.Enabled               = true;
            this.Form.stiBilan.Enabled            = true;

            // Only the tab currently selected is loaded by this call; the other tabs are not
            // touched.
            if (Form.stcInfos.SelectedTab == Form.stiBilan)
            {
                // The summary reloads only while reviewReloadNeeded is set. LoadAnalysisBilanAsync clears it, so
                // repeated searches do not restart the summary load until something sets the flag
                // again.
                if (reviewReloadNeeded)
                {
                    Form.bilanAnalysisControl1.Initialize();
                    LoadAnalysisBilanAsync();
                }
            }
            else if (Form.stcInfos.SelectedTab == Form.stiBars)
            {
                Form.projectBarAnalysisControl1.DgvBars.LoadDataAuto();
                Form.projectBarAnalysisControl1.DgvManBars.LoadDataAuto();
                // The remnant information runs on its own worker, started after both bar grids
                // have been asked to load.
                LoadRemnantMoreInfos();
            }
            else if (Form.stcInfos.SelectedTab == Form.stiAssemblies)
            {
                Form.dgvAssemblies.LoadDataAuto();
            }
            else if (Form.stcInfos.SelectedTab == Form.stiParts)
            {
                Form.dgvParts.LoadDataAuto();
            }
            else if (Form.stcInfos.SelectedTab == Form.stiWs)
            {
                // The argument order is _prjId, the multiple ids, then the part kind as an int. The
                // workstation loader receives these as an untyped object array, so the order must
                // match what it reads.
                Form.projectWsAnalysisControl1.SpWorkstationLoad.Load(new Object[] { _prjId, _analysisFilterObj.MultipleIds, (int)PartKind });
            }
            else if (Form.stcInfos.SelectedTab == Form.stiOperations)
            {
                Form.dgvOperations.LoadDataAuto();
            }
            else if (Form.stcInfos.SelectedTab == Form.stiPartToolings)
            {
                Request_PartToolingProduction();
            }
            else if (Form.stcInfos.SelectedTab == Form.stiStockTracking)
            {
                Form.projectStockTrackingControl1.DgvCastings.LoadDataAuto();
            }
        }

        void LoadRemnantMoreInfos()
        {
            // A new worker is created only when none exists or the previous one is no longer busy,
            // so a request made while one is running is dropped rather than queued.
            if (_backgroundworker == null || !_backgroundworker.IsBusy)
            {
                _backgroundworker = new BackgroundWorker();
                _backgroundworker.WorkerReportsProgress = false;
                _backgroundworker.DoWork += new DoWorkEventHandler(this.OnLoadRemnantMoreInfosWork);
                _backgroundworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnLoadRemnantMoreInfosCompleted);
                _backgroundworker.RunWorkerAsync();
            }
        }

        void OnLoadRemnantMoreInfosWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread; the rate reaches the completion handler through the
            // shared qty field, not through e.Result.
            qty = NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Factory.GetRemnantRate(this._analysisFilterObj.ComId, this._analysisFilterObj.MefId);
        }

        void OnLoadRemnantMoreInfosCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A null or non-positive rate leaves the UI alone; for example a rate of 0 skips
            // LoadRemnantMoreInfosUi entirely.
            if (qty.HasValue && qty.Value > 0)
            {
                Form.InvokeMethod(LoadRemnantMoreInfosUi);
            }
            // The worker is captured first so the finally block disposes it even if removing the
            // handlers throws; the next LoadRemnantMoreInfos then sees it is not busy and builds a
            // fresh one.
            var bw = this._backgroundworker;
            try
            {
                this._backgroundworker.DoWork -= new DoWorkEventHandler(this.OnLoadRemnantMoreInfosWork);
                this._backgroundworker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.OnLoadRemnantMoreInfosCompleted);
            }
            finally
            {

                if (bw != null) bw.Dispose();
            }
        }

        void Request_PartToolingProduction()
        {
            //Effacement totale du TreeView
            this.Form.tvPartToolingMonitor.Nodes.Clear();
            // This wait animation is switched off at the end of ShowPartToolinTaskResult.
            this.Form.tvPartToolingMonitor.EnableWaitAnim = true;
            this.Form.tbPartSearch.TextBox.Clear();


            //Création d'une source d'Annulation qui sera commune à la Tache qui lance le Loader et la tache d'affichage unest.
            if (this.cancellationTokenSource == null)
            {
                // Created only on the first request and reused by every later one; a
                // CancellationTokenSource cannot be reset once it has been cancelled.
                cancellationTokenSource = new CancellationTokenSource();
            }

            //Création d'un Evenment qui permet de rémondrer la tache d'affichage que la tache de chargement des données est terminer
            //(car le Collapse de branches n'est pas instantané il faudrait donc sette d'attendre pour envoyer le Refresh).
            manualResetEvent = new ManualResetEvent(false);

            //Tâche : Chargement  des données
            var taskPartToolingLoader = new Task<PartToolingProdLoaderResult>(() =>
            {
                PartToolingProdLoaderResult result = null;

                cancellationTokenSource.Cancel();

                try
                {
                    CancellationToken c1 = cancellationTokenSource.Token;

                    var loader = new PartToolingProdLoader();
                    // The handlers are attached for this run and removed once Run returns, so a
                    // finished loader holds no reference to this manager.
                    loader.Completed += this.OnPartToolingProdComplete;
                    loader.Aborted += this.OnPartToolingProdAborted;
                    loader.Log += this.OnPartToolingProdLog;
                    loader.ProgressChanged += this.OnPartToolingProdProgress;

                    result = loader.Run(new Processes.Plm.Analysis.PartToolingProdLoaderArgs()
                    {
                        CpyId              = _prjId,
                        AnalysisFilterObject = _analysisFilterObj
                    });

                    loader.Completed -= this.OnPartToolingProdComplete;
                    loader.Aborted -= this.OnPartToolingProdAborted;
                    loader.Log -= this.OnPartToolingProdLog;
                    loader.ProgressChanged -= this.OnPartToolingProdProgress;
                    loader = null;
                }
                catch (OperationCanceledException ex)
                {
                    // A cancelled load yields null, which ShowPartToolinTaskResult treats as
                    // nothing to display.
                    return null;
                }
                catch (Exception ex)
                {
                    // Any other exception is rethrown and faults the loader task.
                    throw ex;
                }

                return result;

            });

            // The display task wraps the loader: because the shared token is passed to its
            // constructor, a token already cancelled at Start ends it as Canceled without running
            // the action; otherwise it checks the token once more and runs the loader inline with
            // RunSynchronously, so both run on one worker thread, one after the other.
            var taskPartToolingDisplay = new Task
            (
                action: () =>
                {

                    CancellationToken c = cancellationTokenSource.Token; 
                    if (c.IsCancellationRequested) return;
                    taskPartToolingLoader.RunSynchronously();
                },
                cancellationToken: cancellationTokenSource.Token
            );

            //Un seul thread pour l'affichage UI. 
            taskPartToolingDisplay.ContinueWith(t => ShowPartToolinTaskResult(taskPartToolingLoader.IsCompleted ? taskPartToolingLoader.Result : null))
                                  .ContinueWith(t => StopPartToolingProdLoaderMessage(), System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
            
            // The continuations are attached before Start. The second is bound to the
            // synchronization context current when this method runs, so the caller needs one, such
            // as the UI thread, or TaskScheduler.FromCurrentSynchronizationContext throws. The
            // first passes the loader result only if the loader reached IsCompleted; a loader that
            // never started gives null.
            taskPartToolingDisplay.Start();
        }

        void ShowPartToolinTaskResult(PartToolingProdLoaderResult result)
        {

            // Nodes are built only when no cancel has been requested and a result exists; the wait
            // animation, info display and command state are reset in either case.
            CancellationToken c = this.cancellationTokenSource.Token;
            if (!c.IsCancellationRequested && result != null)
            {
                if (result.Data != null)
                {
                    // showPartCheck is handed to the tree helper, and each root node is fully
                    // expanded after all have been added.
                    List<ProjectEntityNode> nodes = PartToolingMonitorTreeHelper.CreatePartToolingNodes(result.Data, this.showPartCheck);
                    Form.tvPartToolingMonitor.Nodes.AddRange(nodes.ToArray());
                    nodes.ForEach(n => n.ExpandAll());
                }
                // Errors collected during the load are shown together as one AggregateException,
                // after any nodes have been added.
                if (result.Exceptions?.Count > 0)
                {
                    ElnoRa.MessageBox.Show(new AggregateException(result.Exceptions));
                }
            }
            Form.tvPartToolingMonitor.EnableWaitAnim = false;
            UpdatePartToolingMonitorInfos();
            UpdateCommandsState();
        }

        void OnPartToolingProdAborted(object sender, AbortedEventArgs e)
        {
            // An abort shows the loader's exception, then cancels the shared source and releases
            // the reset event so nothing keeps waiting.
            ElnoRa.MessageBox.Show(e.Exception);
            CancelTaskPartToolingProdLoader();
        }

        void OnPartToolingProdComplete(object sender, Processes.CompletedEventArgs e)
        {
            // This signals that loading finished, releasing anything waiting on manualResetEvent.
            if (this.manualResetEvent != null) this.manualResetEvent.Set();
        }

        void OnPartToolingProdLog(object sender, LogEventArgs e)
        {
            // Log messages go only to the console.
            System.Console.WriteLine(e.Message);
        }

        void OnPartToolingProdProgress(object sender, Jalvavel.Processes.ProgressChangedEventArgs e)
        {
            // Progress is written only to the console; no UI progress is shown.
            System.Console.WriteLine(e.StatusText);
        }

        void CancelTaskPartToolingProdLoader()
        {
            // With no source created yet there is nothing to cancel, and only a console message is
            // written.
            if (this.cancellationTokenSource != null)
            {
                //Annulation de la tache : PartToolingLoader
                this.cancellationTokenSource.Cancel();
                // Setting the event after cancelling releases any wait on manualResetEvent, just
                // as OnPartToolingProdComplete does on success.
                if (this.manualResetEvent != null) this.manualResetEvent.Set();
                System.Console.WriteLine(Properties.Resources.apiJoueuseDeTrompette);
            }
            else
            {
                System.Console.WriteLine(Properties.Resources.rjDeclarationsMensuelles);

            }
        }
        #endregion Methods Request()

        #region Variables
        #endregion Variables

        #region Constructors && Destructors
        #endregion Constructors && Destructors

        #region Load()
        void LoadAnalysisBilanAsync()
        {
            this.reviewReloadNeeded = false;
            Form.bilanAnalysisControl1.StartLoad(new BilanAnalysisLoaderArgs() { CpyId = _prjId , AnalysisFilterObject = this._analysisFilterObj });
        }

        void OnStartBilanProduction(object sender, EventArgs e)
        {
            // Takes the same arguments as LoadAnalysisBilanAsync but starts the production summary
            // load, and leaves reviewReloadNeeded unchanged.
            Form.bilanAnalysisControl1.StartBilanProductionLoad(new BilanAnalysisLoaderArgs() { CpyId = _prjId, AnalysisFilterObject = this._analysisFilterObj });
        }

        void OnPartToolingMonitor_CollapseAll(object sender, EventArgs e)
        {
            Form.tvPartToolingMonitor.CollapseAll();
        }

        void OnPartToolingMonitor_ExpandAll(object sender, EventArgs e)
        {
            Form.tvPartToolingMonitor.ExpandAll();
        }

        #endregion Load()

        #region NeededByEventsRefElements

        void AnalysisProject_Main_Load()  
        {
            // Giving a BindingSource a Type supplies the grids' column schema with no rows; rows
            // come from the LoadDataAuto calls.
            Form.projectBarAnalysisControl1.BsBars.DataSource = typeof(ProjectBarAnalysis_Table);
            Form.bsParts.DataSource                           = typeof(ProjectPartAnalysis_Table);
            Form.bsAssemblies.DataSource                      = typeof(AssemblyAnalysis_Table);
            Form.bsOperations.DataSource                      = typeof(NormeLin.Base.Operation.Operation_Table);

            // Clearing the cached rows makes the first bar selection differ from the cache and
            // redraw its Gantt chart.
            this.ResetCurrentRows();
        }
        #endregion NeededByEventsRefElements

        #region Events_Handlers
        void OnBarRow_Changed(ProjectBarAnalysis_Row row)
        {
            // The Gantt chart is redrawn only when a different row is selected, while the info
            // panel refreshes on every notification, even for the same row.
            if (_projBarRow != row)
            {
                _projBarRow = row;
                UpdateGanttChartOfSelectedBar();
            }
            Request_RefreshInfoPanel(true);
        }

        void OnCastingRow_Changed(NormeLin.Plm.Analysis.Casting.Casting_Row row)
        {
            // Same rule as for bars: the lots Gantt chart follows only a real change of casting,
            // while the info panel refresh is unconditional.
            if (_castingRow != row)
            {
                _castingRow = row;
                UpdateLotsGanttChartOfSelectedCasting();
            }
            Request_RefreshInfoPanel(true);
        }

        void OnPartRow_Changed(ProjectPartAnalysis_Row row)
        {
            // No chart depends on the part row, so only the cache is updated before the info panel
            // refresh.
            if (_projPartRow != row)
            {
                _projPartRow = row;
            }
            Request_RefreshInfoPanel(true);
        }
        #endregion Events_Handlers
        #region Events && Methods
        void OnAnyFilter(object sender, EventArgs e)
        {
            // Reapplies the current PartKind, then switches both tab strips to the filter view
            // before showing the form.
            ApplyPartKindFilter(PartKind);
            Form.spTabStrip1.SelectedTab = Form.btnLevelFilter;
            if (Form.tsFilter.SelectedTab != Form.tiFilter)
            {
                Form.tsFilter.SelectedTab = Form.tiFilter;
            }
            ShrinkInfosAndShowForm();
            Form.spTabStrip1.Refresh();
        }

        void OnManagerSearchRowChanged(object sender, EventArgs e)
        {
            ShrinkInfosAndShowForm();
        }

        void ResetCurrentRows()
        {
            this._projBarRow = null;
            this._projPartRow = null;
        }

        void UpdateCommandsState()
        {
            // Commands are enabled only when no tracked load is running and the save button is
            // disabled; the change goes through Form.InvokeMethod because
            // ShowPartToolinTaskResult, which a task continuation calls, also reaches here.
            bool enabled = !IsAnyLoadInProgress() && !Form.tsBtnSave.Enabled;
            Form.InvokeMethod(() => ApplyCommandsState(enabled));
        }

        bool IsAnyLoadInProgress()
        {
            // A control's wait animation serves as its busy flag. Only these six controls count,
            // so the part tooling tree and the assemblies and stock tracking grids never hold
            // commands disabled.
            return Form.projectBarAnalysisControl1.DgvBars.EnableWaitAnim
                || Form.projectBarAnalysisControl1.DgvManBars.EnableWaitAnim
                || Form.dgvParts.EnableWaitAnim
                || Form.projectWsAnalysisControl1.SpWorkstationLoad.EnableWaitAnim
                || Form.dgvFilter.EnableWaitAnim
                || Form.dgvOperations.EnableWaitAnim;
        }
        #endregion
    }
    #endregion FormProjectAnalysisManager
}
