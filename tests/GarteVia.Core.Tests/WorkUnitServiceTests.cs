using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core.Services.WorkUnit;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using ObvaTec.Process;
using Xunit;

namespace GarteViaCoreTests
{
    public class WorkUnitServiceTests
    {
        // A unit whose run throws instead of returning a result.
        private sealed class ThrowingUnit : IWorkUnitBuilder
        {
            public WorkUnitInfo Info => null!;
            public IWorkUnitPersistence? PersistenceManager => null;
            public IWorkUnitNotification? NotificationManager => null;
            public IWorkUnitQueueManager? QueueManager => null;
            public Task<IWorkUnitResult> Run(ProgressReporter progressReporter, CancellationToken cancellationToken) => throw new InvalidOperationException("unit broke");
            public WorkUnitInfo Init(IServiceScopeFactory scopeFactory, Guid owner, bool? persistence = null, bool? notification = null, bool disableProgression = false, bool managedQueue = true) => throw new NotImplementedException();
            public void Dispose() { }
        }

        // Hands out one unit, then records how it was finished.
        private sealed class Queue(IWorkUnitBuilder unit) : IWorkUnitQueue
        {
            private int handedOut;
            public readonly TaskCompletionSource<string> Finished = new(TaskCreationOptions.RunContinuationsAsynchronously);

            public bool TryDequeue(CancellationToken cancellationToken, out (Guid Guid, IWorkUnitBuilder Builder, CancellationToken CancellationToken) workItem)
            {
                workItem = (Guid.NewGuid(), unit, CancellationToken.None);
                return Interlocked.Exchange(ref handedOut, 1) == 0;
            }

            public void SetCompleted(IWorkUnitBuilder builder, IWorkUnitResult? result) => Finished.TrySetResult("Completed");
            public void SetFailed(IWorkUnitBuilder builder, IWorkUnitResult result) => Finished.TrySetResult("Failed");
            public void SetCanceled(IWorkUnitBuilder builder) => Finished.TrySetResult("Canceled");
            public void ReportProgress(IWorkUnitBuilder builder, int percent, string message) { }
            public void ReportLog(IWorkUnitBuilder builder, string message, WorkUnitLogLevel level) { }

            public Task<IReadOnlyList<WorkUnitInfo>> GetAll(Guid? owner = null, Guid? typeGuid = null, bool onlyActive = true) => throw new NotImplementedException();
            public WorkUnitInfo Enqueue<TWorkUnit, TArgs>(Guid owner, TArgs args) where TWorkUnit : IWorkUnit<TArgs> => throw new NotImplementedException();
            public WorkUnitInfo Enqueue<TWorkUnit>(Guid owner) where TWorkUnit : IWorkUnit => throw new NotImplementedException();
            public WorkUnitInfo Enqueue(IWorkUnitBuilder builder, Guid owner, bool? persistence = null, bool? notification = null, bool disableProgression = false, bool managedQueue = true) => throw new NotImplementedException();
            public WorkUnitInfo Cancel(Guid guid) => throw new NotImplementedException();
            public WorkUnitInfo Run(Guid guid) => throw new NotImplementedException();
            public bool TryGetState(Guid guid, out WorkUnitStateSnapshot? state, WorkUnitLogLevel minimumLogLevel = WorkUnitLogLevel.None, int minimumLogIndex = 0) => throw new NotImplementedException();
        }

        [Fact]
        public async Task AUnitWhoseRunThrows_IsMarkedFailed()
        {
            var queue = new Queue(new ThrowingUnit());
            var service = new WorkUnitService(NullLogger<WorkUnitService>.Instance, queue, new ServiceCollection().BuildServiceProvider().GetRequiredService<IServiceScopeFactory>());

            await service.StartAsync(CancellationToken.None);
            var finished = await Task.WhenAny(queue.Finished.Task, Task.Delay(TimeSpan.FromSeconds(10)));
            await service.StopAsync(CancellationToken.None);

            Assert.Same(queue.Finished.Task, finished);
            Assert.Equal("Failed", queue.Finished.Task.Result);
        }
    }
}
