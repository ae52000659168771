/*
 * Runs a work unit in the background and reports its life cycle to every SignalR client. A static
 * Run creates a runner, which opens an isolated lifetime scope, resolves a scope context, builds
 * the work unit and gets a manager, then queues Task and returns the manager's Guid at once. Task
 * owns the scope from then on: it broadcasts start, sends timed progress updates in report mode,
 * stores the JSON result or error text and the log on the manager, broadcasts an end code and
 * disposes the manager and the scope.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Web.Hosting;
using Autofac;
using Microsoft.AspNet.SignalR;
using Newtonsoft.Json;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.WorkUnit;
using Jalvavel.Logic.Services.WorkUnit;

namespace GarteVia.API.WorkUnit
{
    public class WorkUnitRunner<T>
    {
        private readonly IIsolatedLifetimeScopeFactory isolatedScopeFactory;
        private readonly IHubContext signalRContext;
        private readonly IDbParams dbParams;
        private readonly IContributor contributor;

        /// <summary>
        /// Private, so runners are only made by the static Run methods; the hub context is fetched
        /// once per runner.
        /// </summary>
        private WorkUnitRunner(IIsolatedLifetimeScopeFactory isolatedScopeFactory, IDbParams dbParams, IContributor contributor)
        {
            this.isolatedScopeFactory = isolatedScopeFactory;
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.signalRContext = GlobalHost.ConnectionManager.GetHubContext<SignalRBackendHub>();
        }

        /// <summary>
        /// Returns only after queuing, so the Guid can be used to track the unit before it starts.
        /// </summary>
        private Guid Run(Func<IScopeContext<T>, IWorkUnit> workUnitFunc, object args)
        {
            var taskScope = this.isolatedScopeFactory.Create(this.dbParams, this.contributor);

            try
            {
                var scopeContext = taskScope.Resolve<IScopeContext<T>>();
                var workUnit = workUnitFunc(scopeContext);

                var workUnitManager = scopeContext.WorkUnitService.GetManager(workUnit.TypeGuid, workUnit.TypeLabel, workUnit.ProgressMode);

                // Under ASP.NET the work item gets a token signalled on app shutdown; on the
                // thread pool the default token is never cancelled.
                if (System.Web.Hosting.HostingEnvironment.IsHosted)
                {
                    HostingEnvironment.QueueBackgroundWorkItem(ct => this.Task(taskScope, scopeContext, workUnitManager, workUnit, args, ct));
                }
                else
                {
                    ThreadPool.QueueUserWorkItem(state => this.Task(taskScope, scopeContext, workUnitManager, workUnit, args, default(CancellationToken)));
                }

                return workUnitManager.Guid;
            }
            catch
            {
                // Only reached if setup or queuing failed; once queued, Task disposes the scope
                // instead.
                taskScope.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Runs on a background thread and must end by disposing the manager and the scope,
        /// whatever happens.
        /// </summary>
        private void Task(ILifetimeScope scope, IScopeContext<T> scopeContext, IWorkUnitManager workUnitManager, IWorkUnit workUnit, object args, CancellationToken ct)
        {
            try
            {
                var runningContext = new WorkUnitRunningContext(workUnitManager.Guid, workUnit.ProgressMode, () => ct.IsCancellationRequested);

                string contributorString = L.BackendWorkUnitRunnerAnonymousContributor;

                if (scopeContext.Contributor != null)
                {
                    // Both parts must be non-blank, e.g. Subject "u1" and Role "admin" give
                    // "u1[admin]"; otherwise the anonymous label stays.
                    if (!String.IsNullOrWhiteSpace(scopeContext.Contributor.Subject) && !String.IsNullOrWhiteSpace(scopeContext.Contributor.Role))
                    {
                        contributorString = scopeContext.Contributor.Subject + "[" + scopeContext.Contributor.Role + "]";
                    }
                }

                SendSignalRStarted(workUnitManager.Guid);

                SendSignalRMessage(workUnitManager.Guid, contributorString, L.BackendWorkUnitRunnerContributorRun);

                Exception exception = null;
                var progressLock = new object();
                bool progressStopped = false;
                // Created in every mode but only started for ProgressReport; the using stops and
                // disposes it once the run ends.
                using (var progressTimer = new System.Timers.Timer())
                {
                    if (runningContext.ProgressMode == WorkUnitProgressMode.ProgressReport)
                    {
                        var currentPercent = 0;

                        // With AutoReset off and a restart at the end of the handler, ticks never
                        // overlap, one about a second after the last finished.
                        progressTimer.AutoReset = false;
                        progressTimer.Interval = 1000; // 1s
                        progressTimer.Elapsed += (sender, e) =>
                        {
                            lock (progressLock)
                            {
                                // Checked under the lock so no tick touches the manager after the
                                // run has ended.
                                if (progressStopped) return;
                                // Only a changed, present value is pushed: 40 then 40 sends once,
                                // no value sends nothing.
                                if (runningContext.PercentProgress.HasValue && currentPercent != runningContext.PercentProgress.Value)
                                {
                                    currentPercent = runningContext.PercentProgress.Value;

                                    workUnitManager.UpdateProgress(currentPercent);

                                    this.SendSignalRProgressChanged(workUnitManager.Guid, currentPercent);
                                }

                                progressTimer.Start();
                            }
                        };
                        progressTimer.Start();
                    }

                    try
                    {
                        var result = workUnit.Run(runningContext, args);
                        // Taking the lock waits for a running tick to finish before the flag stops
                        // later ones.
                        lock (progressLock) { progressStopped = true; }

                        // A null result stores nothing; a cancelled run stores the canceling label
                        // instead of the serialized result.
                        if (result != null)
                        {
                            if (!runningContext.IsCancellationRequested)
                            {
                                var serializedResult = JsonConvert.SerializeObject(result, Formatting.None);
                                workUnitManager.SetResult(serializedResult);
                            }
                            else
                            {
                                workUnitManager.SetResult(L.BackendWorkUnitRunnerCanceling);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        lock (progressLock) { progressStopped = true; }
                        exception = e;
                        // The exception is kept for the end report and not rethrown, so the thread
                        // ends normally.
                        workUnitManager.SetResult(e.Message);
                    }
                }

                // The progress ticks were stopped when the run ended, so none uses the manager
                // once the log is saved and the manager is disposed.
                var log = runningContext.GetLog();
                if (log != null)
                {
                    workUnitManager.SetLog(log);
                }
                workUnitManager.Dispose();
                // Nulling it stops the finally block from disposing it a second time.
                workUnitManager = null;

                if (exception != null)
                {
                    // End codes sent to clients: 2 for failure, -1 for success, 1 for
                    // cancellation.
                    SendSignalREnded(runningContext.Guid, 2);

                    SendSignalRMessage(runningContext.Guid, contributorString, L.BackendWorkUnitRunnerContributorFailed + exception.Message);
                }
                else if (!runningContext.IsCancellationRequested)
                {
                    SendSignalREnded(runningContext.Guid, -1);

                    SendSignalRMessage(runningContext.Guid, contributorString, L.BackendWorkUnitRunnerContributorDone);
                }
                else
                {
                    SendSignalREnded(runningContext.Guid, 1);

                    SendSignalRMessage(runningContext.Guid, contributorString, L.BackendWorkUnitRunnerContributorCanceled);
                }
            }
            finally
            {
                // Non-null here only when something threw before the manager was disposed above;
                // the scope is disposed in every case.
                if (workUnitManager != null)
                {
                    workUnitManager.Dispose();
                    workUnitManager = null;
                }
                scope.Dispose();
            }
        }

        private void SendSignalRMessage(Guid guid, string contributor, string message)
        {
            // Broadcast to all connected clients, not just the caller.
            this.signalRContext.Clients.All.SendProgressMessage(contributor, message);
        }

        private void SendSignalRStarted(Guid guid)
        {
            this.signalRContext.Clients.All.Started(guid);
        }

        private void SendSignalREnded(Guid guid, int result)
        {
            this.signalRContext.Clients.All.Ended(guid, result);
        }

        private void SendSignalRProgressChanged(Guid guid, int percent)
        {
            this.signalRContext.Clients.All.ProgressChanged(guid, percent);
        }

        /// <summary>
        /// Entry point for a work unit without arguments; it is run with null args.
        /// </summary>
        public static Guid Run(IIsolatedLifetimeScopeFactory isolatedScopeFactory, IDbParams dbParams, IContributor contributor, Func<IScopeContext<T>, IWorkUnit> workUnit)
        {
            var wur = new WorkUnitRunner<T>(isolatedScopeFactory, dbParams, contributor);
            return wur.Run(workUnit, null);
        }

        /// <summary>
        /// Entry point for a work unit with typed arguments, passed through the same queued path as
        /// an object.
        /// </summary>
        public static Guid Run<TArgs>(IIsolatedLifetimeScopeFactory isolatedScopeFactory, IDbParams dbParams, IContributor contributor, Func<IScopeContext<T>, IWorkUnit<TArgs>> workUnit, TArgs args)
            where TArgs : IWorkUnitArgs
        {
            var wur = new WorkUnitRunner<T>(isolatedScopeFactory, dbParams, contributor);
            return wur.Run(workUnit, args);
        }
    }
}
