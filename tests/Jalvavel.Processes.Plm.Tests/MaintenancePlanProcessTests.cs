using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class MaintenancePlanProcessTests
    {
        [Fact]
        public void Run_LogsAFailingStepAndStillRunsTheNextOnesToTheEnd()
        {
            // The maintenance service's round of work: no database here, so the database steps fail; each failure is
            // logged as an error and the plan goes on through every step to its end.
            using (var process = new MaintenancePlanProcess { BackupDirectory = Path.GetTempPath(), HistoryDays = 3 })
            {
                var messages = new List<string>();
                process.Log += (sender, e) => messages.Add(e.Message);

                process.Run();

                Assert.Contains("Échec lors de l'étape : Check database", messages);
                Assert.Contains(messages, m => m.StartsWith("Étape 2/") && m.EndsWith(": Validate index"));
                Assert.Equal("Fin du plan de maintenance", messages.Last());
            }
        }

        [Fact]
        public void HistoryDays_RefusesZeroOrLess()
        {
            using (var process = new MaintenancePlanProcess())
            {
                Assert.Throws<ArgumentOutOfRangeException>(() => process.HistoryDays = 0);
            }
        }
    }
}
