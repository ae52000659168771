using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core;
using GarteVia.Core.Dto.WorkUnit;
using GarteVia.Core.Endpoints.WorkUnit;
using GarteVia.Core.Messaging;
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace GarteViaCoreTests
{
    public class WorkUnitStatusEndpointTests
    {
        public sealed class Report
        {
            public string Name { get; set; } = "";
        }

        private sealed class HostedBackend : BackendBase
        {
            public HostedBackend()
            {
                Versions = new List<BackendVersion> { new(1) { IsDefault = true } };
            }
        }

        private sealed class Endpoint() : WorkUnitStatusEndpoint<BaseWorkUnitStatusQueryDto<Report>, Report>(
            new HostedBackend(), NullLogger<WorkUnitStatusEndpoint<BaseWorkUnitStatusQueryDto<Report>, Report>>.Instance, new HttpContextAccessor())
        {
            protected override string EntityName => "Report";
            protected override string ActionName => "Export";
            // Switched off, so that the host test, which maps every endpoint of this assembly, leaves it out:
            // mapped on GET, its query would be taken as an inferred body, which the framework refuses at start.
            public override bool IsActivated => false;
        }

        // Answers every query with the given work-unit status.
        private sealed class Sender(WorkUnitStatusDto<Report> status) : ISender
        {
            public Task<TResponse> Send<TResponse>(IRequest<TResponse> request, CancellationToken cancellationToken = default)
                => Task.FromResult((TResponse)(object)Result.Success(WorkUnitStatusResult.FromValue(status)));
            public Task Send<TRequest>(TRequest request, CancellationToken cancellationToken = default) where TRequest : IRequest => throw new NotSupportedException();
            public Task<object?> Send(object request, CancellationToken cancellationToken = default) => throw new NotSupportedException();
            public IAsyncEnumerable<TResponse> CreateStream<TResponse>(IStreamRequest<TResponse> request, CancellationToken cancellationToken = default) => throw new NotSupportedException();
            public IAsyncEnumerable<object?> CreateStream(object request, CancellationToken cancellationToken = default) => throw new NotSupportedException();
        }

        private static async Task<IResult> Ask(WorkUnitStatusValueDto status)
        {
            var dto = new WorkUnitStatusDto<Report>(Guid.NewGuid(), status, new Report { Name = "R1" }, new(), false, null, null);
            var task = (Task)new Endpoint().Handler.DynamicInvoke(new Sender(dto), CancellationToken.None, new BaseWorkUnitStatusQueryDto<Report> { Guid = dto.Guid })!;
            await task;
            return ((INestedHttpResult)task.GetType().GetProperty("Result")!.GetValue(task)!).Result;
        }

        [Fact]
        public void StatusResult_OfACompletedUnitIsCompleted_AndNotFailed()
        {
            var status = new WorkUnitStatusDto(Guid.NewGuid(), WorkUnitStatusValueDto.Completed, new Dictionary<WorkUnitStatusValueDto, DateTime>(), false, null, null);

            var result = WorkUnitStatusResult.FromValue(status);

            Assert.True(result.IsCompleted);
            Assert.False(result.IsFailed);
        }

        [Fact]
        public async Task AnUnfinishedWorkUnitAnswers202_AndACompletedOneItsResult()
        {
            Assert.IsType<Accepted<WorkUnitStatusDto>>(await Ask(WorkUnitStatusValueDto.Pending));
            var ok = Assert.IsType<Ok<WorkUnitStatusDto<Report>>>(await Ask(WorkUnitStatusValueDto.Completed));
            Assert.Equal("R1", ok.Value!.Result!.Name);
        }
    }
}
