using Jalvavel.Processes.Base.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    public class PlateNestingExportTests
    {
        private const string Plugin = "Jalvavel.Interfaces.WA.PlateNesting.Export";

        [Fact]
        public void The_loader_finds_the_plate_nesting_export_as_a_post_processing_link_and_its_stored_options_come_back()
        {
            var export = (ILinkPostPro)PluginLoader.Load(Plugin, LinkType.PostPro);
            Assert.Equal("Plateau", export.Name);

            // The options the program keeps in LNK_OPT and hands back before a run.
            var fresh = (ILinkPostPro)PluginLoader.Load(Plugin, LinkType.PostPro);
            string xml = fresh.SerializeOptions();
            string edited = xml.Replace(" />", "><Bloc>B7</Bloc><Cast>ML</Cast></ExportOptions>");
            export.DeserializeOptions(edited);
            string back = export.SerializeOptions();
            Assert.Contains("<Cast>ML</Cast>", back);
            Assert.Contains("<Bloc>B7</Bloc>", back);

            // XML that is not its options leaves the defaults.
            export.DeserializeOptions("<Other />");
            Assert.Equal(xml, export.SerializeOptions());
        }

        [Fact]
        public void A_run_on_two_process_ids_reads_them_all_and_goes_on_to_ask_the_plm_database_for_their_kinds()
        {
            var export = (ILinkPostPro)PluginLoader.Load(Plugin, LinkType.PostPro);
            var values = new InputValuesList { new InputValues { PcsId = 4101 }, new InputValues { PcsId = 4102 } };

            // The list is keyed by process id: every id is read, then the kinds of the transactions are read from the PLM
            // database, which is not here.
            System.Exception error = Record.Exception(() => export.Run(System.IO.Path.GetTempPath(), values, 1, null));

            Assert.NotNull(error);
            Assert.IsNotType<System.Collections.Generic.KeyNotFoundException>(error);
            Assert.Contains("Processing_Factory.GetTypesForPcsIdList", error.StackTrace);
        }

        [Fact]
        public void A_program_line_ending_with_a_slash_is_copied_with_the_bar_cast_after_the_slash()
        {
            var export = (ILinkPostPro)PluginLoader.Load(Plugin, LinkType.PostPro);
            string program = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllLines(program, new[] { "N1 X /", "N2 G0" });
            string edited = null;
            try
            {
                // The copy with the bar's cast written in is what the export sends for that bar.
                edited = (string)export.GetType().GetMethod("EditText", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(export, new object[] { program, "H9" });

                Assert.Equal(new[] { "N1 X /H9", "N2 G0" }, System.IO.File.ReadAllLines(edited));
            }
            finally
            {
                System.IO.File.Delete(program);
                if (edited != null)
                    System.IO.File.Delete(edited);
            }
        }

        [Fact]
        public void The_options_screen_of_the_loaded_export_opens_on_its_options()
        {
            var export = (ILinkPostPro)PluginLoader.Load(Plugin, LinkType.PostPro);
            System.Type managerType = export.GetType().Assembly.GetType("Jalvavel.Interfaces.WA.PlateNesting.Export.FormExportOptionsManager");
            using (var manager = (System.IDisposable)System.Activator.CreateInstance(managerType, export.GetOptions(), false))
            {
                managerType.GetMethod("Load").Invoke(manager, null);
                var form = (System.Windows.Forms.Form)managerType.GetProperty("Form").GetValue(manager);
                Assert.NotNull(form.Icon);
                var options = (System.Windows.Forms.BindingSource)form.GetType().GetField("bsOptions").GetValue(form);
                Assert.Same(export.GetOptions(), options.DataSource);
            }
        }

        [Fact]
        public void The_loader_answers_no_loader_for_a_file_that_is_not_an_assembly()
        {
            string path = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(path, "not a library");
            try
            {
                Assert.Null(Jalvavel.Processes.Api.Link.LinkDllLoader.GetDllLoader(path));
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }
    }
}
