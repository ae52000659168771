using System.Linq;
using Jalvavel.Processes.Plm.ProductionTree;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class ProjectCheckerTests
    {
        // A production tree of one job, one batch and one saw transform cutting bar 1 into bar 2.
        private static Project Tree(double inLength, double sawMaxLength)
        {
            var project = new Project { Layout = new Layout() };
            project.Layout.Machines.Add(new Machine { Name = "SAW", BarMaxLen = sawMaxLength });
            var inBar = new Bar("1", "IPE200", "1") { Length = inLength };
            var outBar = new Bar("2", "IPE200", "1") { Length = 6000 };
            var batch = new Batch();
            batch.AllBars.Add(inBar);
            batch.AllBars.Add(outBar);
            var transform = new Transform("T1", new BarRef(inBar), new TransformMachine { MachineName = "SAW" }, 1);
            transform.OutBars.Add(new BarRef(outBar));
            batch.Transforms.Add(transform);
            var job = new FabricationJob();
            job.Batches.Add(batch);
            project.FabricationJobs.Add(job);
            return project;
        }

        [Fact]
        public void CheckProject_DitchesATransformWhoseBarIsTooLongForItsMachineAndTheBatchLeftEmpty()
        {
            Project project = Tree(13000, 12000);

            var messages = new ProjectChecker(project).CheckProject();

            Assert.Equal(ProjectCheckerLogType.Error, Assert.Single(messages).Type);
            Assert.Empty(project.FabricationJobs.Single().Batches);
        }

        [Fact]
        public void CheckProject_KeepsATreeWithinTheMachinesLimits()
        {
            Project project = Tree(12000, 12000);

            Assert.Empty(new ProjectChecker(project).CheckProject());
            Assert.Single(project.FabricationJobs.Single().Batches.Single().Transforms);
        }
    }
}
