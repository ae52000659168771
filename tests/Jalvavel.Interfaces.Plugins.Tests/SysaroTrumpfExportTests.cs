using System;
using System.Reflection;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // 087 (Jalvavel.Interfaces.Sysaro): the Trumpf project export (info file, DXF drawings, XML order file). Its constructor's
    // first line asks the licence manager whether it is initialised, over the native licence library, which is not here, so
    // its options screen and run cannot be reached through the link.
    public class SysaroTrumpfExportTests
    {
        [Fact]
        public void The_loader_lists_the_trumpf_export_as_a_project_export_whose_building_stops_at_the_licence_manager()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath("Jalvavel.Interfaces.Sysaro"));

            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectExport, 0));
            Assert.Equal(typeof(Jalvavel.Interfaces.Sysaro.Export.Trumpf.ExportTrumpf).FullName, item.TypeObject.FullName);
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.True(error.InnerException is EntryPointNotFoundException || error.InnerException is TypeInitializationException, error.InnerException.ToString());
        }
    }
}
