/*
 * Starts a work unit on a background thread inside its own dependency scope and reports its
 * lifecycle to every SignalR client. A static Run builds a runner, which creates an isolated
 * scope, resolves the scope context, lets the caller's delegate build the work unit, gets a
 * manager for it and queues Task, returning the manager's Guid at once. Task runs the unit, polls
 * progress once a second in progress-bar mode, and stores the serialized result or error message
 * and the log. It then broadcasts an ended code and message and disposes the scope.
 */
using Autofac;
using Microsoft.AspNet.SignalR;
using Newtonsoft.Json;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.WorkUnit;
using Jalvavel.Logic.Services.WorkUnit;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Web.Hosting;
using Timer = System.Timers.Timer;

namespace GarteVia.Cn.API.WorkUnit
{
    public class WorkUnitRunner<T>
    {
        private IIsolatedLifetimeScopeFactory isolatedScopeFactory;
        /// <summary>
        /// Resolved once per runner from the global SignalR connection manager; all four Send
        /// helpers broadcast through it to every connected client.
        /// </summary>
        private IHubContext signalRContext;
        private IDbParams dbParams;
        private IContributor contributor;

        private WorkUnitRunner(IIsolatedLifetimeScopeFactory isolatedScopeFactory, IDbParams dbParams, IContributor contributor)
        {
            this.isolatedScopeFactory = isolatedScopeFactory;
            signalRContext = GlobalHost.ConnectionManager.GetHubContext<SignalRBackendHub>();
            this.dbParams = dbParams;
            this.contributor = contributor;
        }

        private Guid Run(Func<IScopeContext<T>, IWorkUnit> workUnitFunc, object args)
        {
            // The scope outlives this method: once the work is queued, Task disposes it when the
            // work finishes, so it can't be wrapped in a using here.
            var taskScope = isolatedScopeFactory.Create(dbParams, contributor);
            try
            {
                var scopeContext = taskScope.Resolve<IScopeContext<T>>();
                var workUnit = workUnitFunc(scopeContext);
                // The manager is obtained synchronously so that its Guid can be returned before
                // the work starts.
                var workUnitManager = scopeContext.WorkUnitService.GetManager(workUnit.TypeGuid, workUnit.TypeLabel, workUnit.ProgressMode);
                // Under ASP.NET hosting the item is registered with the host, whose token is
                // signalled on shutdown; otherwise the thread pool runs it with a default token
                // that is never cancelled.
                if (HostingEnvironment.IsHosted)
                    HostingEnvironment.QueueBackgroundWorkItem((ct) => Task(taskScope, scopeContext, workUnitManager, workUnit, args, ct));
                else
                    ThreadPool.QueueUserWorkItem((state) => Task(taskScope, scopeContext, workUnitManager, workUnit, args, default(CancellationToken)));
                return workUnitManager.Guid;
            }
            catch
            {
                // Only failures before queuing land here; once the work is queued, Task owns the
                // scope.
                taskScope.Dispose();
                throw;
            }
        }

