using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Interfaces.Plm.Garvefen.Xml.Result;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base.Enums;
using VelviLor;
using Xunit;
using GarvefenExport = Jalvavel.Interfaces.Plm.Garvefen.Export;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The Garvefen welding export (project export 9) is listed as the PLM lists it; building it stops at its licence lookup
    // (VelviLor.Manager). Its run checks the WeldingExport feature first: without it, nothing is written. In web mode the
    // production system's reply is read by Response.Deserialize; any text in it is the row's error.
    public class GarvefenExportTests
    {
        [Fact]
        public void The_loader_lists_the_export_and_without_a_licence_it_writes_nothing()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectExport, 9));
            Assert.Equal(typeof(GarvefenExport).FullName, item.TypeObject.FullName);
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.Equal("VelviLor.Manager", Assert.IsType<TypeInitializationException>(error.InnerException).TypeName);

            GarvefenExport export = (GarvefenExport)FormatterServices.GetUninitializedObject(item.TypeObject);
            string folder = Path.Combine(Path.GetTempPath(), "garvefen_export_" + Guid.NewGuid().ToString("N"));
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
        public void A_reply_that_cannot_be_read_is_an_error_and_an_empty_error_list_is_not()
        {
            Assert.False(string.IsNullOrEmpty(Response.Deserialize("Internal Server Error").Errors));
            Assert.True(string.IsNullOrEmpty(Response.Deserialize("<response><EMPTY_ERRORS /></response>").Errors));
        }
    }
}
