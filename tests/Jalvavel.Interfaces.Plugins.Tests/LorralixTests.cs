using Jalvavel.Interfaces.Lorralix.ExportJob;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Lorralix.Import holds the job export only (its ECL import is out of the build). Building the
    // export stops at the licence manager (VelviLor.Manager, over the missing native Sentinel library); past it, its run
    // reads the job's nestings and structures from the database before it writes a file.
    public class LorralixTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Lorralix.Import";

        [Fact]
        public void The_loader_lists_the_job_export()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            Assert.Equal(typeof(JobExport).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobExport, -1)).TypeObject.FullName);
        }
    }
}
