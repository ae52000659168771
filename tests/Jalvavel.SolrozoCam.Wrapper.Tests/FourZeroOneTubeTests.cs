using System.Collections.Generic;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The tube manager of a 4.0.1 R1 engine (123) as the PLM reaches it through 048's tube front.
    /// </summary>
    public class FourZeroOneTubeTests
    {
        /// <summary>
        /// Parts removed in the PLM, handed to a 4.0.1 R1 engine: the reference tube carrying a removed part's reference is
        /// deleted, the other tube stays.
        /// </summary>
        [Fact]
        public void APartRemovedOnAFourZeroOneEngineDeletesItsReferenceTubeOnly()
        {
            WrapperJobTests.RegisterEngine();
            try
            {
                SolrozoCamManager.DetectVersion();
                string model = "JOB" + System.Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                foreach (int partId in new[] { 7, 8 })
                {
                    var tube = engine.EntityManager.CreateEntity("_REFERENCE_TUBE");
                    tube.SetFieldValue("_REFERENCE", partId);
                    tube.Save();
                }

                var manager = new SolrozoCamTubeManager(new SolrozoCamContext(model));
                Assert.True(manager.Delete3DPartList(new List<int> { 7 }));

                var tubes = engine.EntityManager.GetEntityList("_REFERENCE_TUBE");
                tubes.Fill(false);
                Assert.Equal(8, Assert.Single(tubes).GetFieldValueAsInt("_REFERENCE"));
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
            }
        }

        /// <summary>
        /// A part's reference tube asked for on a machine of a 4.0.1 R1 engine: of the part's tubes, the one made for that
        /// machine is found.
        /// </summary>
        [Fact]
        public void APartsReferenceTubeOnAMachineIsTheOneMadeForThatMachine()
        {
            WrapperJobTests.RegisterEngine();
            try
            {
                SolrozoCamManager.DetectVersion();
                string model = "JOB" + System.Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var tubes = new List<Wpm.Implement.Manager.IEntity>();
                foreach (int machineId in new[] { 3, 4 })
                {
                    var tube = engine.EntityManager.CreateEntity("_REFERENCE_TUBE");
                    tube.SetFieldValue("_REFERENCE", 7);
                    tube.SetFieldValue("_CUT_3D_MACHINE", machineId);
                    tube.Save();
                    tubes.Add(tube);
                }

                var found = new SolrozoCamTubeManager(new SolrozoCamContext(model)).FindReferenceTube("7", 4);

                Assert.Same(tubes[1], found.InternalEntity);
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
            }
        }
    }
}
