using System;
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core.Health;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using Microsoft.Extensions.Logging.Abstractions;
using ObvaTec.Enums;
using Xunit;

namespace GarteVia.Core.Tests
{
    public class BackendHealthCheckTests
    {
        // The back end's answer to its health route.
        private sealed class Backend : IHttpService
        {
            public HttpRequestDto Request;

            public Task<Result<HttpResponseDto>> SendAsync<TRequest, TResponse>(HttpRequestDto request, CancellationToken cancellationToken = default)
            {
                Request = request;
                var report = new BackendHealthReport { Status = HealthStatus.Degraded };
                return Task.FromResult(Result.Success(new HttpResponseDto(200, report, null)));
            }
        }

        [Fact]
        public async Task The_check_asks_the_registered_backend_and_keeps_its_degraded_status()
        {
            var backend = new Backend();
            var check = new BackendHealthCheck(NullLogger<BackendHealthCheck>.Instance, backend);
            var context = new HealthCheckContext { Registration = new HealthCheckRegistration("Data", check, null, null) };

            var result = await check.CheckHealthAsync(context);

            Assert.Equal(HealthStatus.Degraded, result.Status);
            Assert.Equal("Backend 'Data' is degraded", result.Description);
            Assert.Equal(BackendApplication.Data, backend.Request.Application);
            Assert.Equal("GetHealthStatusQueryDto", backend.Request.Url);
        }
    }
}
