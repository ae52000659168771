using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core;
using GarteVia.Core.Health;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using GarteVia.Service.Health.Endpoints.GetStatus;
using GarteVia.Service.Services;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using ObvaTec.Enums;
using Xunit;

namespace GarteVia.Service.Tests
{
    public class HealthStatusTests
    {
        private sealed class Host : BackendService
        {
            public Host() : base(new BackendRunArgs(Array.Empty<string>()) { ContentRootPath = AppContext.BaseDirectory })
            {
                builder = WebApplication.CreateBuilder(new WebApplicationOptions { EnvironmentName = "Staging" });
            }
        }

        // The back end's answer to its health route.
        private sealed class Backend : IHttpService
        {
            public HttpRequestDto Request;

            public Task<Result<HttpResponseDto>> SendAsync<TRequest, TResponse>(HttpRequestDto request, CancellationToken cancellationToken = default)
            {
                Request = request;
                var report = new BackendHealthReport
                {
                    Status = HealthStatus.Degraded,
                    TotalDuration = TimeSpan.FromMilliseconds(12),
                    Entries = new Dictionary<string, BackendHealthReportEntry> { ["Data"] = new() { Status = HealthStatus.Degraded, Description = "slow" } }
                };
                return Task.FromResult(Result.Success(new HttpResponseDto(200, report, null)));
            }
        }

        [Fact]
        public async Task The_status_query_answers_the_backend_report_through_the_registered_service()
        {
            var backend = new Backend();
            var services = new ServiceCollection();
            services.AddLogging();
            var host = new Host();
            services.AddSingleton<IBackend>(host);
            services.AddSingleton<IHttpService>(backend);
            DependencyInjection.AddServices(services, new ConfigurationBuilder().Build(), host);

            using var provider = services.BuildServiceProvider();
            using var scope = provider.CreateScope();
            var result = await scope.ServiceProvider.GetRequiredService<ISender>().Send(new GetHealthStatusQueryDto());

            Assert.True(result.IsSuccess);
            Assert.Equal(HealthStatus.Degraded, result.Value.Status);
            Assert.Equal(TimeSpan.FromMilliseconds(12), result.Value.TotalDuration);
            Assert.Equal("slow", result.Value.Entries["Data"].Description);
            // The service asks its own application's health route.
            Assert.Equal(BackendApplication.Service, backend.Request.Application);
            Assert.Equal("/api/health", backend.Request.Url);
        }
    }
}
