using System;
using System.Reflection;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // 087 (Jalvavel.Interfaces.Sysaro): the steel stock import, which runs 074's Excel stock import with its own row rule
    // (a "P-" location names a project). Its constructor's first line asks the licence manager for its features, over the
    // native licence library, which is not here, so the run cannot be reached.
    public class SysaroSteelImportTests
    {
        [Fact]
        public void The_loader_lists_the_steel_import_among_the_nesting_stock_imports_whose_building_stops_at_the_licence_manager()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath("Jalvavel.Interfaces.Sysaro"));

            // It carries no link id, and 074's Excel import (id 1, in its own DLL) is not listed from this one.
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.NestingStockImport, -1));
            Assert.Equal(typeof(Jalvavel.Interfaces.Sysaro.Import.Import).FullName, item.TypeObject.FullName);
            Assert.Empty(loader.LinkObjectCollection.GetItems(LinkType.NestingStockImport, 1));
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.True(error.InnerException is EntryPointNotFoundException || error.InnerException is TypeInitializationException, error.InnerException.ToString());
        }
    }
}
