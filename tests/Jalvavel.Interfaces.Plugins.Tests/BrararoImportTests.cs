using System;
using System.IO;
using System.Reflection;
using Jalvavel.Interfaces.Plm.Brararo.Imp1;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Building the import stops under Mono at its BackgroundImport's worker form (user32 GetActiveWindow), and its run
    // checks the licence before it opens a file; past it, each file is read by the file reader these tests run, and its
    // conversion to CAM pieces, shown by no piece, throws (the run logs the file and goes on).
    public class BrararoImportTests : IDisposable
    {
        private const string Plugin = "Jalvavel.Interfaces.Plm.Brararo";
        private readonly string file = Path.Combine(Path.GetTempPath(), "brararo-" + Guid.NewGuid().ToString("N") + ".dxf");

        public void Dispose()
        {
            File.Delete(this.file);
        }

        [Fact]
        public void The_loader_finds_the_brararo_import_whose_building_stops_at_its_worker_form()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, -1));
            Assert.Equal(typeof(Import).FullName, item.TypeObject.FullName);

            // GetInstance fails; after the constructor's error it searches the loaded assemblies, and which error comes out
            // depends on their order (ElnoRa's types do not all load under Mono), so the constructor is called as it calls it.
            Assert.NotNull(Record.Exception(() => item.GetInstance()));
            var error = Assert.Throws<TargetInvocationException>(() => System.Activator.CreateInstance(item.TypeObject));
            Assert.IsType<EntryPointNotFoundException>(error.InnerException);
        }

        [Fact]
        public void A_file_gives_its_part_number_and_profile_and_a_record_for_each_chassis_and_position_line()
        {
            File.WriteAllText(this.file,
                "CK/PAN NO P100 Profil 80 x 40 x 5 t Length 6000\n" +
                "CHASSIS 12 SO-77 2024-05-02\n" +
                "CHASSIS 13 SO-78\n" +
                "POSITION 3 BST01 notch 150.5 20\n" +
                "NOTE anything\n");

            var brararo = new BrararoFile(this.file);
            brararo.Lire();
            brararo.CloseFile();

            BraraRo records = brararo.BraraRo;
            Assert.Equal("P100", records.Part_number.Part_number);
            Assert.Equal(new[] { 80.0, 40.0, 5.0, 6000.0 }, new[] { records.Part_number.Profil_hauteur, records.Part_number.Profil_largeur, records.Part_number.Profil_epaisseur, records.Part_number.Longueur });
            Assert.Equal(2, records.ChassisCollection.Count);
            Assert.Equal("SO-77", records.ChassisCollection[0].Sales_order);
            Assert.Equal(string.Empty, records.ChassisCollection[1].Seq_number);   // three words: a blank record
            var position = Assert.Single(records.PositionCollection);
            Assert.Equal(3, position.Tool);
            Assert.Equal("BST01", position.Description);
            Assert.Equal(150.5, position.X);
            Assert.Equal(20, position.Y);
        }

        [Fact]
        public void The_options_screen_shows_the_options_and_writes_an_edit_back_into_them()
        {
            var options = new ImportOptions();
            using (var manager = new FormImportOptionsManager(options, false))
            {
                manager.Load();
                manager.Form.Show();
                Assert.Equal("44.0", manager.Form.tbNuance.Text);

                manager.Form.textBoxX6.Text = "DROITE";
                manager.Form.Close();
            }
            Assert.Equal("DROITE", options.PartRight);
            Assert.Equal("DROITE", options.GetPartSuffix(PartType.PartRight));
            Assert.Equal("LEFT", options.GetPartSuffix(options.DefaultType));
        }
    }
}
