using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Jalvavel.Interfaces.BeltaDex.ImportProject;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Interfaces.BeltaDex;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Building the import stops under Mono at its BackgroundImport's worker form (user32 GetActiveWindow), and its run
    // checks the licence first; past it, each file goes through 156's BeltaDexFileProcess, whose converter (BeltaDexFile:
    // the file's records and the CAM program they become) no piece holds: the process aborts there. The tests run that
    // process on a small file and the options screen.
    public class BeltaDexImportTests : IDisposable
    {
        private const string Plugin = "Jalvavel.Interfaces.BeltaDex.ImportProject";
        private readonly string file = Path.Combine(Path.GetTempPath(), "beltadex-" + Guid.NewGuid().ToString("N") + ".txt");

        public void Dispose()
        {
            File.Delete(this.file);
        }

        [Fact]
        public void The_loader_finds_the_beltadex_import_whose_building_stops_at_its_worker_form()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, -1));
            Assert.Equal(typeof(Import).FullName, item.TypeObject.FullName);

            // GetInstance fails; after the constructor's error it searches the loaded assemblies, and which error comes out
            // depends on their order (ElnoRa's types do not all load under Mono), so the constructor is called as it calls it.
            Assert.NotNull(Record.Exception(() => item.GetInstance()));
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.IsType<EntryPointNotFoundException>(error.InnerException);
        }

        [Fact]
        public void The_process_takes_a_file_with_the_import_options_and_aborts_at_the_converter()
        {
            File.WriteAllText(this.file, "MARK 1 120.5\n");
            string cam = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".cam");
            Exception aborted = null;
            bool completed = false;

            using (var process = new BeltaDexFileProcess())
            {
                process.Aborted += (s, e) => aborted = e.Exception;
                process.Completed += (s, e) => completed = true;
                process.Run(new BeltaDexFileProcessArgs { FilePath = this.file, Options = new ImportOptions(), TmpCamFilePath = cam });
            }

            Assert.IsType<NotSupportedException>(aborted);
            Assert.False(completed);
            Assert.False(File.Exists(cam));
        }

        [Fact]
        public void Without_a_file_or_data_the_process_completes_without_converting()
        {
            bool completed = false;
            using (var process = new BeltaDexFileProcess())
            {
                process.Completed += (s, e) => completed = true;
                process.Run(new BeltaDexFileProcessArgs());
            }
            Assert.True(completed);
        }

        [Fact]
        public void The_options_screen_shows_each_tool_row_locked_and_writes_an_edit_back()
        {
            // The lengths are left at 0: a measure box given another value names its property through 038's hidden strings.
            var options = new ImportOptions { PartLeft = "-L", PartRight = "-R", ToolOverlap = 0, NotchLength1 = 0, NotchLength2 = 0 };
            Assert.True(options.ManageInboards);
            using (var manager = new FormImportOptionsManager(options, false))
            {
                manager.Load();
                manager.Form.Show();
                Assert.Equal("352", manager.Form.tbCode1.Text);
                Assert.Equal("342", manager.Form.tbCode2.Text);
                Assert.Equal("-R", manager.Form.txtPartRight.Text);
                Assert.False(manager.Form.tbCode1.Enabled);

                // Ctrl+Shift+M unlocks the code fields.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(manager.Form, new object[] { new KeyEventArgs(Keys.Control | Keys.Shift | Keys.M) });
                Assert.True(manager.Form.tbCode1.Enabled && manager.Form.tbmLength2.Enabled);

                manager.Form.txtPartLeft.Text = "";
                manager.Form.Close();
            }
            Assert.Equal("", options.PartLeft);
            Assert.False(options.ManageInboards);
        }

        [Fact]
        public void The_options_come_back_from_their_xml_as_the_import_stores_them()
        {
            var options = new ImportOptions { ToolOverlap = 3.5, NotchCode2 = 7, WebSlotOrientation = SlotOrientation.Horizontal };

            var back = Assert.IsType<ImportOptions>(LinkDllLoader.Deserialize(LinkDllLoader.Serialize(options), typeof(ImportOptions)));

            Assert.Equal(3.5, back.ToolOverlap);
            Assert.Equal(7, back.NotchCode2);
            Assert.Equal(SlotOrientation.Horizontal, back.WebSlotOrientation);
        }
    }
}
