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
    /// The tube manager of a 4.1.0 R1 engine (067) as the PLM reaches it through 048's tube front.
    /// </summary>
    public class FourOneZeroTubeTests
    {
        /// <summary>
        /// A tube part imported on a 4.1.0 R1 engine: its file becomes a reference tube of the grade's quality for the cut cell
        /// named as the machine, and the part comes back under the tube's id.
        /// </summary>
        [Fact]
        public void ATubePartImportedOnAFourOneZeroEngineBecomesAReferenceTube()
        {
            string folder = Path.Combine(Path.GetTempPath(), "tube" + Guid.NewGuid().ToString("N").Substring(0, 6));
            EngineVersionTests.RegisterEngine("4.1.0.2000");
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
                var quality = engine.EntityManager.CreateEntity("_QUALITY");
                quality.SetFieldValue("NameKey", "S355");
                quality.Save();
                Directory.CreateDirectory(folder);
                string file = Path.Combine(folder, "B12.stp");
                File.WriteAllText(file, "ISO-10303-21;");

                var data = new MaterialData(new UnitConverter())
                {
                    WsName = "TUBE-1",
                    MaterialCode = "S355",
                    Thickness = 4,
                    NestParts = new List<NestPart> { new NestPart { PartId = 1, PartName = "B12", DprFilePath = file } }
                };
                MaterialData imported = new SolrozoCamTubeManager(new SolrozoCamContext(model)).ImportStepFileList(data);

                var part = Assert.Single(imported.NestParts);
                var tube = engine.EntityManager.GetEntity(long.Parse(part.Guid), "Actcut.TubeModelManager.ITube");
                Assert.Equal(new object[] { 1, quality.Id, cell.Id },
                    new object[] { part.PartId, Convert.ToInt64(tube.GetFieldValue("_MATERIAL")), Convert.ToInt64(tube.GetFieldValue("_CUT_CELL")) });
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
    }
}
