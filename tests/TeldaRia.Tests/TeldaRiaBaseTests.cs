using System;
using System.IO;
using TeldaRia;
using TeldaRia.ServiceParams;
using Xunit;

namespace TeldaRiaTests
{
    public class TeldaRiaBaseTests
    {
        // A service of the framework as 094 writes one: its parameters are read from and written to its own file.
        private sealed class DemoService : TeldaRiaBase
        {
            public string ParamFile;
            protected override string ModuleName => "TeldaRia.Tests";
            public override bool CanUseRecurrence => true;
            public override bool NeedProtection => false;
            public override string GetParamFileFullPath => ParamFile;
            public override int LoadConfiguration() => LoadConfiguration<MaintenancePlanServiceParams>();
            public override bool WriteConfiguration() => WriteConfiguration<MaintenancePlanServiceParams>();
        }

        [Fact]
        public void A_new_configuration_of_the_service_type_is_written_to_its_file_and_read_back_by_the_next_start()
        {
            string file = Path.Combine(Path.GetTempPath(), "TeldaRia.Tests." + Guid.NewGuid() + ".xml");
            var service = new DemoService { ParamFile = file };
            try
            {
                // No file yet: the service starts on its type's defaults (weekly, interval -1).
                Assert.Equal(-1, service.LoadConfiguration());
                Assert.Equal(RecurrenceType.Weeks, service.Parameters.RecurrenceType);

                var changed = new MaintenancePlanServiceParams { RecurrenceType = RecurrenceType.Minutes, RecurrenceInterval = 15, BackupPath = "/backups" };
                Assert.False(service.SetConfiguration(new BaseServiceParams { RecurrenceType = RecurrenceType.Disable }));
                Assert.True(service.SetConfiguration(changed));

                var restarted = new DemoService { ParamFile = file };
                Assert.Equal(15, restarted.LoadConfiguration());
                Assert.Equal("Every 15 minutes", restarted.Parameters.ScheduleSummary);
                Assert.Equal("/backups", ((MaintenancePlanServiceParams)restarted.Parameters).BackupPath);
            }
            finally
            {
                service.StopRecurTimer();
                File.Delete(file);
            }
        }
    }
}
