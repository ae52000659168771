using System;
using System.IO;
using System.Linq;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Elrarel;
using Xunit;
using ElrarelImport = Jalvavel.Interfaces.Plm.Elrarel.Import.Import;
using ElrarelImportOptions = Jalvavel.Interfaces.Plm.Elrarel.Import.ImportOptions;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // Building the Elrarel import stops at its constructor's licence lookup (VelviLor.Manager, over the missing native Sentinel
    // library), and its run checks the ElrarelImport feature first. What it runs for each file is read here: the link's options
    // as the PLM stores them, then ElrarelFile.Read and ConvertToCam3D with their Import settings. A profile section is read
    // through 171's hidden strings, so the file holds part headers only.
    public class ElrarelImportTests
    {
        [Fact]
        public void The_loader_lists_the_import_under_its_link_id()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, 13));
            Assert.Equal(typeof(ElrarelImport).FullName, item.TypeObject.FullName);
        }

        [Fact]
        public void Each_part_block_of_a_file_gives_an_assembly_named_by_the_stored_options()
        {
            ElrarelImportOptions stored = new ElrarelImportOptions();
            stored.Import.Drawing = true;
            ElrarelImportOptions options = LinkDllLoader.Deserialize(LinkDllLoader.Serialize(stored), typeof(ElrarelImportOptions)) as ElrarelImportOptions;
            Assert.True(options.Import.Drawing);

            string path = Path.Combine(Path.GetTempPath(), "elrarel_" + Guid.NewGuid().ToString("N") + ".dat");
            File.WriteAllLines(path, new[]
            {
                "76## part 1", "Perf: D7", "Quant: 2", "",
                "76## part 2", "Perf: D8", "Quant: 1", "",
            });
            try
            {
                ElrarelFile file = new ElrarelFile(path);
                Assert.True(file.Read(options.Import));
                Assert.Equal(new[] { "D7", "D8" }, file.ElrarelParts.Select(p => p.Header.Drawing));

                var cam3D = file.ConvertToCam3D(options.Import);
                Assert.Equal(new[] { "D7_XYZ_D7", "D8_XYZ_D8" }, cam3D.ProjectStructure.Assemblies.Select(a => a.Name));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
