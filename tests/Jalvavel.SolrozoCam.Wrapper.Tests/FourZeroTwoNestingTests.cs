using System;
using System.IO;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using ValvoNia.Base;
using Directory = System.IO.Directory;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The nesting manager of a 4.0.2 R1 engine (135) as the PLM reaches it through 048's nesting front.
    /// </summary>
    public class FourZeroTwoNestingTests
    {
        /// <summary>
        /// An offcut exported from a 4.0.2 R1 engine: its reference loses its dashes and "Offcut" becomes "Chute", the record
        /// keeps the cleaned reference, and its drawing is written to the offcuts folder under that name, as it was read.
        /// </summary>
        [Fact]
        public void AnOffcutExportedFromAFourZeroTwoEngineIsNamedAfterItsCleanedReference()
        {
            string baseFolder = Param.sBaseFolder;
            string folder = Path.Combine(Path.GetTempPath(), "plm" + Guid.NewGuid().ToString("N").Substring(0, 6));
            EngineVersionTests.RegisterEngine("4.0.2.1200");
            try
            {
                SolrozoCamManager.DetectVersion();
                Param.sBaseFolder = folder;
                string offcuts = Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetMetOffcutsPath();
                Directory.CreateDirectory(offcuts);

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var offcut = engine.EntityManager.CreateEntity("_SHEET");
                offcut.SetFieldValue("_EXTERNAL_ID", "O-1");
                offcut.SetFieldValue("_ALMAREF", "Offcut-12");
                offcut.SetFieldValue("_DOCUMENT_FILE_VALUE", System.Text.Encoding.ASCII.GetBytes("LINE1\r\nLINE2"));
                offcut.Save();

                Assert.True(new SolrozoCamNestingManager(new SolrozoCamContext(model)).ExportOffcutDprAndPreviewFromGuid("O-1"));
                Assert.Equal("LINE1\r\nLINE2", File.ReadAllText(Path.Combine(offcuts, "Chute12.dpr")));
                Assert.Equal("Chute12", offcut.GetFieldValue("_ALMAREF"));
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
        /// An offcut with no drawing on a 4.0.2 R1 engine: nothing is exported and its record is deleted.
        /// </summary>
        [Fact]
        public void AnOffcutWithNoDrawingOnAFourZeroTwoEngineIsDeletedAndNotExported()
        {
            EngineVersionTests.RegisterEngine("4.0.2.1200");
            try
            {
                SolrozoCamManager.DetectVersion();

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var offcut = engine.EntityManager.CreateEntity("_SHEET");
                offcut.SetFieldValue("_EXTERNAL_ID", "O-1");
                offcut.Save();

                Assert.False(new SolrozoCamNestingManager(new SolrozoCamContext(model)).ExportOffcutDprAndPreviewFromGuid("O-1"));
                var list = engine.EntityManager.GetEntityList(offcut.EntityTypeKey, offcut.Id);
                list.Fill(false);
                Assert.Equal(0, list.Count);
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
