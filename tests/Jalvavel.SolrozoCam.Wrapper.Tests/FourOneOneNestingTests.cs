using System;
using System.IO;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using ValvoNia.Base;
using Directory = System.IO.Directory;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The nesting manager of a 4.1.1 R1 engine (040) as the PLM reaches it through 048's nesting front.
    /// </summary>
    public class FourOneOneNestingTests
    {
        /// <summary>
        /// An offcut exported from a 4.1.1 R1 engine whose label block has no offcut label: the label naming the offcut is
        /// put on its own line after the block's label, and the drawing's next line follows unchanged.
        /// </summary>
        [Fact]
        public void AnOffcutExportedFromAFourOneOneEngineGetsItsLabelOnALineOfItsOwn()
        {
            string baseFolder = Param.sBaseFolder;
            string folder = Path.Combine(Path.GetTempPath(), "plm" + Guid.NewGuid().ToString("N").Substring(0, 6));
            EngineVersionTests.RegisterEngine("4.1.1.3200");
            try
            {
                SolrozoCamManager.DetectVersion();
                Param.sBaseFolder = folder;
                string offcuts = Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetMetOffcutsPath();
                Directory.CreateDirectory(offcuts);

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var offcut = engine.EntityManager.CreateEntity("_BARTUBE");
                offcut.SetFieldValue("_BARTUBE", "O-1");
                offcut.SetFieldValue("name", "R-7");
                offcut.SetFieldValue("DPR_FILENAME", "OFF-7");
                offcut.SetFieldValue("PRM", System.Text.Encoding.ASCII.GetBytes("AGI_LBL=1\nAGD_TYP=2\nAGI_QTY=1"));
                offcut.Save();

                Assert.True(new SolrozoCamNestingManager(new SolrozoCamContext(model)).ExportOffcutDprAndPreviewFromGuid("O-1"));
                Assert.Equal("AGI_LBL=1\nAGD_LBL=R-7\nAGD_TYP=2\nAGI_QTY=1", File.ReadAllText(Path.Combine(offcuts, "OFF-7.dpr")));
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
