using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Jalvavel.Interfaces.VelleTor.Base;
using Jalvavel.Interfaces.VelleTor.Base.ExportFile;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base.Enums;
using Xunit;
using VelleTorExport = Jalvavel.Interfaces.VelleTor.FabjobExport.Export;
using VelleTorImport = Jalvavel.Interfaces.VelleTor.StockImport;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.VelleTor: building the job export or the stock import stops at the licence manager
    // (VelviLor.Manager, over the missing native Sentinel library); past it, the export reads its rows from the PLM
    // database by hidden-string column names, and the import reads the PLM's profile and material tables. These
    // tests run what comes before: the loader's listing, the cutting-sheet file the export writes, the cut type and
    // the length reader the two rest on, and the import's options screen.
    public class VelleTorTests : IDisposable
    {
        private const string Plugin = "Jalvavel.Interfaces.VelleTor";
        private readonly string dir = Path.Combine(Path.GetTempPath(), "velletor-" + Guid.NewGuid().ToString("N"));

        public VelleTorTests()
        {
            Directory.CreateDirectory(this.dir);
        }

        public void Dispose()
        {
            Directory.Delete(this.dir, true);
        }

        [Fact]
        public void The_loader_lists_the_job_export_and_the_stock_import()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            Assert.Equal(typeof(VelleTorExport).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobExport, -1)).TypeObject.FullName);
            Assert.Equal(typeof(VelleTorImport.Import).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.NestingStockImport, -1)).TypeObject.FullName);
        }

        [Fact]
        public void The_export_writes_one_cuts_data_file_a_sheet_with_its_header_bars_and_cuts()
        {
            var file = new ExportFile();
            file.Header.ProjectName = "PRJ01";
            file.Header.CustomerCode = "CLI";
            file.Header.CuttingSheetNumber = 42;
            var sheet = new CuttingSheetInfo();
            var bar = new BarInfo();
            bar.BarMain.BarIndex = 1;
            bar.BarMain.ItemCode = "HEA200";
            bar.BarMain.Quantity = 2;
            bar.BarMain.CutCount = 3;
            bar.BarMain.RemnantLength = 1250.5;
            bar.BarCutList.Add(new BarCut { BarIndex = 1, Quantity = 1, PartLength = 600, StartAngle = 45, EndAngle = 0.005, CutType = Helper.GetCutType(45, 0, 0, 0) });
            bar.BarCutList.Add(new BarCut { BarIndex = 1, Quantity = 2, PartLength = 1200.5 });
            sheet.BarInfoList.Add(bar);
            sheet.BarInfoList.Add(new BarInfo());
            file.CuttingSheetInfoList.Add(sheet);
            file.CuttingSheetInfoList.Add(new CuttingSheetInfo());

            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                file.SaveTo(this.dir, false, ";");
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            Assert.Equal(new[]
            {
                "*Header;PRJ01;CLI;42",
                "*Bar;1;HEA200;2;3;1250.50",
                "*Cut;1;1;600;45.0;;CDCBM",
                "*Cut;1;2;1200.5;;;CD",
                "*Bar;0;;0;0;0.00",
            }, File.ReadAllLines(Path.Combine(this.dir, "42.cuts_data")));
        }

        [Theory]
        [InlineData(0, 0.005, 0, 0, CutType.CD)]
        [InlineData(30, -30, 0, 0, CutType.CBOM)]
        [InlineData(30, 30, 0, 0, CutType.CBIM)]
        [InlineData(0, 0, 0, 20, CutType.CDCBA)]
        [InlineData(0, 0, -20, 20, CutType.CBOA)]
        [InlineData(0, 0, -20, -20, CutType.CBIA)]
        public void The_cut_type_comes_from_the_web_pair_first_then_the_flange_pair(double c00, double c01, double c10, double c11, CutType expected)
        {
            Assert.Equal(expected, Helper.GetCutType(c00, c01, c10, c11));
        }

        [Fact]
        public void A_stock_length_ending_in_m_is_read_in_metres()
        {
            Assert.Equal(2500d, Helper.GetMetricValue("2.5m"));
            Assert.Equal(2500d, Helper.GetMetricValue(" 2500 "));
            Assert.Equal(0d, Helper.GetMetricValue(" "));
        }

        [Fact]
        public void The_stock_import_options_screen_opens_on_the_callers_options()
        {
            var options = new VelleTorImport.ImportOptions { CSVSeparator = ",", HeadersOnFirstLine = true };
            using (var manager = new VelleTorImport.FormImportOptionsManager(options, false))
            {
                manager.Load();
                Assert.Same(options, manager.Form.bsOptions.DataSource);
                Assert.True(manager.Form.cbxHeadersOnFirstLine.Checked);
                Assert.Equal(",", manager.Form.tbCSVSeparator.Text);
                Assert.False(manager.Form.upImportUnit.Visible);
            }
        }
    }
}
