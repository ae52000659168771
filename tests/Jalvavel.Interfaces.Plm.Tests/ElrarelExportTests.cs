using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Elrarel.Export;
using VelviLor;
using Xunit;
using ElrarelExport = Jalvavel.Interfaces.Plm.Elrarel.Export.Export;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The Elrarel export is listed as the PLM lists it (project export 13, the Elrarel id its import has); building it stops
    // at its constructor's licence lookup (VelviLor.Manager, over the missing native Sentinel library) and its run reads the
    // parts and bars from the PLM database. An export made without its constructor holds no licence: it takes its stored
    // options and refuses to run before it writes anything.
    public class ElrarelExportTests
    {
        [Fact]
        public void The_loader_lists_the_export_and_without_a_licence_it_writes_nothing()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectExport, (int)Common.LinkObjectInfoId.Elrarel));
            Assert.Equal(typeof(ElrarelExport).FullName, item.TypeObject.FullName);
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.Equal("VelviLor.Manager", Assert.IsType<TypeInitializationException>(error.InnerException).TypeName);

            ElrarelExport export = (ElrarelExport)FormatterServices.GetUninitializedObject(item.TypeObject);
            var stored = new Elrarel.Export.ExportOptions();
            stored.Export.File.ExportFile = ElrarelFileExport.UserFile;
            export.DeserializeOptions(LinkDllLoader.Serialize(stored));
            Assert.Equal(ElrarelFileExport.UserFile, ((Elrarel.Export.ExportOptions)export.GetOptions()).Export.File.ExportFile);

            string folder = Path.Combine(Path.GetTempPath(), "elrarel_export_" + Guid.NewGuid().ToString("N"));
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
