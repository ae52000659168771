using System;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.FabtrolPro.Job (077): the job import reads the cut lists from the FabTrol Pro database (no file) and
    // hands the parts to 116's PartImportHelper. The loader finds it; building it stops in its base BackgroundImport's worker
    // form (user32), and its options screen and its run are refused by the licence check (no licence feature here).
    public class FabtrolProJobImportTests
    {
        [Fact]
        public void The_loader_finds_the_job_import_whose_options_stop_at_the_licence_check()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath("Jalvavel.Interfaces.FabtrolPro.Job"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobImport, -1));
            Assert.Equal(typeof(global::Jalvavel.Interfaces.FabtrolPro.Job.Import).FullName, item.TypeObject.FullName);

            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.IsType<EntryPointNotFoundException>(error.InnerException);

            var import = (global::Jalvavel.Interfaces.FabtrolPro.Job.Import)FormatterServices.GetUninitializedObject(item.TypeObject);
            Assert.False(import.CheckLicense());
            Assert.Throws<VelviLor.ProtectException>(() => import.ShowDialogOptions());
        }
    }
}
