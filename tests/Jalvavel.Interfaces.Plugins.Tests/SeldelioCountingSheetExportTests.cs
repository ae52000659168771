using System;
using System.Reflection;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;
using Exp2 = Jalvavel.Interfaces.Plm.Seldelio.Exp2.Excel;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // 164 (Jalvavel.Interfaces.Seldelio): the counting-sheet project export (Exp2). Its constructor's first line asks the licence
    // manager whether it is initialised, over the native licence library, which is not here, so its options screen and run
    // cannot be reached through the link.
    public class SeldelioCountingSheetExportTests
    {
        [Fact]
        public void The_loader_lists_the_counting_sheet_export_as_a_project_export_whose_building_stops_at_the_licence_manager()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath("Jalvavel.Interfaces.Seldelio"));

            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectExportInterface, 1));
            Assert.Equal(typeof(Exp2.Export).FullName, item.TypeObject.FullName);
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.True(error.InnerException is EntryPointNotFoundException || error.InnerException is TypeInitializationException, error.InnerException.ToString());
        }
    }
}