        private void Task(ILifetimeScope scope, IScopeContext<T> scopeContext, IWorkUnitManager workUnitManager, IWorkUnit workUnit, object args, CancellationToken ct)
        {
            try
            {
                // The context carries the Guid, so the end-of-run messages below can still use it
                // after the manager is disposed and nulled.
                var runningContext = new WorkUnitRunningContext(workUnitManager.Guid, workUnit.ProgressMode, () => ct.IsCancellationRequested);
                string currentUser = null;
                if (scopeContext.Contributor != null)
                {
                    // Built as Subject.Role, e.g. Subject "u1" and Role "admin" give "u1.admin";
                    // if either part is blank, the sender stays null.
                    if (!string.IsNullOrWhiteSpace(scopeContext.Contributor.Subject) && !string.IsNullOrWhiteSpace(scopeContext.Contributor.Role))
                        currentUser = $"{scopeContext.Contributor.Subject}.{scopeContext.Contributor.Role}";
                }

                SendSignalRStarted(workUnitManager.Guid);
                SendSignalRMessage(workUnitManager.Guid, currentUser, "The WorkUnit started");
                Exception error = null;
                var progressLock = new object();
                bool progressStopped = false;
                using (var progressTimer = new Timer())
                {
                    if (runningContext.ProgressMode == WorkUnitProgressMode.ProgressBar)
                    {
                        int currentPercent = 0;

                        // With AutoReset off, the timer fires once per Start; the handler restarts
                        // it at its end, so ticks never overlap and each comes about a second
                        // after the previous one finished.
                        progressTimer.Interval = 1000;
                        progressTimer.AutoReset = false;
                        progressTimer.Elapsed += (sender, e) =>
                        {
                            lock (progressLock)
                            {
                                // progressStopped is set under the same lock once Run returns or
                                // throws, so no progress update or broadcast follows the final
                                // result.
                                if (progressStopped) return;
                                if (runningContext.PercentProgress != null)
                                {
                                    // Only a changed percentage is stored and broadcast; e.g.
                                    // readings 40, 40, 55 give updates for 40 and 55 only, because
                                    // the first reading differs from the starting 0.
                                    if (currentPercent != runningContext.PercentProgress.Value)
                                    {
                                        currentPercent = runningContext.PercentProgress.Value;
                                        workUnitManager.UpdateProgress(currentPercent);
                                        this.SendSignalRProgressChanged(workUnitManager.Guid, currentPercent);
                                    }
                                }
                                progressTimer.Start();
                            }
                        };
                        progressTimer.Start();
                    }

                    try
                    {
                        var result = workUnit.Run(runningContext, args);
                        lock (progressLock) { progressStopped = true; }
                        // A null result without an exception leaves the manager's result unset.
                        if (result != null)
                        {
                            if (!runningContext.IsCancellationRequested)
                            {
                                var resultSerialized = JsonConvert.SerializeObject(result, Formatting.None);
                                workUnitManager.SetResult(resultSerialized);
                            }
                            else
                                workUnitManager.SetResult("The WorkUnit is cancelled by the User");
                        }
                    }
                    catch (Exception ex)
                    {
                        lock (progressLock) { progressStopped = true; }
                        error = ex;
                        workUnitManager.SetResult(ex.Message);
                    }
                }

                // The log is saved after both success and failure, because the catch above doesn't
                // rethrow.
                var log = runningContext.GetLog();
                if (log != null) workUnitManager.SetLog(log);

                // Disposed and nulled here so that the finally block, which covers exceptions
                // thrown earlier, doesn't dispose it twice.
                workUnitManager.Dispose();
                workUnitManager = null;
                if (error != null)
                {
                    // Ended codes are 2 for an error, 1 for user cancellation and -1 for success;
                    // an error takes precedence over cancellation.
                    SendSignalREnded(runningContext.Guid, 2);
                    SendSignalRMessage(runningContext.Guid, currentUser, $"The WorkUnit ended with an error: {error.Message}");
                }
                else
                {
                    if (runningContext.IsCancellationRequested)
                    {
                        SendSignalREnded(runningContext.Guid, 1);
                        SendSignalRMessage(runningContext.Guid, currentUser, "The WorkUnit ended by the User cancellation");
                    }
                    else
                    {
                        SendSignalREnded(runningContext.Guid, -1);
                        SendSignalRMessage(runningContext.Guid, currentUser, "The WorkUnit ended successfully");
                    }
                }
            }
            finally
            {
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
            this.signalRContext.Clients.All.sendMessage(contributor, message);
        }
        private void SendSignalRStarted(Guid guid)
        {
            this.signalRContext.Clients.All.started(guid);
        }

        private void SendSignalREnded(Guid guid, int result)
        {
            this.signalRContext.Clients.All.ended(guid, result);
        }

        private void SendSignalRProgressChanged(Guid guid, int percent)
        {
            this.signalRContext.Clients.All.progressChanged(guid, percent);
        }

        public static Guid Run(
            IIsolatedLifetimeScopeFactory isolatedScopeFactory,
            IDbParams dbParams,
            IContributor contributor,
            Func<IScopeContext<T>, IWorkUnit> workUnit)
        {
            var runner = new WorkUnitRunner<T>(isolatedScopeFactory, dbParams, contributor);
            return runner.Run(workUnit, null);
        }
        public static Guid Run<TArgs>(
            IIsolatedLifetimeScopeFactory isolatedScopeFactory,
            IDbParams dbParams,
            IContributor contributor,
            Func<IScopeContext<T>, IWorkUnit<TArgs>> workUnit,
            TArgs args) where TArgs : IWorkUnitArgs
        {
            var runner = new WorkUnitRunner<T>(isolatedScopeFactory, dbParams, contributor);
            // The typed delegate is passed where a Func returning IWorkUnit is expected, which
            // compiles through delegate variance; args reach Task as object.
            return runner.Run(workUnit, args);
        }

    }

}
