using System;
using System.IO;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Processes.Plm.Production;
using Jalvavel.Processes.Plm.RensarenEvent;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The 3DCUT export link (project export 0) runs over the CAM file the production build leaves in the temporary folder
    // (EXPORT0.CAM): with the file there, its run stops at the licence lookup of its notching feature (VelviLor.Manager, over
    // the missing native Sentinel library). A subcontracted export sent by 082's ExportToProductionProcess reads the grouped
    // file (EXPORT_GROUPED0.CAM) instead, and refuses to run without it.
    public class CamExportLinkTests : IDisposable
    {
        private readonly string camFile = Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileName);

        public CamExportLinkTests()
        {
            File.WriteAllText(camFile, "");
        }

        public void Dispose()
        {
            File.Delete(camFile);
        }

        private static IProjectExport ListedExport()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectExport, 0), i => i.TypeObject.FullName == typeof(Cam.Export).FullName);
            return Assert.IsAssignableFrom<IProjectExport>(item.GetInstance());
        }

        [Fact]
        public void The_loader_lists_the_export_and_its_run_stops_at_the_licence_lookup()
        {
            IProjectExport export = ListedExport();
            var error = Assert.Throws<TypeInitializationException>(() => export.Run(null, new ExportThreadingManager(), Path.GetTempPath(), new ProjectExportParameters()));
            Assert.Equal("VelviLor.Manager", error.TypeName);
        }

        [Fact]
        public void A_subcontracted_production_export_reads_the_grouped_file()
        {
            IProjectExport export = ListedExport();
            ProjectExportParameters parameters = new ProjectExportParameters { MefId = 7, SubContractorId = 3 };
            using (ExportToProductionProcess production = new ExportToProductionProcess())
            {
                Assert.Throws<FileNotFoundException>(() => export.Run(null, production, Path.GetTempPath(), parameters));
            }
        }
    }
}
