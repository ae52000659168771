using System;
using System.IO;
using Ionic.Zip;
using Jalvavel.Processes.Plm.Pni;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class PniJobImporterTests
    {
        [Fact]
        public void Run_RefusesAZipWithoutTheClearZipMarker()
        {
            // Only archives whose comment carries PASSWORD="CLEARZIP" are accepted; any other is refused before extraction.
            var dir = Path.Combine(Path.GetTempPath(), "pnijob" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var zipPath = Path.Combine(dir, "job.zip");
            using (var zip = new ZipFile())
            {
                zip.AddEntry("job.pniz", "<x/>");
                zip.Save(zipPath);
            }
            Exception aborted = null;
            var completed = false;
            using (var importer = new PniJobImporter())
            {
                importer.Aborted += (s, e) => aborted = e.Exception;
                importer.Completed += (s, e) => completed = true;
                importer.Run(new PniJobImporterArgs { ZipFilePath = zipPath });
            }

            Assert.False(completed);
            Assert.Equal("Unable to read the zip file.", aborted?.Message);
            Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "job", "job.pniz")));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Run_FolderWithoutPniFilesCompletesWithNothingImported()
        {
            var dir = Path.Combine(Path.GetTempPath(), "pnijob" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "other.txt"), "x");
            Exception aborted = null;
            var completed = false;
            using (var importer = new PniJobImporter())
            {
                importer.Aborted += (s, e) => aborted = e.Exception;
                importer.Completed += (s, e) => completed = true;
                var result = importer.Run(new PniJobImporterArgs { ImportSourcePath = dir });
                Assert.Empty(result.Exceptions);
            }

            Assert.Null(aborted);
            Assert.True(completed);
            Directory.Delete(dir, true);
        }
    }
}
