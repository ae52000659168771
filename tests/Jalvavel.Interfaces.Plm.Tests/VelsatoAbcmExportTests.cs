using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base.Enums;
using VelviLor;
using Xunit;
using AbcmExport = Jalvavel.Interfaces.Plm.VelsatoABCM.Export.Export;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The Velsato ABM/ABR/ABD/ABU export (project export 29) is listed as the PLM lists it; building it stops at its constructor's
    // licence lookup (VelviLor.Manager, over the missing native Sentinel library). An export made without its constructor refuses
    // to run without the licence, before it reads any data or writes any file.
    public class VelsatoAbcmExportTests
    {
        [Fact]
        public void The_loader_lists_the_export_and_without_a_licence_it_writes_nothing()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectExport, 29));
            Assert.Equal(typeof(AbcmExport).FullName, item.TypeObject.FullName);
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.Equal("VelviLor.Manager", Assert.IsType<TypeInitializationException>(error.InnerException).TypeName);

            var export = (AbcmExport)FormatterServices.GetUninitializedObject(item.TypeObject);
            Assert.Equal("Velsato ABM/ABR/ABD/ABU", export.Name);
            string folder = Path.Combine(Path.GetTempPath(), "velsato_abcm_export_" + Guid.NewGuid().ToString("N"));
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

        [Fact]
        public void A_segments_end_points_lie_on_it_and_a_point_past_its_end_does_not()
        {
            Assert.True(AbcmExport.Appartient(0, 0, 0, 0, 10, 0));
            Assert.True(AbcmExport.Appartient(10, 0, 0, 0, 10, 0));
            Assert.True(AbcmExport.Appartient(5, 0, 0, 0, 10, 0));
            Assert.False(AbcmExport.Appartient(12, 0, 0, 0, 10, 0));
        }
    }
}
