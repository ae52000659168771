using Jalvavel.Processes.Api.Link;
using ValvoNia.Base.Enums;
using Xunit;
using PeldaviaImport = Jalvavel.Interfaces.Stock.Peldavia.Imp2.Excel.Import;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces (029, Peldavia Excel stock import): building the import stops at its constructor's licence
    // manager (VelviLor.Manager, over the missing native Sentinel library), and its run checks the licence before it
    // opens a workbook; its options screen stops in InitializeComponent at hidden strings (ResourceStringLoader, whose
    // resource is not in the tree). What runs before: the loader's listing under the link id the import carries (0).
    public class PeldaviaStockImportTests
    {
        private const string Plugin = "Jalvavel.Interfaces";

        [Fact]
        public void The_loader_lists_the_stock_import_under_its_link_id()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            Assert.Equal(typeof(PeldaviaImport.Import).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.NestingStockImport, 0)).TypeObject.FullName);
        }
    }
}
