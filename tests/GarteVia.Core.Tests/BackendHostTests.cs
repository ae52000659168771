using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using GarteVia.Core;
using GarteVia.Core.Extensions.Application;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Xunit;

namespace GarteViaCoreTests
{
    public class BackendHostTests
    {
        private sealed class HostedBackend : BackendBase
        {
            public HostedBackend()
            {
                Versions = new List<BackendVersion> { new(1) { IsDefault = true } };
            }
        }

        private sealed class UnlistedBackend : BackendBase
        {
            public UnlistedBackend() : base(new BackendRunArgs(new[] { "--name=Unlisted" }))
            {
                Versions = new List<BackendVersion> { new(1) { IsDefault = true } };
            }

            public void Load() => LoadSettings();
        }

        [Fact]
        public void ABackendWithoutASettingsEntry_TakesTheDefaultPort()
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { EnvironmentName = "Test" });
            builder.Logging.ClearProviders();
            var backend = new UnlistedBackend();
            builder.Host.AddBackend(builder, backend);

            backend.Load();

            Assert.Equal((ushort)7000, backend.Args.PortNumber);
        }

        [Fact]
        public async Task BackendApiHost_ServesTheBackendAndItsHealthChecks()
        {
            var builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls("http://127.0.0.1:0");
            var backend = new HostedBackend();

            builder.Host.UseBackendApiHost(new BackendRunArgs(new[] { "--name=Hosted", "--bindLocal" }));
            builder.Services.AddBackendApiServices(builder.Host.GetHostType());
            builder.Host.AddBackend(builder, backend);

            await using var app = builder.Build();
            app.AddEndpoints(backend);
            await app.StartAsync();
            var address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.GetEnumerator();
            address.MoveNext();

            using var client = new HttpClient { BaseAddress = new Uri(address.Current) };
            var health = await client.GetAsync("/healthz");
            var body = await health.Content.ReadAsStringAsync();
            await app.StopAsync();

            Assert.Equal(HttpStatusCode.OK, health.StatusCode);
            Assert.Contains("Healthy", body);
            Assert.Same(backend, app.Services.GetRequiredService<IBackend>());
            Assert.Equal("Hosted", app.Services.GetRequiredService<BackendRunArgs>().ApplicationName);
            Assert.True(app.Services.GetRequiredService<BackendRunArgs>().BindOnlyLocalhost);
        }
    }
}
