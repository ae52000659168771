/*
 * Runs five loader workers, one per bilan loader type, as a group and forwards their results to
 * subscribers. The constructor builds the workers and hooks their events, and the manager
 * re-raises each worker's ResultAvailable with that worker as sender. Start launches every worker
 * without waiting, StartSync awaits them one after another, and StartBilanProduction starts only
 * the last one. Dispose unhooks the events before disposing the workers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.Analysis
{
    public class BilanAnalysisWorkerManager : IDisposable
    {
        public event EventHandler<BilanAnalysisLoaderResult> ResultAvailable;

        private List<IBilanAnalysisLoaderWorker> workers;

        public BilanAnalysisWorkerManager()
        {

            this.workers = new List<IBilanAnalysisLoaderWorker>();

            // Order matters here: StartSync runs the workers in list order, and
            // StartBilanProduction relies on the production worker being added last.
            BilanAnalysisLoaderWorker<BilanFbkTypeLoader> worker0 = new BilanAnalysisLoaderWorker<BilanFbkTypeLoader>(3);
            BilanAnalysisLoaderWorker<BilanInMefLoader> worker1 = new BilanAnalysisLoaderWorker<BilanInMefLoader>(3);
            BilanAnalysisLoaderWorker<BilanNestingsLoader> worker2 = new BilanAnalysisLoaderWorker<BilanNestingsLoader>(3);
            BilanAnalysisLoaderWorker<BilanOperationsLoader> worker3 = new BilanAnalysisLoaderWorker<BilanOperationsLoader>(3);
            BilanAnalysisLoaderWorker<BilanProductionLoader> worker4 = new BilanAnalysisLoaderWorker<BilanProductionLoader>(3);

            this.workers.Add(worker0);
            this.workers.Add(worker1);
            this.workers.Add(worker2);
            this.workers.Add(worker3);
            this.workers.Add(worker4);

            this.PrepareWorkers();
        }

        private void PrepareWorkers()
        {
            foreach (var worker in this.workers)
            {
                worker.Completed += this.Worker_Completed;
                worker.ResultAvailable += this.Worker_ResultAvailable;
            }
        }

        private void DismantleWorkers()
        {
            foreach (var worker in this.workers)
            {
                worker.Completed -= this.Worker_Completed;
                worker.ResultAvailable -= this.Worker_ResultAvailable;
            }
        }

        /// <summary>
        /// Passes the worker on as sender, so subscribers can tell which loader produced the
        /// result.
        /// </summary>
        private void Worker_ResultAvailable(object sender, BilanAnalysisLoaderResult e)
        {
            if (this.ResultAvailable != null)
            {
                this.ResultAvailable(sender, e);
            }
        }

        private void Worker_Completed(object sender, CompletedEventArgs e)
        {

        }

        /// <summary>
        /// Returns true as soon as any worker reports busy, and false when none does.
        /// </summary>
        public bool IsBusy()
        {
            foreach (var worker in this.workers)
            {
                if (worker.IsBusy)
                {
                    return true;
                }
            }

            return false;
        }

        public void Cancel()
        {
            foreach (var worker in this.workers)
            {
                worker.Cancel();
            }
        }

        /// <summary>
        /// Calls Start on each worker without awaiting the returned tasks, so this method returns
        /// before loading finishes.
        /// </summary>
        public void Start(BilanAnalysisLoaderArgs args)
        {
            foreach (var worker in this.workers)
            {
                worker.Start(args);
            }
        }

        /// <summary>
        /// Awaits each worker in list order, so a worker starts only after the previous one
        /// completes. A cancellation ends the loop, and the remaining workers are not started.
        /// </summary>
        public async void StartSync(BilanAnalysisLoaderArgs args)
        {
            foreach (var worker in this.workers)
            {
                try
                {
                    await worker.Start(args);
                }
                catch (OperationCanceledException)
                {
                    return;
                }
            }
        }

        public void StartBilanProduction(BilanAnalysisLoaderArgs args)
        {
            this.workers.Last().Start(args);
        }

        /// <summary>
        /// Handlers are removed before the workers are disposed, so disposed workers no longer call
        /// into this manager. The list is then nulled, so the manager must not be used afterwards.
        /// </summary>
        public void Dispose()
        {
            this.DismantleWorkers();

            foreach (var worker in this.workers)
            {
                worker.Dispose();
            }

            this.workers = null;
        }
    }
}
