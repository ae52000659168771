using System;
using System.IO;
using ValvoNia.Cad;
using Xunit;

namespace Jalvavel.Viewer.Tests
{
    // The rules of the viewer's file loader. (Reading a file's parts goes through ValvoNia.Cad's readers,
    // which name their texts through hidden strings whose resource is not in the tree, so no format loads here.)
    public class ViewerFileTests
    {
        private static string Write(string name, string text)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void Parts_cannot_be_read_before_the_file_is_loaded()
        {
            var file = new ViewerFile(CadFileType.Autocad, Write("plate.dxf", "0\nEOF\n"));

            Assert.Equal("plate.dxf", file.Name);
            Assert.Throws<InvalidOperationException>(() => file.Count);
            Assert.Throws<InvalidOperationException>(() => file[0]);
        }

        // DWG is recognised but cannot be read; a type with no loader is refused. Either way the load is announced
        // (-1) but never reported done (100), and the file is then still not loaded.
        [Theory]
        [InlineData(CadFileType.Dwg, typeof(NotImplementedException))]
        [InlineData(CadFileType.IFC, typeof(InvalidOperationException))]
        public void A_type_that_cannot_be_read_fails_the_load(CadFileType type, Type error)
        {
            var file = new ViewerFile(type, Write("model.bin", "x"));
            int started = 0, finished = 0;
            file.LoadProgressChanged += (s, e) => { if (e.ProgressPercentage == -1) started++; if (e.ProgressPercentage == 100) finished++; };

            Assert.Throws(error, () => file.Load());

            Assert.Equal(1, started);
            Assert.Equal(0, finished);
            Assert.Throws<InvalidOperationException>(() => file.Count);
        }
    }
}
