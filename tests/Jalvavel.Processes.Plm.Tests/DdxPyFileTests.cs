using System.IO;
using Jalvavel.Processes.Plm.Ddx;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    // DdxPyFile writes the Python script the CAM program runs, one read line per input file.
    public class DdxPyFileTests
    {
        [Fact]
        public void AnApostropheInAFolderNameStaysInsideTheQuotedPath()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "L'atelier")).FullName;
            var nain = Path.Combine(folder, "part.nain");
            File.WriteAllText(nain, string.Empty);
            var script = Path.Combine(folder, "Run.py");

            new DdxPyFile { Paths = { nain } }.Save(script);

            // Python reads \' as an apostrophe inside the single-quoted literal; a bare one would end it.
            Assert.Contains(@"L\'atelier", File.ReadAllText(script));
            Directory.Delete(Path.GetDirectoryName(folder), true);
        }
    }
}
