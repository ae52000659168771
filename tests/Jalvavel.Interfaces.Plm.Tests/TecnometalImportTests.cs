using System;
using System.IO;
using System.Reflection;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;
using TecnometalFile = Jalvavel.Interfaces.Plm.Tecnometal.Import.TecnometalFile;
using TecnometalImport = Jalvavel.Interfaces.Plm.Tecnometal.Import.Import;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The Tecnometal import (project import 16). Building it stops under Mono at its BackgroundImport's worker form (user32
    // GetActiveWindow); what its run does for each file is read here: TecnometalFile.ReadTecnometal, the first pass that
    // rewrites the file's tagged sections into the CAM form ImportTecnometal then loads.
    public class TecnometalImportTests
    {
        [Fact]
        public void The_loader_lists_the_Tecnometal_import_and_building_it_stops_at_the_worker_form()
        {
            var loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, (int)Common.LinkObjectInfoId.TecnoMetal));
            Assert.Equal(typeof(TecnometalImport).FullName, item.TypeObject.FullName);

            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.IsType<EntryPointNotFoundException>(error.InnerException);
        }

        // A contour tag (#SXH000500) opens a section whose lines become comma-joined fields under the CAM contour tag, a plain
        // tag (#SXH501000) is renamed, other lines pass unchanged. The tags were tested at one character short of their
        // length (never met): mended, this test fails without it.
        [Fact]
        public void The_first_pass_rewrites_the_tagged_sections()
        {
            string path = Path.Combine(Path.GetTempPath(), "tecnometal_" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllLines(path, new[] { "HEAD 1", "#SXH000500", "  10  20.5 ", "#SXH501000", "tail" });
            try
            {
                var file = new TecnometalFile(path);
                file.ReadTecnometal();

                Assert.NotEqual(path, file.FileName);
                Assert.Equal(new[] { "HEAD 1", "#2H012000", ",10,20.5", "#UP3HH0", "tail" }, File.ReadAllLines(file.FileName));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
