using System;
using System.IO;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using ValvoNia.Base;
using Directory = System.IO.Directory;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The nesting manager of a 4.0.1 R1 engine (123) as the PLM reaches it through 048's nesting front.
    /// </summary>
    public class FourZeroOneNestingTests
    {
        /// <summary>
        /// An offcut exported from a 4.0.1 R1 engine: its drawing name loses the ".DPR" extension and its dashes, the record keeps
        /// that name, and the drawing is written to the offcuts folder under it, its offcut-number line filled in with the
        /// offcut's parent reference and id.
        /// </summary>
        [Fact]
        public void AnOffcutExportedFromAFourZeroOneEngineIsWrittenUnderItsCleanedName()
        {
            string baseFolder = Param.sBaseFolder;
            string folder = Path.Combine(Path.GetTempPath(), "plm" + Guid.NewGuid().ToString("N").Substring(0, 6));
            WrapperJobTests.RegisterEngine();
            try
            {
                SolrozoCamManager.DetectVersion();
                Param.sBaseFolder = folder;
                string offcuts = Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetMetOffcutsPath(-1);
                Directory.CreateDirectory(offcuts);

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var offcut = engine.EntityManager.CreateEntity("_SHEET");
                offcut.SetFieldValue("name", "O-1");
                offcut.SetFieldValue("_REFERENCE", "Offcut-12.DPR");
                offcut.SetFieldValue("_DRAWING_DATA", System.Text.Encoding.ASCII.GetBytes("MetOffcutNr =0\nLINE2"));
                offcut.Save();

                Assert.True(new SolrozoCamNestingManager(new SolrozoCamContext(model)).ExportOffcutDprAndPreviewFromGuid("O-1"));
                Assert.Equal("MetOffcutNr =0," + offcut.Id + "\nLINE2", File.ReadAllText(Path.Combine(offcuts, "Offcut12.dpr")));
                Assert.Equal("Offcut12", offcut.GetFieldValue("_REFERENCE"));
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
        /// An offcut with no drawing on a 4.0.1 R1 engine: nothing is exported and its record is deleted.
        /// </summary>
        [Fact]
        public void AnOffcutWithNoDrawingOnAFourZeroOneEngineIsDeletedAndNotExported()
        {
            WrapperJobTests.RegisterEngine();
            try
            {
                SolrozoCamManager.DetectVersion();

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var offcut = engine.EntityManager.CreateEntity("_SHEET");
                offcut.SetFieldValue("name", "O-1");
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
