using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core.Endpoints.WorkUnit.GetAll;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging.Abstractions;
using ObvaTec.Process;
using Xunit;

namespace GarteViaCoreTests
{
    public class WorkUnitEndpointsTests
    {
        private sealed class Handler(IWorkUnitQueue queue, IHttpContextAccessor accessor)
            : GetAllWorkUnitsQueryHandler(NullLogger<GetAllWorkUnitsQueryHandler>.Instance, new AutoMapper.MapperConfiguration(_ => { }).CreateMapper(), queue, accessor);

        private sealed class Queue(params WorkUnitInfo[] infos) : IWorkUnitQueue
        {
            public Guid? AskedOwner = Guid.Empty;
            public bool AskedOnlyActive;

            public Task<IReadOnlyList<WorkUnitInfo>> GetAll(Guid? owner = null, Guid? typeGuid = null, bool onlyActive = true)
            {
                AskedOwner = owner;
                AskedOnlyActive = onlyActive;
                return Task.FromResult<IReadOnlyList<WorkUnitInfo>>(infos);
            }

            public WorkUnitInfo Enqueue<TWorkUnit, TArgs>(Guid owner, TArgs args) where TWorkUnit : IWorkUnit<TArgs> => throw new NotImplementedException();
            public WorkUnitInfo Enqueue<TWorkUnit>(Guid owner) where TWorkUnit : IWorkUnit => throw new NotImplementedException();
            public WorkUnitInfo Enqueue(IWorkUnitBuilder builder, Guid owner, bool? persistence = null, bool? notification = null, bool disableProgression = false, bool managedQueue = true) => throw new NotImplementedException();
            public WorkUnitInfo Cancel(Guid guid) => throw new NotImplementedException();
            public WorkUnitInfo Run(Guid guid) => throw new NotImplementedException();
            public bool TryDequeue(CancellationToken cancellationToken, out (Guid Guid, IWorkUnitBuilder Builder, CancellationToken CancellationToken) workItem) => throw new NotImplementedException();
            public bool TryGetState(Guid guid, out WorkUnitStateSnapshot? state, WorkUnitLogLevel minimumLogLevel = WorkUnitLogLevel.None, int minimumLogIndex = 0) => throw new NotImplementedException();
            public void ReportProgress(IWorkUnitBuilder builder, int percent, string message) => throw new NotImplementedException();
            public void ReportLog(IWorkUnitBuilder builder, string message, WorkUnitLogLevel level) => throw new NotImplementedException();
            public void SetCompleted(IWorkUnitBuilder builder, IWorkUnitResult? result) => throw new NotImplementedException();
            public void SetFailed(IWorkUnitBuilder builder, IWorkUnitResult result) => throw new NotImplementedException();
            public void SetCanceled(IWorkUnitBuilder builder) => throw new NotImplementedException();
        }

        /// <summary>
        /// WorkUnitInfo cannot be built here: its constructor reads a text through the hidden-string piece (al.mp),
        /// so the queue answers no work unit and the test checks what the handler asks it.
        /// </summary>
        [Fact]
        public async Task GetAll_ByDefault_AsksForTheCallersActiveWorkUnits()
        {
            var me = Guid.NewGuid();
            var queue = new Queue();
            var context = new DefaultHttpContext { User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Actor, me.ToString()) })) };

            var result = await new Handler(queue, new HttpContextAccessor { HttpContext = context })
                .Handle(new GetAllWorkUnitsQueryDto(), CancellationToken.None);

            Assert.True(result.IsSuccess);
            Assert.Equal(me, queue.AskedOwner);
            Assert.True(queue.AskedOnlyActive);
            Assert.Empty(result.Value.Items);
        }
    }
}
