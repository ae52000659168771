using System;
using System.IO;
using System.Linq;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.NCX;
using Xunit;
using NcxImport = Jalvavel.Interfaces.Plm.NCX.Import.Import;
using NcxImportOptions = Jalvavel.Interfaces.Plm.NCX.Import.ImportOptions;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // Building the NCX import stops at its constructor's licence lookup (VelviLor.Manager, over the missing native Sentinel
    // library), and its run checks the NCXImport feature first. What it runs for each file is read here: the link's options as
    // the PLM stores them (LinkDllLoader.Serialize/Deserialize), then NcxFile.Read and ConvertToCam3D with their Import settings.
    public class NcxImportTests
    {
        private static LinkDllLoader Loader()
        {
            return LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
        }

        [Fact]
        public void The_loader_lists_the_import_under_its_link_id()
        {
            LinkTypeObject item = Assert.Single(Loader().LinkObjectCollection.GetItems(LinkType.ProjectImport, 30));
            Assert.Equal(typeof(NcxImport).FullName, item.TypeObject.FullName);
        }

        [Fact]
        public void A_job_file_read_with_the_stored_options_gives_its_project_and_bar()
        {
            NcxImportOptions options = LinkDllLoader.Deserialize(LinkDllLoader.Serialize(new NcxImportOptions()), typeof(NcxImportOptions)) as NcxImportOptions;
            Assert.NotNull(options.Import);
            Assert.False(options.CanDeleteImportedFiles);

            string path = Path.Combine(Path.GetTempPath(), "ncx_" + Guid.NewGuid().ToString("N") + ".ncx");
            File.WriteAllLines(path, new[]
            {
                "[JOB]", "Number=J17;", "Project=Hall;",
                "[BAR=1]", "Quantity=1;", "ConsecutiveNum=3;", "ProfileNum=P40;", "Length=6000;",
            });
            try
            {
                NcxFile ncxFile = new NcxFile(path);
                Assert.True(ncxFile.Read(options.Import));
                var cam3D = ncxFile.ConvertToCam3D(options.Import);

                var project = cam3D.ProjectStructure.Projects.Single();
                Assert.Equal("J17", project.Name);
                Assert.Equal("Hall", project.Description);
                var assembly = cam3D.ProjectStructure.Assemblies.Single();
                Assert.Equal("3", assembly.Name);
                Assert.Equal(6000.0, assembly.Length, 3);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
