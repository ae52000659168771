using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms.Metro;
using Jalvavel.WorkshopAssistant.Forms;
using Jalvavel.WorkshopAssistant.Modules;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Xunit;

namespace Jalvavel.WorkshopAssistant.Tests
{
    /// <summary>
    /// The heat-number question the feedback screen asks for one nested bar: it shows the bar it asks about, opens on
    /// the number it is given, and an OK close keeps the entered number; the stock check runs only where a stock link
    /// or the PLM stock is set up (neither is here, as on a workshop without stock management). Scanned codes that are
    /// not heat-number labels are left to the other handlers.
    /// </summary>
    [Collection("Local settings")]
    public class HeatNumberQuestionTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "wa-" + Guid.NewGuid().ToString("N"));

        // The main window the dialogs slide over (given, so the manager's MultiThreading does not look one up through user32).
        private sealed class MainWindow : IFormMainManager
        {
            public FormMetroAppBase Form { get; } = new FormMetroAppBase();
            public void ShowPanel(IMetroUserControlManager control, eSlideSide? slideSide = null) { }
            public void ClosePanel(IMetroUserControlManager control, eSlideSide? slideSide = null) { }
        }

        public HeatNumberQuestionTests()
        {
            // As the start does: the local settings (the context and the dialog read the feedback unit there).
            Directory.CreateDirectory(folder);
            ValvoNia.Base.Configuration.LocalSettingsHelper.Initialize(folder);
            ValvoNia.Base.Configuration.LocalSettingsHelper.LoadFile();
        }

        public void Dispose()
        {
            ValvoNia.Base.Variables.LocalSettings = null;
            Directory.Delete(folder, true);
        }

        private static View_Feedback_Man_Row Bar(double width)
        {
            var table = new DataTable();
            table.Columns.Add("NESTING_NES_BON", typeof(string));
            table.Columns.Add("NESTING_BAR_IDT", typeof(int));
            table.Columns.Add("NESTING_PRF_NAM", typeof(string));
            table.Columns.Add("NESTING_MAT_NAM", typeof(string));
            table.Columns.Add("NESTING_BAR_LEN", typeof(double));
            table.Columns.Add("NESTING_BAR_WDT", typeof(double));
            table.Rows.Add("B-104", 3, "HEA200", "S355", 6000d, width);
            return new View_Feedback_Man_Row(table.Rows[0]);
        }

        private static bool Closing(FormAskCastingManager manager, DialogResult result)
        {
            var e = new ClosingEventArgs(result);
            typeof(FormAskCastingManager).GetMethod("OnClosing", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(manager, new object[] { e });
            return e.Cancel;
        }

        [Fact]
        public void The_question_shows_the_bar_and_an_ok_close_keeps_the_entered_number()
        {
            var manager = new FormAskCastingManager(new Context(new MainWindow()), Bar(0), "H-77");

            Assert.Equal("B-104", manager.Form.lbNestBon.Text);
            Assert.Equal("3", manager.Form.lbBarNo.Text);
            Assert.Equal("HEA200", manager.Form.lbProfil.Text);
            Assert.Equal("S355", manager.Form.lbMaterialGrade.Text);
            Assert.Equal("H-77", manager.EnteredText);

            manager.Form.tbData.Text = "H-78";
            Assert.False(Closing(manager, DialogResult.OK));
            Assert.Equal("H-78", manager.EnteredText);
            Assert.False(Closing(manager, DialogResult.Cancel));
        }

        [Fact]
        public void The_width_shows_only_for_a_bar_with_a_width()
        {
            var bar = new FormAskCastingManager(new Context(new MainWindow()), Bar(0));
            Assert.False(bar.Form.lbbarWidth.Visible);
            Assert.False(bar.Form.lbWidth.Visible);

            var plate = new FormAskCastingManager(new Context(new MainWindow()), Bar(1500));
            Assert.True(plate.Form.lbbarWidth.Visible);
            Assert.True(plate.Form.lbWidth.Visible);
            Assert.NotEqual(plate.Form.lbLengh.Text, plate.Form.lbbarWidth.Text);
        }

        [Fact]
        public void Codes_other_than_heat_number_labels_are_left_to_other_handlers()
        {
            var manager = new FormAskCastingManager(new Context(new MainWindow()), Bar(0), "H-77");

            Assert.False(manager.ProcessBarCode("OPE12"));
            Assert.False(manager.ProcessBarCode("WKS5"));
            Assert.Equal("H-77", manager.EnteredText);
        }
    }
}
