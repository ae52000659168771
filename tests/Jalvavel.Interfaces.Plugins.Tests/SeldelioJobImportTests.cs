using System;
using System.Reflection;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;
using Imp2 = Jalvavel.Interfaces.Job.Seldelio.Imp2.Excel;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // 164 (Jalvavel.Interfaces.Seldelio): the job import (Imp2) from .xls/.xlsx/.csv job lists. Its constructor's first line asks
    // the licence manager whether it is initialised, over the native licence library, which is not here, so the run cannot be
    // reached; its options screen opens as the PLM opens it.
    public class SeldelioJobImportTests
    {
        [Fact]
        public void The_loader_lists_the_job_import_as_link_0_whose_building_stops_at_the_licence_manager()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath("Jalvavel.Interfaces.Seldelio"));

            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobImport, 0));
            Assert.Equal(typeof(Imp2.Import).FullName, item.TypeObject.FullName);
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.True(error.InnerException is EntryPointNotFoundException || error.InnerException is TypeInitializationException, error.InnerException.ToString());
        }

        [Fact]
        public void The_options_screen_writes_the_picked_format_back_and_opens_the_separator_for_csv_only()
        {
            var options = new Imp2.ImportOptions { Format = InterfaceFileFormat.XLSX };
            using (var manager = new Imp2.FormImportOptionsManager(options, false))
            {
                manager.Load();
                var combo = (DevComponents.DotNetBar.Controls.ComboBoxEx)Field(manager.Form, "cbFormat");
                var separator = (System.Windows.Forms.Control)Field(manager.Form, "tbCSVSeparator");

                combo.SelectedItem = InterfaceFileFormat.CSV;
                Assert.Equal(InterfaceFileFormat.CSV, options.Format);
                Assert.True(separator.Enabled);

                combo.SelectedItem = InterfaceFileFormat.Excel;
                Assert.Equal(InterfaceFileFormat.Excel, options.Format);
                Assert.False(separator.Enabled);
            }
        }

        private static object Field(object form, string name)
        {
            return form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }
    }
}
