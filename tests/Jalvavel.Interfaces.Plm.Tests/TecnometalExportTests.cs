using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;
using TecnometalExport = Jalvavel.Interfaces.Plm.Tecnometal.Export.Export;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The Tecnometal export (.ept writer, project export 16 beside the import). Its writer runs inside Run, behind the licence:
    // building it stops at the licence lookup (VelviLor.Manager over the missing native library), and an export made without
    // its constructor holds no feature, so its run refuses before it writes a file.
    public class TecnometalExportTests
    {
        [Fact]
        public void The_loader_lists_the_Tecnometal_export_under_its_id_and_an_unlicensed_run_writes_nothing()
        {
            var loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectExport, (int)Common.LinkObjectInfoId.TecnoMetal));
            Assert.Equal(typeof(TecnometalExport).FullName, item.TypeObject.FullName);
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.Equal("VelviLor.Manager", Assert.IsType<TypeInitializationException>(error.InnerException).TypeName);

            string folder = Path.Combine(Path.GetTempPath(), "ept" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var export = (TecnometalExport)FormatterServices.GetUninitializedObject(typeof(TecnometalExport));
                Assert.False(export.CheckLicense());
                Assert.Throws<VelviLor.ProtectException>(() => export.Run(null, null, folder, null));
                Assert.Empty(Directory.GetFiles(folder));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
