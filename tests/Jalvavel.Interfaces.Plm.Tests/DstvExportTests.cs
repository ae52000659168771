using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using ElnoRa.Data.Cad.Dstv.Export;
using ValvoNia.Cad.Dstv.Export;
using Xunit;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The DSTV export link is listed as the PLM lists it; building it stops at its licence lookup (VelviLor.Manager, over the
    // missing native Sentinel library). Its options screen is in, but it cannot open here: its toolings
    // control sets 038's SpIntegerInput.LockUpdateCheckedObject, whose handler reads a hidden string (038's cp). Its file panel
    // (ElnoRa.Data's DstvFileExportOptionsControl, written from the screen) edits the options it is handed, in place.
    public class DstvExportTests
    {
        [Fact]
        public void The_loader_lists_the_export_under_its_link_id_and_building_it_stops_at_the_licence_lookup()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectExport, (int)Common.LinkObjectInfoId.Dstv));
            Assert.Equal(typeof(Dstv.Export.Export).FullName, item.TypeObject.FullName);

            Assert.Null(item.GetInstance());
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.Equal("VelviLor.Manager", Assert.IsType<TypeInitializationException>(error.InnerException).TypeName);
        }

        [Fact]
        public void The_file_panel_shows_and_edits_the_options_it_is_handed()
        {
            DstvFileExportOptions options = new DstvFileExportOptions();
            options.Extension = DstvFileExtension.CustomFile;
            using (Form form = new Form())
            using (DstvFileExportOptionsControl panel = new DstvFileExportOptionsControl())
            {
                Control customExtension = panel.Controls.Find("txtCustomExtension", true)[0];
                ComboBox extension = (ComboBox)panel.Controls.Find("cbExtension", true)[0];
                CheckBox oneFolderPerProject = (CheckBox)panel.Controls.Find("chkOneFolderPerProject", true)[0];
                form.Controls.Add(panel);
                form.Show();

                panel.Options = options;
                Assert.Equal((int)DstvFileExtension.CustomFile, extension.SelectedValue);
                Assert.True(customExtension.Enabled);

                extension.SelectedValue = (int)DstvFileExtension.Nc1File;
                extension.DataBindings["SelectedValue"].WriteValue();
                Assert.Equal(DstvFileExtension.Nc1File, options.Extension);

                oneFolderPerProject.Checked = true;
                oneFolderPerProject.DataBindings["Checked"].WriteValue();
                Assert.True(options.OneFolderPerProject);
            }
        }
    }
}
