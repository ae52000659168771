using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;
using VelreviaFeedbackOptions = Jalvavel.Interfaces.Velrevia.FeedbackExport.ExportOptions;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Velrevia: building the feedback export and the job export stops at the licence manager
    // (VelviLor.Manager, over the missing native Sentinel library); their runs then read the PLM database and the
    // customer's ODBC source. What runs before: the loader's listing and the stored options the exports read and write
    // through LinkDllLoader (a password is not: it is stored encrypted with ValvoNia.Single's fixed key, which did not
    // come with the commit, so setting one throws). The stock import's constructor stops at the same licence manager.
    public class VelreviaExportTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Velrevia";

        [Fact]
        public void The_loader_finds_the_feedback_export_the_job_export_and_the_stock_import()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            Assert.Equal("Jalvavel.Interfaces.Velrevia.FeedbackExport.Export", Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataExport, -1)).TypeObject.FullName);
            Assert.Equal("Jalvavel.Interfaces.Velrevia.StockExport.Export", Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobExport, -1)).TypeObject.FullName);
            Assert.Equal("Jalvavel.Interfaces.Velrevia.StockImport.Import", Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.NestingStockImport, -1)).TypeObject.FullName);
        }

        [Fact]
        public void The_feedback_options_keep_their_warehouse_tables_last_id_site_and_data_source()
        {
            var options = (VelreviaFeedbackOptions)LinkDllLoader.Deserialize(
                "<ExportOptions><Company>BMC</Company><Connection><Dsn>JDE</Dsn><User>plm</User></Connection>" +
                "<LastProcessedFeedbackId>41</LastProcessedFeedbackId>" +
                "<WsTableInfos><WsTableInfo TableName=\"F564112\" WsId=\"7\" Site=\"12\" /></WsTableInfos></ExportOptions>",
                typeof(VelreviaFeedbackOptions));
            var back = (VelreviaFeedbackOptions)LinkDllLoader.Deserialize(LinkDllLoader.Serialize(options), typeof(VelreviaFeedbackOptions));
            Assert.Equal("BMC", back.Site);
            Assert.Equal(41, back.LastProcessedFeedbackId);
            Assert.Equal("JDE", back.Connection.Dsn);
            Assert.Equal("7, F564112, 12", Assert.Single(back.WsTableInfos).ToString());
        }

        [Fact]
        public void The_job_export_options_screen_opens_on_its_options_and_connection()
        {
            var options = new Jalvavel.Interfaces.Velrevia.StockExport.ExportOptions();
            options.Connection.Dsn = "JDE";
            using (var manager = new Jalvavel.Interfaces.Velrevia.StockExport.FormExportOptionsManager(options, false))
            {
                manager.Load();
                var form = manager.Form;
                Assert.NotNull(form.Icon);
                var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public;
                var bsOptions = (System.Windows.Forms.BindingSource)typeof(Jalvavel.Interfaces.Velrevia.Base.FormBaseOptions).GetField("bsOptions", flags).GetValue(form);
                Assert.Same(options, bsOptions.DataSource);
                var connection = (Jalvavel.Interfaces.Velrevia.ConnectionOptionsControl)typeof(Jalvavel.Interfaces.Velrevia.Base.FormBaseOptions).GetField("connectionOptionsControl1", flags).GetValue(form);
                Assert.Same(options.Connection, connection.ConnectionOptions);
            }
        }

        [Fact]
        public void A_warehouse_row_needs_an_id_above_zero_a_table_and_a_site()
        {
            var row = new Jalvavel.Interfaces.Velrevia.Base.WsTableInfo { WsId = 0, TableName = "F564112", Site = "BMC" };
            Assert.NotNull(row.Error);
            Assert.Null(row["WsId"]);
            row.WsId = 3;
            Assert.Null(row.Error);
            row.Site = " ";
            Assert.NotNull(row.Error);
            Assert.NotNull(row["Site"]);
        }
    }
}
