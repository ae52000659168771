using System.Reflection;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;
using Fb1 = Jalvavel.Interfaces.Feedback.Seldelio.Fb1.Excel;
using Fb2 = Jalvavel.Interfaces.Feedback.Seldelio.Fb2.Excel;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // 164 (Jalvavel.Interfaces.Seldelio): the two feedback exports. Building either stops at its constructor's first line, the
    // licence manager (VelviLor.Manager, over the missing native Sentinel library); past it, their run reads the feedback rows
    // from the database.
    public class SeldelioFeedbackExportTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Seldelio";

        [Fact]
        public void The_loader_lists_the_set_export_as_link_0_and_the_other_as_link_1_of_the_feedback_exports()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            Assert.Equal(typeof(Fb1.Export).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataExport, 0)).TypeObject.FullName);
            Assert.Equal(typeof(Fb2.Export).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataExport, 1)).TypeObject.FullName);
        }

        [Fact]
        public void The_feedback_options_keep_the_last_id_format_and_separator_through_the_loaders_xml()
        {
            var options = new Fb2.ExportOptions { LastProcessedFeedbackId = 42, Format = InterfaceFileFormat.XLSX, CSVSeparator = "|" };

            var back = (Fb2.ExportOptions)LinkDllLoader.Deserialize(LinkDllLoader.Serialize(options), typeof(Fb2.ExportOptions));

            Assert.Equal(42, back.LastProcessedFeedbackId);
            Assert.Equal(InterfaceFileFormat.XLSX, back.Format);
            Assert.Equal("|", back.CSVSeparator);
        }

        [Fact]
        public void The_set_options_screen_writes_the_picked_format_back_and_opens_the_separator_for_text_only()
        {
            var options = new Fb1.ExportOptions { Format = InterfaceFileFormat.CSV };
            using (var manager = new Fb1.FormExportOptionsManager(options, false))
            {
                manager.Load();
                var combo = (DevComponents.DotNetBar.Controls.ComboBoxEx)Field(manager.Form, "cbFormat");
                var separator = (System.Windows.Forms.Control)Field(manager.Form, "tbCSVSeparator");
                Assert.Equal(InterfaceFileFormat.CSV, combo.SelectedItem);

                combo.SelectedItem = InterfaceFileFormat.txt;
                Assert.Equal(InterfaceFileFormat.txt, options.Format);
                Assert.True(separator.Enabled);

                combo.SelectedItem = InterfaceFileFormat.XLS;
                Assert.Equal(InterfaceFileFormat.XLS, options.Format);
                Assert.False(separator.Enabled);
            }
        }

        private static object Field(object form, string name)
        {
            return form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }
    }
}
