using System;
using System.IO;
using System.IO.Compression;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The context of a 4.1.2 R1 engine (178) as the PLM reaches it through 048's context front.
    /// </summary>
    public class FourOneTwoContextTests
    {
        /// <summary>
        /// A minimal backup of a 4.1.2 R1 engine's model with a comment: the backup file holds the model's sheet sizes and
        /// the comment the PLM gave.
        /// </summary>
        [Fact]
        public void AMinimalBackupOfAFourOneTwoEngineKeepsItsComment()
        {
            string file = Path.Combine(Path.GetTempPath(), "bak" + Guid.NewGuid().ToString("N").Substring(0, 6));
            EngineVersionTests.RegisterEngine("4.1.2.3600");
            try
            {
                SolrozoCamManager.DetectVersion();
                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var size = engine.EntityManager.CreateEntity("_IN_SIZE");
                size.SetFieldValue("name", "1500x3000");
                size.Save();

                Assert.True(new SolrozoCamContext(model).Backup(file, "nightly", true));

                using (var zip = new ZipArchive(File.OpenRead(file + "_minimal.ALMBAK")))
                using (var reader = new StreamReader(zip.GetEntry("model.txt").Open()))
                {
                    string saved = reader.ReadToEnd();
                    Assert.StartsWith("# nightly", saved);
                    Assert.Contains("_IN_SIZE\t" + size.Id, saved);
                }
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
                File.Delete(file + "_minimal.ALMBAK");
            }
        }
    }
}
