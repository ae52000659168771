using System.Windows.Forms;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base.Enums;
using Xunit;
using TorvonixImport = Jalvavel.Interfaces.Torvonix.Stock.Excel.Import;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Torvonix.Stock.Excel.Import: building the stock import stops at its constructor's first line, the
    // licence manager (VelviLor.Manager, over the missing native Sentinel library), and its run checks the licence before
    // it opens the workbook; past it, the rows are matched against the PLM's profile, material and job tables. These tests
    // run what comes before: the loader's listing and the options screen that picks the workbook's columns.
    public class TorvonixStockImportTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Torvonix.Stock.Excel.Import";

        [Fact]
        public void The_loader_lists_the_stock_import()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            Assert.Equal(typeof(TorvonixImport.Import).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.NestingStockImport, -1)).TypeObject.FullName);
        }

        [Fact]
        public void The_options_screen_shows_the_callers_columns_with_their_Excel_letters_and_writes_changes_back()
        {
            var options = new TorvonixImport.ImportOptions { ShowErrorLog = true, BackupFolderPath = "/tmp/torvonix-backup" };
            using (var manager = new TorvonixImport.FormImportOptionsManager(options, false))
            {
                manager.Load();
                manager.Form.Show();
                Assert.Same(options, manager.Form.bsOptions.DataSource);
                Assert.Equal(8, manager.Form.iiQuantity.Value);
                Assert.EndsWith("\nXls Column: I", manager.Form.toolTipMgr.GetToolTip(manager.Form.iiQuantity));
                Assert.True(manager.Form.chkShowErrorLog.Checked);
                Assert.Equal("/tmp/torvonix-backup", manager.Form.tbBackupPath.Text);

                manager.Form.iiQuantity.Value = 27;
                Assert.Equal(27, options.QuantityColumnIndex);
                Assert.EndsWith("\nXls Column: AB", manager.Form.toolTipMgr.GetToolTip(manager.Form.iiQuantity));

                manager.Form.iiQuantity.Value = -1;
                Assert.Equal(string.Empty, manager.Form.toolTipMgr.GetToolTip(manager.Form.iiQuantity));
                manager.Form.Close();
            }
        }
    }
}
