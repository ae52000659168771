using System;
using Jalvavel.Processes.Plm.ProductionTree;
using Serialization = Jalvavel.Processes.Plm.ProductionTree.Serialization;
using Jalvavel.Processes.Plm.TimeCalculation;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class TimeCalculationProcessTests
    {
        [Fact]
        public void Run_RefusesAJobIdOfZeroBeforeLoadingAnything()
        {
            // The job's time calculation through its real class: without a job id the run aborts before it creates and
            // loads the job's production data (which needs the PLM database).
            using (var process = new TimeCalculationProcess(0))
            {
                Exception aborted = null;
                process.Aborted += (sender, e) => aborted = e.Exception;

                process.Run();

                Assert.IsType<ArgumentNullException>(aborted);
                Assert.Null(process.ProcessProductionManager);
            }
        }

        [Fact]
        public void UpdateEntitiesPaths_TakesOneFabricationJobOnly()
        {
            var export = new Serialization.Project();
            export.FabricationJobs.Add(new Serialization.FabricationJob());
            export.FabricationJobs.Add(new Serialization.FabricationJob());

            Assert.Throws<NotImplementedException>(() => new PathHelper(null).UpdateEntitiesPaths(export));
            Assert.Throws<ArgumentNullException>(() => new PathHelper(null).UpdateEntitiesPaths(null));
        }
    }
}
