using System.Collections.Generic;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The tube manager of a 4.1.3 R1 engine (042) as the PLM reaches it through 048's tube front.
    /// </summary>
    public class FourOneThreeTubeTests
    {
        /// <summary>
        /// Parts removed in the PLM, handed to a 4.1.3 R1 engine: the reference tube carrying a removed part's nest detail id is
        /// deleted, the other tube stays.
        /// </summary>
        [Fact]
        public void APartRemovedOnAFourOneThreeEngineDeletesItsReferenceTubeOnly()
        {
            EngineVersionTests.RegisterEngine("4.1.3.1300");
            try
            {
                SolrozoCamManager.DetectVersion();
                string model = "JOB" + System.Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                foreach (int nestdetId in new[] { 7, 8 })
                {
                    var tube = engine.EntityManager.CreateEntity("Actcut.TubeModelManager.ITube");
                    tube.SetFieldValue("nestId", nestdetId);
                    tube.Save();
                }

                var manager = new SolrozoCamTubeManager(new SolrozoCamContext(model));
                Assert.True(manager.Delete3DPartList(new List<int> { 7 }));

                var tubes = engine.EntityManager.GetEntityList("Actcut.TubeModelManager.ITube");
                tubes.Fill(false);
                Assert.Equal(8, Assert.Single(tubes).GetFieldValueAsInt("nestId"));
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
            }
        }
    }
}
