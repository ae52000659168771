using System;
using System.IO;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using ValvoNia.Base;
using Directory = System.IO.Directory;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The nesting manager of a 4.1.0 R1 engine (067) as the PLM reaches it through 048's nesting front.
    /// </summary>
    public class FourOneZeroNestingTests
    {
        /// <summary>
        /// An offcut exported from a 4.1.0 R1 engine: its drawing is written to the offcuts folder under its name, and the
        /// design guid of its first design block is rewritten to the offcut's own name, or put after the design id when the
        /// block has none.
        /// </summary>
        [Theory]
        [InlineData("IMAI_V(DPR_V_DESIGN_ID)=5\nIMAI_V(DPR_V_DESIGN_GUID)=X\nIMAI_V(WS_PARAM_NESTING_PART_COMPLETE)=1")]
        [InlineData("IMAI_V(DPR_V_DESIGN_ID)=5\nIMAI_V(WS_PARAM_NESTING_PART_COMPLETE)=1")]
        public void AnOffcutExportedFromAFourOneZeroEngineTakesItsNameAsDesignGuid(string dpr)
        {
            string baseFolder = Param.sBaseFolder;
            string folder = Path.Combine(Path.GetTempPath(), "plm" + Guid.NewGuid().ToString("N").Substring(0, 6));
            EngineVersionTests.RegisterEngine("4.1.0.2000");
            try
            {
                SolrozoCamManager.DetectVersion();
                Param.sBaseFolder = folder;
                string offcuts = Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetMetOffcutsPath();
                Directory.CreateDirectory(offcuts);

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var offcut = engine.EntityManager.CreateEntity("_SHEET");
                offcut.SetFieldValue("_BARTUBE", "O-1");
                offcut.SetFieldValue("name", "R-7");
                offcut.SetFieldValue("_OFFCUT_MATERIAL_GUID", "OFF-7");
                offcut.SetFieldValue("_OFFCUT_DPR", System.Text.Encoding.ASCII.GetBytes(dpr));
                offcut.Save();

                Assert.True(new SolrozoCamNestingManager(new SolrozoCamContext(model)).ExportOffcutDprAndPreviewFromGuid("O-1"));
                Assert.Equal("IMAI_V(DPR_V_DESIGN_ID)=5\nIMAI_V(DPR_V_DESIGN_GUID)=R-7\nIMAI_V(WS_PARAM_NESTING_PART_COMPLETE)=1",
                    File.ReadAllText(Path.Combine(offcuts, "OFF-7.dpr")));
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
        /// The documents of a nesting exported from a 4.1.0 R1 engine: a document with no file name is passed over, and the
        /// nesting's next document is still written to the CN folder under its name.
        /// </summary>
        [Fact]
        public void ADocumentWithoutAFileNameDoesNotStopTheDocumentExportOfAFourOneZeroEngine()
        {
            string baseFolder = Param.sBaseFolder;
            string folder = Path.Combine(Path.GetTempPath(), "plm" + Guid.NewGuid().ToString("N").Substring(0, 6));
            EngineVersionTests.RegisterEngine("4.1.0.2000");
            try
            {
                SolrozoCamManager.DetectVersion();
                Param.sBaseFolder = folder;
                string cn = Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetMetCnPath();
                Directory.CreateDirectory(cn);

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var nesting = engine.EntityManager.CreateEntity("_NESTING");
                nesting.Save();
                var nameless = engine.EntityManager.CreateEntity("_NESTING_DOCUMENT");
                nameless.SetFieldValue("_IMDN_DOCUMENT_ID", nesting.Id);
                nameless.Save();
                var report = engine.EntityManager.CreateEntity("_NESTING_DOCUMENT");
                report.SetFieldValue("_IMDN_DOCUMENT_ID", nesting.Id);
                report.SetFieldValue("_ISUMMARY_VALUE", "N1.pdf");
                report.SetFieldValue("_ILOCAL_PATH", System.Text.Encoding.ASCII.GetBytes("%PDF"));
                report.Save();

                new SolrozoCamNestingManager(new SolrozoCamContext(model)).ExportDocumentList(new System.Collections.Generic.List<long> { nesting.Id });

                Assert.Equal("%PDF", File.ReadAllText(Path.Combine(cn, "N1.pdf")));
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
