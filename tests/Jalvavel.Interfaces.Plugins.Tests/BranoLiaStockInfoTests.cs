using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jalvavel.Interfaces.Stock.BranoLia;
using Jalvavel.Interfaces.Stock.BranoLia.Export;
using Jalvavel.Interfaces.Stock.BranoLia.ImportStockInfo;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using NormeLin;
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

        // The stock link factory (the stock import's BranoLia queries) builds its SQL from the values it is given: the document
        // number goes into the text, so a value that is no integer is refused before any query is built or sent.
        [Fact]
        public void The_stock_link_factory_refuses_a_tracking_query_whose_document_number_is_no_integer()
        {
            var parameters = new SpDbParameterCollection
            {
                new SpDbParameter("@PARAM_TRACKINGID", DbType.String, "T-1"),
                new SpDbParameter("@NUM_BON", DbType.String, "12 OR 1=1"),
            };

            var refused = Assert.Throws<ArgumentException>(() => LiaisonStock_Factory.GetTrackingIdData(parameters));
            Assert.Equal("@NUM_BON", refused.ParamName);
        }

        // The stock export (a feedback data export): the loader lists it; it keeps the import link it reads its stock database
        // from and the last feedback file it exported through the loader's XML, and refuses another link's options. Its run
        // reads the PLM database, then the BranoLia tables, whose names are hidden strings.
        [Fact]
        public void The_loader_builds_the_stock_export_which_keeps_its_options_and_refuses_another_links()
        {
            var export = PluginLoader.Load("Jalvavel.Interfaces.Stock.BranoLia", LinkType.FeedbackDataExport);
            Assert.Equal(typeof(Jalvavel.Interfaces.Stock.BranoLia.Export.Export).FullName, export.GetType().FullName);
            export.SetOptions(new OptionsExport { IdImport = 3, FeedBackFbkCslId = 41 });

            var again = PluginLoader.Load("Jalvavel.Interfaces.Stock.BranoLia", LinkType.FeedbackDataExport);
            again.DeserializeOptions(export.SerializeOptions());
            var options = (OptionsExport)again.GetOptions();
            Assert.Equal(3, options.IdImport);
            Assert.Equal(41, options.FeedBackFbkCslId);
            Assert.Throws<ArgumentOutOfRangeException>(() => again.SetOptions(new ImportStockInfoOptions()));
        }

        // The stock export's options screen: its picker names the import link that the run reads back (Link_Factory.GetById),
        // and is bound to the options' IdImport through the search box's key.
        [Fact]
        public void The_export_options_screen_opens_with_its_link_picker_bound_to_the_import_link()
        {
            using (var form = new FormExportOptions())
            {
                var picker = (ElnoRa.Data.DBSearchTextBox)typeof(FormExportOptions).GetField("dbLinkImport", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Binding binding = Assert.Single(picker.DataBindings.Cast<Binding>());
                Assert.Equal("ValeurCleInt", binding.PropertyName);
                Assert.Equal("IdImport", binding.BindingMemberInfo.BindingField);
            }
        }
    }
}