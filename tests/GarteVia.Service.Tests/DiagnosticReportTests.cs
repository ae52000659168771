using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core;
using GarteVia.Service.Diagnostic.Endpoints.GetReport;
using GarteVia.Service.Services.Backend;
using GarteVia.Service.Services.SqlData;
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;
using ZalneBex.Core.SqlData;

namespace GarteVia.Service.Tests
{
    public class DiagnosticReportTests
    {
        private sealed class Host : BackendService
        {
            public Host() : base(new BackendRunArgs(Array.Empty<string>()) { ContentRootPath = AppContext.BaseDirectory })
            {
                builder = WebApplication.CreateBuilder(new WebApplicationOptions { EnvironmentName = "Staging" });
            }
        }

        private sealed class DbInfo : IDbInfo
        {
            public string DatabaseServer => "sql01";
            public string DatabaseName => "";
            public string DatabaseUser => "sa";
            public string DatabasePassword => "";
            public int? UserId => null;
            public bool IsDatabaseConfigured() => false;
            public string GetConnectionString() => "";
        }

        [Fact]
        public async Task The_report_lists_the_host_then_the_database_settings_then_the_backend()
        {
            var dbInfo = new DbInfo();
            var service = new DiagnosticService(NullLogger<DiagnosticService>.Instance, new Host(), dbInfo,
                new ServiceDbContext(new DbContextOptionsBuilder<ServiceDbContext>().Options, dbInfo));
            var handler = new GetDiagnosticReportHandler(NullLogger<GetDiagnosticReportHandler>.Instance, service);

            var result = await handler.Handle(new GetDiagnosticReportQueryDto(), CancellationToken.None);

            Assert.True(result.IsSuccess);
            var rows = result.Value.Diagnostics;
            Assert.StartsWith("Computer name:", rows[0].Message);
            // A missing database name is an error row; the server's name is shown.
            Assert.Contains(rows, r => r.Message == "Database server: sql01" && r.Status == "Ok");
            Assert.Contains(rows, r => r.Message.StartsWith("Database name: not available") && r.Status == "Error");
            Assert.Equal("Environment name: Staging;", rows.Last(r => r.Message.StartsWith("Environment name")).Message);
            Assert.True(rows.FindIndex(r => r.Message.StartsWith("Database server")) < rows.FindIndex(r => r.Message.StartsWith("Environment name")));
        }
    }
}
