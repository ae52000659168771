using System;
using System.IO;
using System.Reflection;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Ini;
using ValvoNia.Cad.Dstv;
using Xunit;
using Donnees = Jalvavel.Interfaces.Plm.Dstv.Import.Donnees;
using DstvImport = Jalvavel.Interfaces.Plm.Dstv.Import.Import;
using DstvImportOptions = Jalvavel.Interfaces.Plm.Dstv.Import.ImportOptions;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // Building the DSTV import stops under Mono at its BackgroundImport's worker form (user32 GetActiveWindow), and its run
    // checks the DSTVImport feature first. What its worker runs for each .nc1 file (ImportDstvFiles) is run here with the
    // link's options as the PLM stores them (LinkDllLoader.Serialize/Deserialize): DstvFile.Read with their DstvOptions,
    // whose ST header gives the part's names, then ConvertToCam, which stops at the first CCam it builds: CCam's header and
    // figure tables are hidden strings (ResourceStrings, whose resources did not come).
    public class DstvImportTests
    {
        private const string Part =
            "ST\n** test part\nORDER7\nDRAWING7\n1\nP7\nS355\n3\nHEA200\nI\n" +
            "2500.00\n190.00\n200.00\n10.00\n6.50\n18.00\n42.30\n1.136\n0.000\n0.000\n0.000\n0.000\n\n\n\n\n" +
            "BO\n  v  200.00u  60.00  18.00\n" +
            "EN\n";

        [Fact]
        public void The_loader_lists_the_import_under_its_link_id_and_building_it_stops_at_the_worker_form()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, 1));
            Assert.Equal(typeof(DstvImport).FullName, item.TypeObject.FullName);

            Assert.Null(item.GetInstance());
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.IsType<EntryPointNotFoundException>(error.InnerException);
        }

        [Fact]
        public void A_part_read_with_the_stored_options_gives_its_header_and_its_conversion_stops_at_the_cam_tables()
        {
            DstvImportOptions options = LinkDllLoader.Deserialize(LinkDllLoader.Serialize(new DstvImportOptions()), typeof(DstvImportOptions)) as DstvImportOptions;
            Assert.NotNull(options.DstvOptions);

            string path = Path.Combine(Path.GetTempPath(), "dstv_" + Guid.NewGuid().ToString("N") + ".nc1");
            File.WriteAllText(path, Part);
            try
            {
                DstvFile dstvFile = new DstvFile(path, options.DstvOptions);
                Assert.True(dstvFile.Read());

                ValvoNia.Cad.Dstv.Dstv part = Assert.Single(dstvFile.DstvCollection);
                Assert.Equal("ORDER7", part.StEntity.Affaire);
                Assert.Equal("DRAWING7", part.StEntity.Plan);
                Assert.Equal("P7", part.StEntity.Piece);
                Assert.Equal(3, part.StEntity.Qty);
                Assert.Equal(2500.0, part.StEntity.Length, 3);
                Assert.Single(part.HoleCollection);

                Assert.Throws<TypeInitializationException>(() => dstvFile.ConvertToCam());
                dstvFile.CloseFile();
            }
            finally
            {
                File.Delete(path);
            }
        }

        // A data rule of the nomenclature screen matches a line by its text at its position, or by its alternate text there.
        [Fact]
        public void A_data_rule_whose_alternate_text_runs_past_a_short_line_does_not_match_it()
        {
            MethodInfo donneeOk = typeof(Donnees).Assembly.GetType("Jalvavel.Interfaces.Plm.Dstv.Import.FormImportNomenclatureManager")
                .GetMethod("DonneeOk", BindingFlags.Static | BindingFlags.NonPublic);
            Donnees rule = new Donnees(0, 1, 2, "AB", 1, "ABCD");

            Assert.True((bool)donneeOk.Invoke(null, new object[] { rule, "AB" }));
            Assert.False((bool)donneeOk.Invoke(null, new object[] { rule, "XY" }));
        }

        // The nomenclature screen saves its rules to Config_Nomenclature.ini, read with OnlySurroundingQuotes, and reads its
        // exclusions from Nomenclature2.ini with Both.
        [Fact]
        public void The_import_ini_styles_strip_only_the_surrounding_quotes_or_trim_both_ends()
        {
            IniFile quoted = new IniFile();
            Assert.True(quoted.Open(new StringReader("[F]\nK=\" Texte=A \"\n"), TrimValueStyle.OnlySurroundingQuotes));
            Assert.Equal(" Texte=A ", quoted.GetString("F", "K", "P"));

            IniFile trimmed = new IniFile();
            Assert.True(trimmed.Open(new StringReader("[F]\nK=  Texte=B  \n"), TrimValueStyle.Both));
            Assert.Equal("Texte=B", trimmed.GetString("F", "K", "P"));
        }
    }
}
