using System.IO;
using Jalvavel.Interfaces.ZalleDex.File;
using Jalvavel.Interfaces.ZalleDex.Import;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using Xunit;
using ProfileType = Jalvavel.Interfaces.ZalleDex.File.ProfileType;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Building the import stops under Mono at its BackgroundImport's worker form (user32 GetActiveWindow); past it, its
    // run reads each file into a PartFile and turns it into holes and marks on a CCam, whose constructor reads hidden
    // strings (171's CCam.InitTableau), so the tests run the file reader and the conversion up to the CCam.
    public class ZalleDexImportTests
    {
        private const string Plugin = "Jalvavel.Interfaces.ZalleDex";

        [Fact]
        public void The_loader_lists_the_zalledex_import_as_a_project_import()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, -1));
            Assert.Equal(typeof(Import).FullName, item.TypeObject.FullName);
        }

        private static PartFile Read(params string[] lines)
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt");
            File.WriteAllLines(file, lines);
            try
            {
                var part = new PartFile();
                part.Read(file);
                return part;
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void An_angle_file_gives_its_header_length_holes_and_marks_and_their_cam_blocks()
        {
            PartFile part = Read(
                "|",
                "PROJ P1",
                "L60*40*5 S235",
                "|",
                "M X6000",
                "N10 G82 T18 X1000 Y300 D900;",
                "N20 X2500 D40;",          // a following hole: diameter and Y come from the one before
                "N30 X70 X500 Y200;A1");

            Assert.Equal("PROJ", part.Header.ProjectName);
            Assert.Equal("P1", part.Header.PartName);
            Assert.Equal("S235", part.Header.MaterialName);
            Assert.Equal(6000, part.Header.Length);
            var angle = Assert.IsType<AngleProfile>(part.Header.Profile);
            var profile = angle.ToProfileCam();
            Assert.Equal(Profile_Category.L, profile.Category);
            Assert.Equal(new[] { 60.0, 40.0, 5.0 }, new[] { profile.H, profile.B, profile.A });

            Assert.Equal(2, part.DrillingList.Count);
            Assert.Equal(2500, part.DrillingList[1].Location.X);
            Assert.Equal(300, part.DrillingList[1].Location.Y);
            Assert.Equal(18, part.DrillingList[1].Diameter);

            // Angle coordinates are in tenths: X / 10, and the web offset -Y / 10.
            CamHole hole = part.DrillingList[1].ToCamHole(ProfileType.Angle);
            Assert.Equal(250, hole.X);
            Assert.Equal(-30, hole.Y);
            Assert.Equal(18, hole.Dia);
            Assert.Equal(Niveau.Dessus, hole.niv);

            CamMark mark = Assert.Single(part.MarkingList).ToCamMark(ProfileType.Angle);
            Assert.Equal("A1", mark.Text);
            Assert.Equal(50, mark.X);
            Assert.Equal(-20, mark.Y);
        }

        [Fact]
        public void A_plate_takes_its_size_in_tenths_and_its_thickness_from_the_p_line_and_keeps_its_hole_coordinates()
        {
            PartFile part = Read(
                "|",
                "PROJ P2",
                "PL 8 S235",
                "|",
                "P X120 Y50 E8",
                "N10 G22 T14 X400 Y100 D900;");

            Assert.Equal(1200, part.Header.Length);
            Assert.Equal(500, part.Header.Width);
            var plate = Assert.IsType<PlateProfile>(part.Header.Profile);
            Assert.Equal(8, plate.Thickness);
            Assert.Equal(Profile_Category.PLATE, plate.ToProfileCam().Category);

            CamHole hole = Assert.Single(part.DrillingList).ToCamHole(ProfileType.Plate);
            Assert.Equal(400, hole.X);
            Assert.Equal(100, hole.Y);
            Assert.Equal(14, hole.Dia);
        }

        [Fact]
        public void A_mark_with_its_face_code_is_kept_and_leaves_the_length_alone()
        {
            PartFile part = Read(
                "|",
                "PROJ P3",
                "L60*40*5 S235",
                "|",
                "M X6000",
                "N30 X70 X500 Y200 M70;PM1");

            Assert.Equal(6000, part.Header.Length);
            Marking mark = Assert.Single(part.MarkingList);
            Assert.Equal("PM1", mark.Text);
            Assert.Equal(500, mark.Location.X);
        }

        [Fact]
        public void An_angle_with_a_decimal_thickness_reads_it_under_a_comma_culture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");
            try
            {
                var angle = new AngleProfile("L60*40*5.5");
                Assert.Equal(5.5, angle.Thickness);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
