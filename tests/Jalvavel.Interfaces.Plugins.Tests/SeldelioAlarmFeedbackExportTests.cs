using System;
using System.Reflection;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;
using Fb3 = Jalvavel.Interfaces.Feedback.Seldelio.Fb3.Excel.Export;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // 164 (Jalvavel.Interfaces.Seldelio): the alarm feedback export (Fb3). Its constructor's first line asks the licence manager
    // whether it is initialised, over the native licence library, which is not here, so the run cannot be reached; its options
    // screen opens as the PLM opens it.
    public class SeldelioAlarmFeedbackExportTests
    {
        [Fact]
        public void The_loader_lists_the_alarm_export_under_its_link_type_id_whose_building_stops_at_the_licence_manager()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath("Jalvavel.Interfaces.Seldelio"));

            // Its attribute names the link type Export, which this tree's attribute takes as the link id.
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataExport, (int)LinkType.Export));
            Assert.Equal(typeof(Fb3.Export).FullName, item.TypeObject.FullName);
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.True(error.InnerException is EntryPointNotFoundException || error.InnerException is TypeInitializationException, error.InnerException.ToString());
        }

        [Fact]
        public void The_options_screen_writes_the_picked_format_back_and_opens_the_separator_for_csv_only()
        {
            var options = new Fb3.ExportOptions { Format = InterfaceFileFormat.XLSX };
            using (var manager = new Fb3.FormExportOptionsManager(options, false))
            {
                manager.Load();
                manager.Form.cbFormat.SelectedItem = InterfaceFileFormat.CSV;
                Assert.Equal(InterfaceFileFormat.CSV, options.Format);
                Assert.True(manager.Form.tbCSVSeparator.Enabled);

                manager.Form.cbFormat.SelectedItem = InterfaceFileFormat.XLSX;
                Assert.Equal(InterfaceFileFormat.XLSX, options.Format);
                Assert.False(manager.Form.tbCSVSeparator.Enabled);
            }
        }
    }
}
