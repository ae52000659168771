using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Objects.Diag;
using Jalvavel.Logic.Objects.Providers.Diag;
using Jalvavel.Logic.Repositories.Diag;
using Jalvavel.Logic.Services.Diag;
using ZalneBex.Enums.Diag;
using Xunit;

namespace Jalvavel.Logic.Tests
{
    public class DiagnosticServiceTests
    {
        // The service over its two repositories, the data one on an in-memory diagnostic provider (137's provider
        // runs on SQL Server only): the system checks come first, then the provider's connection report.
        [Fact]
        public void System_checks_come_before_the_data_checks_of_the_provider()
        {
            var provider = InterfaceFake<IDiagnosticProvider>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "TestConnectionAndGetInfo", args => new List<IDiagnostic> { new Diagnostic { Status = DiagnosticStatus.Error, Message = "Server: " } } }
            });
            var service = new DiagnosticService(new DataDiagnosticRepository(provider), new SystemDiagnosticRepository());

            var entries = service.RunDiagnostics().ToList();

            Assert.Equal("Host name: " + Environment.MachineName, entries[0].Message);
            Assert.Equal(DiagnosticStatus.Ok, entries[0].Status);
            Assert.Equal("Server: ", entries.Last().Message);
            Assert.Equal(DiagnosticStatus.Error, entries.Last().Status);
        }
    }
}
