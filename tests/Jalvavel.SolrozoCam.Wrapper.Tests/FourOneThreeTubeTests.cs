using System.Collections.Generic;
using System.IO;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using ValvoNia.Base;
using Directory = System.IO.Directory;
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

        /// <summary>
        /// A bar's workshop sheet exported from a 4.1.3 R1 engine into the sheet folder where another nesting's sheet, whose
        /// name begins with this nesting's name, already lies: that other sheet stays.
        /// </summary>
        [Fact]
        public void AWorkshopSheetExportedOnAFourOneThreeEngineLeavesAnotherNestingsSheetAlone()
        {
            string baseFolder = Param.sBaseFolder;
            string folder = Path.Combine(Path.GetTempPath(), "plm" + System.Guid.NewGuid().ToString("N").Substring(0, 6));
            EngineVersionTests.RegisterEngine("4.1.3.1300");
            try
            {
                SolrozoCamManager.DetectVersion();
                Param.sBaseFolder = folder;
                string sheets = Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetTubeWorkshopSheetPath();
                Directory.CreateDirectory(sheets);
                File.WriteAllText(Path.Combine(sheets, "N10.pdf"), "sheet of N10");

                string model = "JOB" + System.Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var nesting = engine.EntityManager.CreateEntity("_NESTING_1D_STORAGEUNIT");
                nesting.SetFieldValue("type", "B-1");
                nesting.SetFieldValue("name", "N1");
                nesting.Save();

                new SolrozoCamTubeManager(new SolrozoCamContext(model)).ExportWorkshopSheet(new List<string> { "B-1" });

                Assert.Equal("sheet of N10", File.ReadAllText(Path.Combine(sheets, "N10.pdf")));
            }
            finally
            {
                Param.sBaseFolder = baseFolder;
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }
    }
}
