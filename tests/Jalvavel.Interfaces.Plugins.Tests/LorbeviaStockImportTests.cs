using System;
using System.Reflection;
using Jalvavel.Interfaces.Lorbevia.ImportStock;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // 021 (Jalvavel.Interfaces.Lorbevia): the stock import, which reads the Lorbevia ERP's inventory over SQL Server (not here).
    // Its constructor's first line asks the licence manager whether it is initialised, over the native licence library, which is
    // not here either, so the run cannot be reached; its options screen opens on the connection settings.
    public class LorbeviaStockImportTests
    {
        [Fact]
        public void The_loader_lists_the_stock_import_whose_building_stops_at_the_licence_manager()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath("Jalvavel.Interfaces.Lorbevia"));

            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.NestingStockImport, -1));
            Assert.Equal(typeof(Import).FullName, item.TypeObject.FullName);
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.True(error.InnerException is EntryPointNotFoundException || error.InnerException is TypeInitializationException, error.InnerException.ToString());
        }

        [Fact]
        public void The_options_screen_opens_on_the_imports_options_and_edits_their_connection()
        {
            var options = new ImportOptions();
            using (var manager = new FormImportOptionsManager(options, false))
            {
                manager.Load();
                manager.Form.Show();
                var control = (Jalvavel.Interfaces.Lorbevia.ConnectionOptionsControl)manager.Form.GetType()
                    .GetField("connectionOptionsControl1", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(manager.Form);
                Assert.Same(options.Connection, control.ConnectionOptions);
                manager.Form.Close();
            }
        }
    }
}
