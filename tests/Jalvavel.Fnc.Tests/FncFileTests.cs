using System;
using System.IO;
using Jalvavel.Fnc.Entity;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;

namespace Jalvavel.Fnc.Tests
{
    public class FncFileTests
    {
        // A bar part of 1000 without profile (no profile code is needed) and with one hole, converted as a bar program
        // converts its part: with the macros only (the bool option), the part's head and origin; with all blocks, the hole
        // stops the conversion, whose hole conversion (FncConverter.4) is out of the build.
        [Fact]
        public void A_part_converts_to_its_head_and_origin_and_a_hole_asked_for_stops_the_conversion()
        {
            var cam3d = new ValvoNia.Cad.Cam3D.Cam3D();
            var item = new PartProfileItem { Length = 1000 };
            var part = new Part("P1");
            cam3d.ProjectStructure.Parts.Add(part);
            cam3d.ProfileItems.PartProfileItems.Add(item);
            part.ProfileItemId = item.Id;
            var hole = new PartHole(PartHoleGeometry.Circle) { Diameter = 22 };
            hole.RefPoints = new PartHoleRefPoints(hole, PartPlane.FrontWeb, PartHoleReference.Middle, new Point3D(100, 0, 0));
            part.AddTooling(hole, -1);

            CFnc fnc = part.ToFnc(true);

            PartEntity converted = Assert.Single(fnc.Parts);
            Assert.Equal(("P1", 1000d, FncUnit.Millimeter), (converted.Head.Mark, converted.Head.Lp, converted.Head.Unite));
            Assert.Single(converted.Liste_Origin);
            Assert.Empty(converted.Liste_Hole);
            Assert.Equal("Default", Assert.Single(fnc.Materials).M);
            Assert.Throws<NotSupportedException>(() => part.ToFnc(ConvertFncBlocks.All));
        }

        // A bar program as the Minosse simulation hands it over (MinosseProgram writes it with WriteTo): its records in
        // the order materials, profiles, parts, bars. A material or profile line is written in the program's culture,
        // which is read through the hidden language names, so here only parts and bars get written.
        [Fact]
        public void A_file_written_holds_its_parts_then_its_bars_and_reads_back_as_written()
        {
            var fnc = new CFnc();
            fnc.Parts.Add(new PartEntity());
            var bar = new BarEntity();
            bar.Head.Name = "B1";
            bar.Head.Material = "S355JR";
            bar.Head.Profile = "HEA200";
            bar.Head.Length = 6000;
            fnc.Bars.Add(bar);

            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".fnc");
            try
            {
                fnc.WriteTo(path);
                string[] lines = File.ReadAllLines(path);

                Assert.Equal(fnc.FileContent, File.ReadAllText(path));
                // The part (no origin, so no head), then the bar: its name first, its profile after its material.
                Assert.Equal(new[] { "*", "$$$$", "PR B1", "LM S355JR" }, new[] { lines[0], lines[1], lines[2], lines[3] });
                Assert.Contains("PR HEA200", lines);
                Assert.Contains("LU 6000", lines);

                fnc.Materials.Add(new MatEntity { M = "S355JR", WS = 7.85 });
                Assert.Throws<TypeInitializationException>(() => fnc.WriteTo(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
