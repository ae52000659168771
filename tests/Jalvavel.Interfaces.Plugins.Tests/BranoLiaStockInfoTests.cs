using Jalvavel.Interfaces.Stock.BranoLia.ImportStockInfo;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // 015 (Jalvavel.Interfaces.Stock.BranoLia): the stock info link, which the workshop asks for the BranoLia stock of a tracking id
    // or of nesting feedbacks. Both read the BranoLia database, which is not here; the link is built and keeps its options
    // (the import definition it runs) through the loader's XML as the PLM stores them.
    public class BranoLiaStockInfoTests
    {
        [Fact]
        public void The_loader_builds_the_stock_info_link_which_keeps_its_import_definition_through_the_loaders_xml()
        {
            var link = (IStockInfoImport)PluginLoader.Load("Jalvavel.Interfaces.Stock.BranoLia", LinkType.StockInfoImport);
            Assert.Equal(typeof(Jalvavel.Interfaces.Stock.BranoLia.Api.StockInfoManager).FullName, link.GetType().FullName);
            link.SetOptions(new ImportStockInfoOptions { IdImport = 7 });

            var again = (IStockInfoImport)PluginLoader.Load("Jalvavel.Interfaces.Stock.BranoLia", LinkType.StockInfoImport);
            again.DeserializeOptions(link.SerializeOptions());
            Assert.Equal(7, ((ImportStockInfoOptions)again.GetOptions()).IdImport);
            again.DeserializeOptions("<unreadable");
            Assert.Equal(0, ((ImportStockInfoOptions)again.GetOptions()).IdImport);
        }
    }
}
