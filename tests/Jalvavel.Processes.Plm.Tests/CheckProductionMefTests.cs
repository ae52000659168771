using System;
using System.Collections.Generic;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class CheckProductionMefTests
    {
        [Fact]
        public void Run_WithoutTheProductionModule_OnlyGoesToClearTheJobsCheckFlag()
        {
            // The production check as the job screens run it (jobs in save mode). No licence source is set here, so the
            // production-manager module answers no: the check recalculates nothing, logs nothing (the recalculation logs its
            // header first); it goes straight to the jobs' rows to clear their MEF_CHK_PROD flag, and that job
            // query stops here at its hidden SQL strings (no PLM database).
            using (var check = new CheckProductionMef { BradavanMef = new List<int> { 7 }, SaveMode = true })
            {
                var logs = new List<string>();
                Exception aborted = null;
                check.Log += (sender, e) => logs.Add(e.Message);
                check.Aborted += (sender, e) => aborted = e.Exception;

                check.Run();

                Assert.Empty(logs);
                Assert.NotNull(aborted);
                Assert.Contains("Fabjob_Factory.GetByMefIds", aborted.StackTrace);
            }
        }
    }
}
