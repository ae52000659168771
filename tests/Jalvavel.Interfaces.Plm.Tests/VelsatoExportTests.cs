using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Interfaces.Plm.Velsato.Export;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base.Enums;
using VelviLor;
using Xunit;
using VelsatoExport = Jalvavel.Interfaces.Plm.Velsato.Export.Export;
using VelsatoOptions = Jalvavel.Interfaces.Plm.Velsato.Export.ExportOptions;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The Velsato export (project export 27) is listed as the PLM lists it; building it stops at its constructor's licence lookup
    // (VelviLor.Manager, over the missing native Sentinel library). An export made without its constructor takes its stored
    // options (the machine it writes for) and refuses to run without the licence, writing nothing.
    public class VelsatoExportTests
    {
        [Fact]
        public void The_loader_lists_the_export_and_without_a_licence_it_writes_nothing()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectExport, 27));
            Assert.Equal(typeof(VelsatoExport).FullName, item.TypeObject.FullName);
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.Equal("VelviLor.Manager", Assert.IsType<TypeInitializationException>(error.InnerException).TypeName);

            VelsatoExport export = (VelsatoExport)FormatterServices.GetUninitializedObject(item.TypeObject);
            export.DeserializeOptions(LinkDllLoader.Serialize(new VelsatoOptions { Machine = Mach.TDK }));
            Assert.Equal(Mach.TDK, ((VelsatoOptions)export.GetOptions()).Machine);

            string folder = Path.Combine(Path.GetTempPath(), "velsato_export_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                Assert.False(export.CheckLicense());
                Assert.Throws<ProtectException>(() => export.Run(null, null, folder + Path.DirectorySeparatorChar, null));
                Assert.Empty(Directory.GetFileSystemEntries(folder));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
