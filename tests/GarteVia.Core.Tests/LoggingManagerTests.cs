using GarteVia.Core.Loggers;
using NLog.Targets;
using Xunit;

namespace GarteViaCoreTests
{
    public class LoggingManagerTests
    {
        [Fact]
        public void The_logging_configuration_of_a_program_start_builds_its_console_target()
        {
            var config = LoggingManager.GetLoggingConfiguration(new LoggingOptions { ApplicationName = "GarteVia.Service" });

            Assert.Contains(config.AllTargets, t => t is ColoredConsoleTarget);
        }

        [Fact]
        public void The_logging_configuration_without_options_writes_under_the_program_name()
        {
            var config = LoggingManager.GetLoggingConfiguration();

            var file = Assert.IsType<FileTarget>(config.FindTargetByName("generalFileTarget"));
            Assert.Contains(System.AppDomain.CurrentDomain.FriendlyName + "_console.log", file.FileName.ToString());
        }
    }
}
