using System;
using System.IO;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using Directory = System.IO.Directory;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The nesting manager of a 4.1.2 R1 engine (178) as the PLM reaches it through 048's nesting front.
    /// </summary>
    public class FourOneTwoNestingTests
    {
        /// <summary>
        /// An offcut exported from a 4.1.2 R1 engine: its drawing is written to the offcuts folder under its profile, and
        /// where its offcut section has no layer-15 position, one naming the offcut is put after the offcut width.
        /// </summary>
        [Fact]
        public void AnOffcutExportedFromAFourOneTwoEngineNamesItselfInItsDrawing()
        {
            string baseFolder = Param.sBaseFolder;
            string folder = Path.Combine(Path.GetTempPath(), "plm" + Guid.NewGuid().ToString("N").Substring(0, 6));
            EngineVersionTests.RegisterEngine("4.1.2.3600");
            try
            {
                SolrozoCamManager.DetectVersion();
                Param.sBaseFolder = folder;
                string offcuts = Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetMetOffcutsPath();
                Directory.CreateDirectory(offcuts);

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var offcut = engine.EntityManager.CreateEntity("_SHEET");
                offcut.SetFieldValue("_GUID", "O-1");
                offcut.SetFieldValue("name", "R-7");
                offcut.SetFieldValue("_PROFILE", "OFF-7");
                offcut.SetFieldValue("_DPR_DATA", System.Text.Encoding.ASCII.GetBytes("[OFFCUT]\nOffcutsWidth=500\n[PARTS]\nCount=1"));
                offcut.Save();

                Assert.True(new SolrozoCamNestingManager(new SolrozoCamContext(model)).ExportOffcutDprAndPreviewFromGuid("O-1"));
                Assert.Equal("[OFFCUT]\nOffcutsWidth=500\nLayer15Position=R-7\n[PARTS]\nCount=1", File.ReadAllText(Path.Combine(offcuts, "OFF-7.dpr")));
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

        /// <summary>
        /// A job's nestings moved to another cutting machine of a 4.1.2 R1 engine: the job's nesting then names the new
        /// machine, and the call answers the machine it had before.
        /// </summary>
        [Fact]
        public void AJobsNestingMovedToAnotherMachineOfAFourOneTwoEngineNamesTheNewMachine()
        {
            EngineVersionTests.RegisterEngine("4.1.2.3600");
            try
            {
                SolrozoCamManager.DetectVersion();

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                Func<string, Wpm.Implement.Manager.IEntity> machine = name =>
                {
                    var entity = engine.EntityManager.CreateEntity("_CUT_MACHINE_TYPE");
                    entity.SetFieldValue("name", name);
                    entity.Save();
                    return entity;
                };
                var laser1 = machine("LASER-1");
                var laser2 = machine("LASER-2");
                var quality = engine.EntityManager.CreateEntity("_QUALITY_SET");
                quality.SetFieldValue("_NAME", "S355");
                quality.Save();
                var nesting = engine.EntityManager.CreateEntity("_NESTING_LIST");
                nesting.SetFieldValue("NAM", "B12D3-1");
                nesting.SetFieldValue("_CUT_MACHINE", laser1.Id);
                nesting.Save();

                var data = new MaterialData(new UnitConverter()) { NestingNumber = 12, Index = 3, MaterialCode = "S355", Thickness = 4 };
                string before = new SolrozoCamNestingManager(new SolrozoCamContext(model)).ChangeNestingWS(data, new SolrozoCamCuttingMachine(laser2.Id, "LASER-2"));

                Assert.Equal("LASER-1", before);
                Assert.Equal(laser2.Id, nesting.GetFieldValueAsLong("_CUT_MACHINE"));
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
            }
        }
    }
}
