using System;
using System.IO;
using System.Linq;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;
using GedFileNameElement = Jalvavel.Interfaces.Plm.Ged.FileNameElement;
using GedImport = Jalvavel.Interfaces.Plm.Ged.Import;
using GedImportOptions = Jalvavel.Interfaces.Plm.Ged.ImportOptions;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // Building the GED import stops under Mono at its BackgroundImport's worker form (user32 GetActiveWindow), and its run looks
    // the files' project, drawing, assembly or part up in the PLM database (Project/Drawing/Assembly/Part_Factory.Get...Names).
    // What runs around it is tested: its options as the PLM stores them, and the GedImportDescription it builds, at the file
    // name's level, for each file it finds.
    public class GedImportTests
    {
        [Fact]
        public void The_loader_lists_the_import_and_its_options_keep_their_file_name_elements()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, 2));
            Assert.Equal(typeof(GedImport).FullName, item.TypeObject.FullName);

            GedImportOptions options = new GedImportOptions();
            options.FileNameElements.Add(GedFileNameElement.Project);
            options.FileNameElements.Add(GedFileNameElement.Part);
            options.Separator = "_";
            GedImportOptions read = LinkDllLoader.Deserialize(LinkDllLoader.Serialize(options), typeof(GedImportOptions)) as GedImportOptions;
            Assert.Equal(new[] { GedFileNameElement.Project, GedFileNameElement.Part }, read.FileNameElements.ToArray());
            Assert.Equal("_", read.Separator);
        }

        [Fact]
        public void A_file_found_at_part_level_is_described_for_the_documents()
        {
            string path = Path.Combine(Path.GetTempPath(), "P12_A4_" + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllText(path, "%PDF-1.4");
            try
            {
                GedImportDescription description = new GedImportDescription(Level.Part, 12, path, "");
                Assert.Equal(Level.Part, description.Level);
                Assert.Equal(12, description.Id);
                Assert.Equal(path, description.Path);

                Assert.Throws<ArgumentOutOfRangeException>(() => new GedImportDescription(Level.Part, 0, path, ""));
                Assert.Throws<ArgumentException>(() => new GedImportDescription(Level.Project, 3, path + ".missing", ""));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
