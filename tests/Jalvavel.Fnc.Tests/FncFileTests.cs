using System;
using System.IO;
using Jalvavel.Fnc.Entity;
using Jalvavel.Fnc.PartBlock;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;

namespace Jalvavel.Fnc.Tests
{
    public class FncFileTests
    {
        // A bar part of 1000 with one hole, converted as a bar program converts its part: with the macros only (the bool
        // option), the part's head and origin. With the holes asked for, the hole goes through its conversion: without a
        // profile it has no face to be drilled on and gives no block; with a profile, the head's profile conversion stops
        // at the hidden strings (CCam's table, read through ResourceStrings), before its profile code.
        [Fact]
        public void A_part_converts_to_its_head_and_origin_and_its_hole_needs_a_profile()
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

            PartEntity withHoles = part.ToFnc(ConvertFncBlocks.Hole);
            Assert.Equal("P1", withHoles.Head.Mark);
            Assert.Empty(withHoles.Liste_Hole);

            var profile = new U_Profile();
            cam3d.BaseData.Profiles.Add(profile);
            item.ProfileId = profile.Id;
            var stop = Assert.Throws<TypeInitializationException>(() => part.ToFnc(ConvertFncBlocks.Hole));
            Assert.EndsWith("Table", stop.TypeName);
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
        // A file as FileContent writes it: a material and a profile (their lines as their Write gives them, written here by
        // hand since the program's culture is read through the hidden language names), then a part and a bar written
        // through WriteTo, the part with a comment and a marking group. Read hands each line to its record: the material,
        // the profile, the part's comment and its misc block, in the group that the "/" ... "**" lines open, in file order;
        // then the bar, whose head keywords are hidden, so reading stops at its first line.
        [Fact]
        public void A_written_file_reads_back_into_its_records()
        {
            var part = new PartEntity();
            part.Liste_Comm.Add(new CommBlock { Comm = "REV A" });
            part.Liste_PartBlock.Add(new MiscBlock { T = 9000, X = 50 });
            var fnc = new CFnc();
            fnc.Parts.Add(part);
            fnc.Bars.Add(new BarEntity());
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".fnc");
            try
            {
                fnc.WriteTo(path);
                File.WriteAllText(path, "$MAT MS355JR WS7.85 " + Environment.NewLine + "MM CPRI PNHEA200 SA190 TA6.5" + Environment.NewLine + File.ReadAllText(path));

                var read = new CFnc(path);
                var stop = Assert.Throws<NotSupportedException>(() => read.Read());
                Assert.StartsWith("BarHeadBlock.WS_", stop.Message);
                read.CloseFile();

                MatEntity material = Assert.Single(read.Materials);
                Assert.Equal(("S355JR", 7.85), (material.M, material.WS));
                PrfEntity profile = Assert.Single(read.Profiles);
                Assert.Equal(("I", "HEA200", 190d, 6.5), (profile.CP, profile.P, profile.SA, profile.TA));
                PartEntity readPart = Assert.Single(read.Parts);
                Assert.Contains("REV A", Assert.Single(readPart.Liste_Comm).Comm);
                Assert.Equal(2, readPart.Liste_PartBlock.Count);
                var misc = Assert.IsType<MiscBlock>(readPart.Liste_PartBlock[1]);
                Assert.Equal((9000d, 50d, 1), (misc.T, misc.X, misc.Group));
                Assert.Equal(0, readPart.Liste_PartBlock[0].Group);
                Assert.Single(read.Bars);
            }
            finally
            {
                File.Delete(path);
            }
        }

        // A part with a hole: its line goes to the hole block, whose face keywords (FncLut) are hidden, so reading stops
        // there. A path that names no file is not read.
        [Fact]
        public void A_hole_is_read_as_far_as_its_face_keywords_and_no_file_is_not_read()
        {
            var part = new PartEntity();
            part.Liste_Hole.Add(new HoleBlock { TS = "T0121", Face = FncFace.DA, X = 50, Y = 40, Diametre = 22 });
            var fnc = new CFnc();
            fnc.Parts.Add(part);
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".fnc");
            Assert.False(new CFnc(path).IsValid);
            Assert.False(new CFnc(path).Read());
            try
            {
                fnc.WriteTo(path);

                var read = new CFnc(path);
                var stop = Assert.Throws<NotSupportedException>(() => read.Read());
                Assert.Contains("FncLut.s_PATH", stop.Message);
                read.CloseFile();
                Assert.False(read.IsLoaded);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
