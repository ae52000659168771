using System.Reflection;
using System.Windows.Forms;
using ValvoNia.Base;
using Xunit;
using Fb1 = Jalvavel.Interfaces.Feedback.Seldelio.Fb1.Excel;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // The Seldelio set feedback export's options screen: the separator box shows the stored separator and writes a typed one back.
    public class SeldelioFeedbackSeparatorTests
    {
        [Fact]
        public void The_separator_box_shows_the_stored_separator_and_keeps_a_typed_one()
        {
            var options = new Fb1.ExportOptions { Format = InterfaceFileFormat.txt, CSVSeparator = ";" };
            using (var manager = new Fb1.FormExportOptionsManager(options, false))
            {
                manager.Load();
                manager.Form.Show();
                var separator = (Control)typeof(Fb1.FormExportOptions).GetField("tbCSVSeparator", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(manager.Form);
                Assert.Equal(";", separator.Text);

                separator.Text = "|";
                Assert.Equal("|", options.CSVSeparator);
                manager.Form.Close();
            }
        }
    }
}
