using System;
using System.Reflection;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // 132 Jalvavel.Interfaces.Data: the customer Excel import (link id 4) and the CAM 3D profile and material import
    // (link id 2; both ids chosen) show what they change in 112's compare screen (FormCompareImportManager) before they
    // save. Building either stops under Mono at its BackgroundImport's worker form (user32 GetActiveWindow).
    public class DataCompareImportsTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Data";

        [Theory]
        [InlineData(4, typeof(Jalvavel.Interfaces.Data.Customer.Excel.Import.Import))]
        [InlineData(2, typeof(Jalvavel.Interfaces.Data.Cam3D.Import.Import))]
        public void The_loader_lists_the_import_under_its_link_id_and_building_it_stops_at_the_worker_form(int linkId, Type import)
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.DataImport, linkId));
            Assert.Equal(import.FullName, item.TypeObject.FullName);

            Assert.NotNull(Record.Exception(() => item.GetInstance()));
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.IsType<EntryPointNotFoundException>(error.InnerException);
        }
    }
}
