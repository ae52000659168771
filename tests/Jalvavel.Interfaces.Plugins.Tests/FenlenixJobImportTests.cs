using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;
using Path = System.IO.Path;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Fenlenix (069): the job import reads the acquisition XML files, builds each piece's CAM (PieceHelper)
    // and hands the parts to 116's PartImportHelper. Its constructor asks the licence manager whether it is initialised (the
    // licence library is not here), and its run checks the licence before it reads a file. (Its CAM builder cannot be run
    // here: CCam's constructor reads 171's hidden strings.)
    public class FenlenixJobImportTests
    {
        [Fact]
        public void The_loader_finds_the_job_import_whose_run_stops_at_the_licence_check_before_the_file_is_read()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath("Jalvavel.Interfaces.Fenlenix"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobImport, -1));
            Assert.Equal(typeof(global::Jalvavel.Interfaces.Fenlenix.Job.Import).FullName, item.TypeObject.FullName);
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.Equal("VelviLor.Manager", Assert.IsType<TypeInitializationException>(error.InnerException).TypeName);

            string file = Path.Combine(Path.GetTempPath(), "fenlenix-job-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<xml><Piece><ProjectNumber>P1</ProjectNumber><Mark>M1</Mark><Length>1200</Length><Quantity>1</Quantity></Piece></xml>");
            try
            {
                var import = (ILinkImport)FormatterServices.GetUninitializedObject(item.TypeObject);
                Assert.Throws<VelviLor.ProtectException>(() => import.Run(new[] { file }, null));
                Assert.True(File.Exists(file));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
