using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using ObvaTec.Enums;
using ObvaTec.Errors;
using ObvaTec.Process;
using Xunit;

namespace ObvaTecTests
{
    public class Counter
    {
        public int Calls;
    }

    [WorkUnitInfo("5DE03BEE-C9D9-4249-8C7A-DA26E32480CD", "Double", false, false, true, true, false)]
    public class DoubleWorkUnit : BaseWorkUnit<int>
    {
        private readonly Counter _counter;

        public DoubleWorkUnit(Counter counter)
        {
            _counter = counter;
        }

        protected override Task<IWorkUnitResult> OnRun(int args, ProgressReporter progressReporter, CancellationToken cancellationToken)
        {
            _counter.Calls++;
            progressReporter.Report(new ProgressStatus(50, "half"));
            progressReporter.Log("doubling", WorkUnitLogLevel.Info);
            return WorkUnitResult.FromResultAsync(args * 2);
        }
    }

    public class RecordingPersistence : IWorkUnitPersistence
    {
        public IReadOnlyList<WorkUnitLogEntry> FailedLogs;

        public Task<Guid> GetNewWorkUnit(Guid typeGuid, string label, bool progression) => Task.FromResult(Guid.NewGuid());

        public Task SetCompleted(Guid guid, IWorkUnitResult result = null, IReadOnlyList<WorkUnitLogEntry> logs = null) => Task.CompletedTask;

        public Task SetFailed(Guid guid, IWorkUnitResult result = null, IReadOnlyList<WorkUnitLogEntry> logs = null)
        {
            FailedLogs = logs;
            return Task.CompletedTask;
        }

        public Task SetCanceled(Guid guid, IReadOnlyList<WorkUnitLogEntry> logs = null) => Task.CompletedTask;

        public Task ReportProgress(Guid guid, int value) => Task.CompletedTask;
    }

    public class WorkUnitQueueTests
    {
        private static (IWorkUnitQueue Queue, Counter Counter) NewQueue()
        {
            var services = new ServiceCollection();
            var counter = new Counter();
            services.AddSingleton(counter);
            var provider = services.BuildServiceProvider();
            return (new WorkUnitQueue(provider.GetRequiredService<IServiceScopeFactory>()), counter);
        }

        [Fact]
        public async Task AQueuedUnitRuns_ReportsProgressAndLogs_AndEndsCompletedWithItsResult()
        {
            var (queue, counter) = NewQueue();
            var owner = Guid.NewGuid();
            var info = queue.Enqueue<DoubleWorkUnit, int>(owner, 21);

            Assert.True(queue.TryDequeue(CancellationToken.None, out var item));
            // Made on a worker thread, as the queue's worker makes it: no context to post to, so
            // reports reach the queue at once.
            var reporter = await Task.Run(() => new ProgressReporter(
                status => queue.ReportProgress(item.Builder, status.Percent, status.Status),
                (message, level) => queue.ReportLog(item.Builder, message, level)));
            var result = await item.Builder.Run(reporter, item.CancellationToken);
            queue.SetCompleted(item.Builder, result);

            Assert.True(queue.TryGetState(info.Guid, out var state, WorkUnitLogLevel.Trace));
            Assert.Equal(WorkUnitStatus.Completed, state!.Status);
            Assert.Equal(50, state.Percent);
            Assert.Equal(42, state.Result.GetResult());
            Assert.Equal("doubling", state.Logs.Single().Message);
            Assert.Equal(1, counter.Calls);
            Assert.Empty(await queue.GetAll(owner));
            Assert.Single(await queue.GetAll(owner, onlyActive: false));
        }

        [Fact]
        public async Task AFailedUnit_IsStoredWithTheLogsItWrote()
        {
            var services = new ServiceCollection();
            var store = new RecordingPersistence();
            services.AddSingleton<IWorkUnitPersistence>(store);
            IWorkUnitQueue queue = new WorkUnitQueue(services.BuildServiceProvider().GetRequiredService<IServiceScopeFactory>());
            queue.Enqueue(new WorkUnitBuilder<DoubleWorkUnit, int>(1), Guid.NewGuid(), persistence: true);

            Assert.True(queue.TryDequeue(CancellationToken.None, out var item));
            queue.ReportLog(item.Builder, "no input file", WorkUnitLogLevel.Error);
            queue.SetFailed(item.Builder, await WorkUnitResult.FromFailedAsync());

            Assert.Equal("no input file", Assert.Single(store.FailedLogs).Message);
        }

        [Fact]
        public async Task AUnitCanceledWhileQueued_IsNeverHandedOut()
        {
            var (queue, counter) = NewQueue();
            var info = queue.Enqueue<DoubleWorkUnit, int>(Guid.NewGuid(), 1);

            queue.Cancel(info.Guid);

            Assert.False(queue.TryDequeue(CancellationToken.None, out _));
            Assert.True(queue.TryGetState(info.Guid, out var state));
            Assert.Equal(WorkUnitStatus.Canceled, state!.Status);
            Assert.Equal(0, counter.Calls);
        }

        [Fact]
        public void ErrorsMadeFromEnumCodes_CompareByCodeAndMessage()
        {
            var notFound = new Error(ServiceErrors.NotFound, "No data was found");

            Assert.True(notFound.IsCode(ServiceErrors.NotFound));
            Assert.False(notFound.IsCode(ServiceErrors.NullValue));
            Assert.Equal(Error.NotFound(), notFound);
            Assert.NotEqual(Error.NotFound(), new Error(ServiceErrors.NotFound, "No data was found", "7"));
        }
    }
}
