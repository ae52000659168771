using System;
using System.Collections.Generic;
using System.IO;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using Directory = System.IO.Directory;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The tube manager of a 4.1.2 R2 engine (102) as the PLM reaches it through 048's tube front.
    /// </summary>
    public class FourOneTwoRTwoTubeTests
    {
        /// <summary>
        /// A DSTV tube part imported twice on a 4.1.2 R2 engine: the second import replaces the reference tube of the same
        /// nest detail id, so one tube stays, the one the part comes back under.
        /// </summary>
        [Fact]
        public void ADstvTubePartImportedAgainOnAFourOneTwoRTwoEngineReplacesItsReferenceTube()
        {
            string folder = Path.Combine(Path.GetTempPath(), "tube" + Guid.NewGuid().ToString("N").Substring(0, 6));
            EngineVersionTests.RegisterEngine("4.1.2.4000");
            try
            {
                SolrozoCamManager.DetectVersion();
                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var machine = engine.EntityManager.CreateEntity("_CUT3D_MACHINE_TYPE");
                machine.SetFieldValue("name", "TUBE-1");
                machine.Save();
                var cell = engine.EntityManager.CreateEntity("_CUT3D_CELL");
                cell.SetFieldValue("EntityMachine", "TUBE-1");
                cell.SetFieldValue("_NAME", "TUBE-1");
                cell.SetFieldValue("name", "TUBE-1");
                cell.Save();
                var quality = engine.EntityManager.CreateEntity("SP_MATERIAL_QUALITY");
                quality.SetFieldValue("SP_NAME", "S355");
                quality.Save();
                Directory.CreateDirectory(folder);
                string file = Path.Combine(folder, "B12.nc1");
                File.WriteAllText(file, "ST");

                var manager = new SolrozoCamTubeManager(new SolrozoCamContext(model));
                Func<MaterialData> import = () => manager.ImportStepFileList(new MaterialData(new UnitConverter())
                {
                    WsName = "TUBE-1",
                    MaterialCode = "S355",
                    Thickness = 4,
                    AutoMaterialCode = true,
                    NestParts = new List<NestPart> { new NestPart { PartId = 1, PartName = "B12", DprFilePath = file, NestdetId = 7, FileType = Solrozo3DFileType.Dstv } }
                });
                import();
                MaterialData imported = import();

                var tubes = engine.EntityManager.GetEntityList("Actcut.TubeModelManager.ITube");
                tubes.Fill(false);
                var tube = Assert.Single(tubes);
                Assert.Equal(new object[] { Assert.Single(imported.NestParts).Guid, 7 }, new object[] { tube.Id.ToString(), tube.GetFieldValueAsInt("nestdet_id") });
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// A reference tube made machinable on a 4.1.2 R2 engine: the machinable tube is saved on the machine's cut cell
        /// and the creation reports success, as the PLM's tube job needs to go on.
        /// </summary>
        [Fact]
        public void AReferenceTubeMadeMachinableOnAFourOneTwoRTwoEngineReportsSuccess()
        {
            EngineVersionTests.RegisterEngine("4.1.2.4000");
            try
            {
                SolrozoCamManager.DetectVersion();
                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var machine = engine.EntityManager.CreateEntity("_CUT3D_MACHINE_TYPE");
                machine.SetFieldValue("name", "TUBE-1");
                machine.Save();
                var cell = engine.EntityManager.CreateEntity("_CUT3D_CELL");
                cell.SetFieldValue("name", "TUBE-1");
                cell.Save();
                var quality = engine.EntityManager.CreateEntity("SP_MATERIAL_QUALITY");
                quality.SetFieldValue("SP_NAME", "S355");
                quality.Save();
                var thickness = engine.EntityManager.CreateEntity("SP_THICKNESS");
                thickness.SetFieldValue("SP_MATERIAL_QUALITY", quality.Id);
                thickness.SetFieldValue("SP_THICKNESS", 4.0);
                thickness.Save();
                var condition = engine.EntityManager.CreateEntity("_CUTTING_CONDITION");
                condition.SetFieldValue("_CUT3D_MACHINE_TYPE", machine.Id);
                condition.SetFieldValue("_MATERIAL", thickness.Id);
                condition.Save();
                var reference = engine.EntityManager.CreateEntity("_REFERENCE_TUBE");
                reference.SetFieldValue("name", "B12");
                reference.Save();

                var data = new MaterialData(new UnitConverter())
                {
                    WsName = "TUBE-1",
                    MaterialCode = "S355",
                    Thickness = 4,
                    NestParts = new List<NestPart> { new NestPart { PartId = 1, PartName = "B12", Guid = reference.Id.ToString() } }
                };

                Assert.True(new SolrozoCamTubeManager(new SolrozoCamContext(model)).CreateMachinableTubeList(data));
                var machinable = engine.EntityManager.GetEntityList("_MACHINABLE_TUBE");
                machinable.Fill(false);
                Assert.Equal(cell.Id, Convert.ToInt64(Assert.Single(machinable).GetFieldValue("_CUT_CELL")));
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
