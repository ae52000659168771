using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core;
using GarteVia.Core.Hubs;
using GarteVia.Core.Settings;
using GarteVia.Service.Actions.Endpoints.StartApplication;
using GarteVia.Service.Configuration.Dto;
using GarteVia.Service.Configuration.Endpoints.UpdateParameters;
using GarteVia.Service.Services.Backend;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using ObvaTec.Enums;
using Xunit;

namespace GarteVia.Service.Tests
{
    public class ServiceHostTests
    {
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private sealed class ServiceHost(BackendRunArgs args) : BackendService(args)
        {
            public void StartListedApplications(BackendsSettings settings)
            {
                builder = WebApplication.CreateBuilder();
                RunChildrenBackends(settings);
            }
        }

        [Fact]
        public async Task The_host_run_as_a_service_starts_the_applications_its_settings_list_and_holds_them()
        {
            var port = FreePort();
            var host = new ServiceHost(new BackendRunArgs(new[] { $"--Kestrel:Endpoints:Http:Url=http://127.0.0.1:{port}", "--useDb" })
            {
                ContentRootPath = AppContext.BaseDirectory,
                AsWindowsService = true,
            });
            var settings = new BackendsSettings();
            settings.Backends.Add("Gateway", new BackendSettings { Name = "Gateway", Protocol = "http", PortNumber = port });

            host.StartListedApplications(settings);

            var started = Assert.Single(host.References);
            try
            {
                for (var i = 0; i < 100 && started.Status != BackendStatus.Running; i++) await Task.Delay(100);
                Assert.Equal(BackendStatus.Running, started.Status);
                Assert.True(started.Args.IsGateway);
            }
            finally
            {
                await started.Stop();
            }
        }

        [Fact]
        public async Task UpdateParameters_stores_the_parameters_in_the_configuration_and_the_settings_file()
        {
            var home = Directory.CreateTempSubdirectory("gartevia-service-").FullName;
            System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            var settings = new ParametersSettings();
            Directory.CreateDirectory(Path.GetDirectoryName(settings.FilePath)!);
            var configuration = new ConfigurationBuilder().AddInMemoryCollection().Build();

            var handler = new UpdateParametersHandler(NullLogger<UpdateParametersHandler>.Instance, configuration, settings);
            var result = await handler.Handle(
                new UpdateParametersQueryDto(new ParametersDto("sql01", "steel", "sa", "secret", "http://127.0.0.1:5999/licence")),
                CancellationToken.None);

            Assert.True(result.IsSuccess);
            Assert.Equal("sql01", result.Value.Parameters.DatabaseServer);
            Assert.Equal("secret", result.Value.Parameters.DatabasePassword);
            Assert.Equal("steel", configuration[ParametersDto.DatabaseNameConstName]);
            Assert.Equal("http://127.0.0.1:5999/licence", settings.License.Server);
            Assert.Contains("\"steel\"", File.ReadAllText(settings.FilePath));
        }

        [Fact]
        public async Task StartApplication_starts_a_stopped_application_of_the_host_anew()
        {
            var port = FreePort();
            // The host is not run here; what it hands its children is on its arguments: the
            // children bind to 127.0.0.1 through the Kestrel switch.
            var host = new BackendService(new BackendRunArgs(new[] { $"--Kestrel:Endpoints:Http:Url=http://127.0.0.1:{port}", "--useDb" })
            {
                ContentRootPath = AppContext.BaseDirectory,
            });
            var stopped = new GarteVia.Gateway.Gateway(new BackendRunArgs(host.Args) { ContentRootPath = AppContext.BaseDirectory });
            await stopped.Run(async: true);
            await stopped.Stop();
            Assert.Equal(BackendStatus.Stopped, stopped.Status);
            host.References.Add(stopped);

            var hubs = new ServiceCollection().AddLogging().AddSignalR().Services.BuildServiceProvider();
            var settings = new BackendsSettings();
            settings.Backends.Add("Gateway", new BackendSettings { Name = "Gateway", Protocol = "http", PortNumber = port });
            var service = new BackendApplicationService(
                NullLogger<BackendApplicationService>.Instance, host, host,
                new BackendFactory(NullLogger<BackendFactory>.Instance, host, settings),
                hubs.GetRequiredService<IHubContext<BackendNotificationHub, IBackendNotificationClient>>());
            var handler = new StartApplicationActionHandler(NullLogger<StartApplicationActionHandler>.Instance, service);

            var result = await handler.Handle(new StartApplicationActionQueryDto(BackendApplication.Gateway), CancellationToken.None);

            Assert.True(result.IsSuccess, result.IsFailure ? result.Error.Message : null);
            var started = Assert.Single(host.References);
            Assert.NotSame(stopped, started);
            Assert.Same(host, started.Parent);
            try
            {
                for (var i = 0; i < 100 && started.Status != BackendStatus.Running; i++) await Task.Delay(100);
                Assert.Equal(BackendStatus.Running, started.Status);
                Assert.True(started.Args.IsGateway);
            }
            finally
            {
                await started.Stop();
            }
        }
    }
}
