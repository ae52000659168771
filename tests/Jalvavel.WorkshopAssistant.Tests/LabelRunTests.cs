using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms.Metro;
using Jalvavel.WorkshopAssistant.Labels;
using Jalvavel.WorkshopAssistant.Modules;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Ws;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.WorkshopAssistant.Tests
{
    /// <summary>
    /// The rules the label run of produced bars rests on (LabelsManager.AskBarLabels): with neither a part nor a remnant
    /// label report, a bar list opens its dialog only when every bar left scrap; other entity types than bars and parts
    /// have no label dialog. (The dialogs themselves cannot open here: the parts rows and the plate form's designer read
    /// hidden strings, the bar dialog's texts are keys in no part.)
    /// </summary>
    [Collection("Local settings")]
    public class LabelRunTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "wa-" + Guid.NewGuid().ToString("N"));

        // The main window the dialogs slide over; it counts the dialogs shown.
        private sealed class MainWindow : IFormMainManager
        {
            public int Shown;
            public FormMetroAppBase Form { get; } = new FormMetroAppBase();
            public void ShowPanel(IMetroUserControlManager control, eSlideSide? slideSide = null) { Shown++; }
            public void ClosePanel(IMetroUserControlManager control, eSlideSide? slideSide = null) { }
        }

        public LabelRunTests()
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

        // A workstation with no label reports set.
        private static Context Station(MainWindow window)
        {
            var context = new Context(window);
            var table = new DataTable();
            table.Columns.Add("WS_ID", typeof(int));
            table.Rows.Add(4);
            typeof(Context).GetField("mWsRow", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(context, new Ws_Row(table.Rows[0]));
            return context;
        }

        // Produced bars of a nesting, each with the remnant it left; up to 300 counts as scrap.
        private static View_Feedback_Man_Row[] Bars(params double[] remnants)
        {
            var table = new DataTable();
            table.Columns.Add("INPUT_DONE", typeof(int));
            table.Columns.Add("PDE_TYP", typeof(int));
            table.Columns.Add("INPUT_BAR_CHU", typeof(double));
            table.Columns.Add("NESTING_BAR_RIB_MAX", typeof(double));
            table.Columns.Add("MEF_NAM", typeof(string));
            table.Columns.Add("NESTING_NES_BON", typeof(string));
            table.Columns.Add("NESTING_PRF_NAM", typeof(string));
            foreach (var remnant in remnants)
                table.Rows.Add((int)CheckState.Checked, (int)ProductionEntityType.Nesting, remnant, 300d, "MEF-7", "N-12", "HEA200");
            return table.Rows.Cast<DataRow>().Select(r => new View_Feedback_Man_Row(r)).ToArray();
        }

        [Fact]
        public void Without_label_reports_a_list_where_a_bar_left_a_usable_remnant_has_nothing_to_print()
        {
            var window = new MainWindow();
            // 450 left on the second bar is more than the 300 kept as scrap at most.
            var rows = Bars(120d, 450d);

            Assert.Null(new LabelsManager(Station(window)).AskBarLabels(rows.ToList(), ProductionEntityType.Bar, true));
            Assert.Equal(0, window.Shown);
        }

        [Fact]
        public void Only_bars_and_parts_have_a_label_dialog()
        {
            var manager = new LabelsManager(Station(new MainWindow()));

            Assert.Throws<ArgumentOutOfRangeException>(() => manager.AskBarLabels(Bars(120d).ToList(), ProductionEntityType.Nesting, true));
        }
    }
}
