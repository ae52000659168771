using System;
using System.Threading.Tasks;
using GarteVia.Core;
using GarteVia.Service.Services.Backend;
using GarteVia.Service.Services.SqlData;
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;
using ZalneBex.Core.SqlData;

namespace GarteVia.Service.Tests
{
    public class DiagnosticServiceTests
    {
        private sealed class Host : BackendService
        {
            public Host() : base(new BackendRunArgs(Array.Empty<string>()) { ContentRootPath = AppContext.BaseDirectory })
            {
                builder = WebApplication.CreateBuilder(new WebApplicationOptions { EnvironmentName = "Staging" });
            }
        }

        private sealed class DbInfo(string server, string name, string user, string password) : IDbInfo
        {
            public string DatabaseServer => server;
            public string DatabaseName => name;
            public string DatabaseUser => user;
            public string DatabasePassword => password;
            public int? UserId => null;
            public bool IsDatabaseConfigured() => false;
            public string GetConnectionString() => "";
        }

        [Fact]
        public async Task The_diagnostic_info_reads_the_host_environment_and_the_database_settings()
        {
            var dbInfo = new DbInfo("sql01", "steel", "sa", "");
            IDiagnosticService service = new DiagnosticService(NullLogger<DiagnosticService>.Instance, new Host(), dbInfo,
                new ServiceDbContext(new DbContextOptionsBuilder<ServiceDbContext>().Options, dbInfo));

            Assert.Equal("Staging", (await service.GetBackendEnvironment()).Value);
            // No password: the database is not configured.
            Assert.False((await service.IsDatabaseConfigured()).Value);
        }
    }
}
