using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms.Metro;
using Jalvavel.Processes.Api.Model;
using Jalvavel.WorkshopAssistant.Modules;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Ws;
using Xunit;

namespace Jalvavel.WorkshopAssistant.Tests
{
    /// <summary>
    /// The feedback of produced bars through CncManager at a workstation with a remnant label report and no part label
    /// report, where no heat number is asked: each bar is checked against the stock (ValidateBar), which, with no stock
    /// link to ask, takes the bar's own entries: its heat number, and as the remnant to expect the nested remnant plus
    /// what the stock bar had over the nested length. The bar row keeps that stock entry and the workstation, and its
    /// remnant label carries the bar, the entry and the bar's produced quantity. Without a post-processor nothing is
    /// exported and the quantities stay as entered.
    /// </summary>
    [Collection("Local settings")]
    public class CncRunTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "wa-" + Guid.NewGuid().ToString("N"));

        private sealed class MainWindow : IFormMainManager
        {
            public FormMetroAppBase Form { get; } = new FormMetroAppBase();
            public void ShowPanel(IMetroUserControlManager control, eSlideSide? slideSide = null) { }
            public void ClosePanel(IMetroUserControlManager control, eSlideSide? slideSide = null) { }
        }

        public CncRunTests()
        {
            Directory.CreateDirectory(folder);
            ValvoNia.Base.Configuration.LocalSettingsHelper.Initialize(folder);
            ValvoNia.Base.Configuration.LocalSettingsHelper.LoadFile();
        }

        public void Dispose()
        {
            ValvoNia.Base.Variables.LocalSettings = null;
            Directory.Delete(folder, true);
        }

        // Workstation 4: a remnant label report (12), no part label report, no post-processor; no heat number asked.
        private static Context Station()
        {
            var context = new Context(new MainWindow());
            context.WsId = 4;
            var table = new DataTable();
            table.Columns.Add("WS_ID", typeof(int));
            table.Columns.Add("WS_REP_ID_CHU", typeof(int));
            table.Rows.Add(4, 12);
            typeof(Context).GetField("mWsRow", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(context, new Ws_Row(table.Rows[0]));
            var stations = new WorkstationList { new Workstation { Id = 4, Name = "Saw", FbkProCastInput = 0 } };
            typeof(Context).GetField("mSelectableWorkstations", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(context, stations);
            return context;
        }

        // Produced bars: processing id, bars produced, heat number, stock bar length entered, nested length, nested remnant.
        private static View_Feedback_Man_Row[] Bars(params (int pcs, int qty, string heat, double stockLength, double nested, double remnant)[] bars)
        {
            var table = new DataTable();
            foreach (var c in new[] { "PCS_ID", "INPUT_QTY", "NESTING_BAR_ID", "NESTING_BAR_IDT", "INPUT_DES", "INPUT_WS" })
                table.Columns.Add(c, typeof(int));
            foreach (var c in new[] { "INPUT_BAR_LEN", "NESTING_BAR_LEN", "NESTING_BAR_CHU", "NESTING_BAR_RIB_MAX" })
                table.Columns.Add(c, typeof(double));
            foreach (var c in new[] { "INPUT_CST", "INPUT_STR", "INPUT_LOC", "MEF_NAM", "NESTING_NES_BON", "NESTING_PRF_NAM" })
                table.Columns.Add(c, typeof(string));
            foreach (var b in bars)
                table.Rows.Add(b.pcs, b.qty, b.pcs - 1000, b.pcs % 100, 0, DBNull.Value, b.stockLength, b.nested, b.remnant, 300d, b.heat, "ST1", "A-02", "MEF-7", "N-12", "HEA200");
            return table.Rows.Cast<DataRow>().Select(r => new View_Feedback_Man_Row(r)).ToArray();
        }

        [Fact]
        public void Produced_bars_keep_their_stock_entry_and_their_remnant_labels_take_the_bar_quantity()
        {
            var rows = Bars((1201, 2, "H-1", 6500d, 6000d, 450d), (1202, 1, "H-2", 6000d, 6000d, 120d));

            var manager = new CncManager(Station());
            Assert.False(manager.Handling);
            var labels = manager.Run(rows.ToList(), true);

            Assert.Equal(new[] { 1201, 1202 }, labels.Select(l => l.ProcessingBarLabel.PcsId));
            Assert.Equal(new[] { 201, 202 }, labels.Select(l => l.ProcessingBarLabel.BarId));
            Assert.Equal(new[] { 2, 1 }, labels.Select(l => l.Quantity));
            Assert.All(labels, l => Assert.True(l.RemainLabel));
            Assert.Equal(new[] { "H-1", "H-2" }, labels.Select(l => l.StockInfo.StockInfos.Single().HeatNumber));

            var kept = (StockInfo)rows[0].StockInfo;
            Assert.Equal("H-1", kept.HeatNumber);
            Assert.Equal(950d, kept.ExpectedRemnantLength.Value);
            Assert.Equal("ST1", kept.Storage);
            Assert.Equal(120d, ((StockInfo)rows[1].StockInfo).ExpectedRemnantLength.Value);
            Assert.All(rows, r => Assert.Equal(4, r.INPUT_WS));
            Assert.Equal(new object[] { 2, 1 }, rows.Select(r => r.INPUT_QTY));
        }
    }
}
