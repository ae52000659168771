using System;
using System.IO;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Processes.Plm.RensarenEvent;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The plate section nesting export (project export 8) runs the plate nesting export, then the 3DCUT export with its own
    // options. With the production build's CAM file (EXPORT0.CAM) in the temporary folder, its run passes both licence checks
    // and stops at the plate nesting export, which no part holds for this version (written: it throws).
    public class PlateSectionNestingExportTests : IDisposable
    {
        private readonly string camFile = Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileName);

        public PlateSectionNestingExportTests()
        {
            File.WriteAllText(camFile, "");
        }

        public void Dispose()
        {
            File.Delete(camFile);
        }

        [Fact]
        public void The_loader_lists_the_export_and_its_run_stops_at_the_plate_nesting_export()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectExport, (int)Common.LinkObjectInfoId.PlateSectionNesting),
                i => i.TypeObject.FullName == typeof(PlateSectionNesting.Export).FullName);
            IProjectExport export = Assert.IsAssignableFrom<IProjectExport>(item.GetInstance());

            Assert.True(export.CheckLicense());
            Assert.True(export.CreateCAM);
            var error = Assert.Throws<NotImplementedException>(() => export.Run(null, new ExportThreadingManager(), Path.GetTempPath(), new ProjectExportParameters()));
            Assert.Contains("plate nesting export", error.Message);
        }
    }
}
