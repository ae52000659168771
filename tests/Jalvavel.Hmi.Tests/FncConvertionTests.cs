using System;
using System.IO;
using System.Linq;
using Jalvavel.Fnc;
using Jalvavel.Fnc.BarBlock;
using Jalvavel.Fnc.Entity;
using Jalvavel.Fnc.PartBlock;
using Jalvavel.Hmi.Models;
using Xunit;
using FncFile = Jalvavel.Hmi.FncConvertion.File;
using Mill = Jalvavel.Hmi.FncConvertion.Mill;

namespace Jalvavel.Hmi.Tests
{
    public class FncConvertionTests
    {
        // A beam (FNC category I) with two holes, written to its file (without a bar: a bar's part line is written through
        // the hidden string table). From the file, the conversion reads the records and stops at the first hole line: a
        // hole's face keywords (FncLut) are hidden. The records themselves, with their bar, become a beam piece with its
        // holes and a program of its profile type.
        [Fact]
        public void A_beam_with_holes_is_converted_from_its_records_and_from_its_file_as_far_as_the_hole_keywords()
        {
            var part = new PartEntity();
            part.Head.Contract = "C1";
            part.Head.Drawing = "D1";
            part.Head.Mark = "B1";
            part.Head.ProfilCode = "I";
            part.Head.Profil = "IPE200";
            part.Head.Material = "S355";
            part.Head.Unite = FncUnit.Millimeter;
            part.Head.Lp = 3000;
            part.Head.Quantity = 1;
            foreach (var x in new[] { 100d, 2900d })
            {
                var hole = new HoleBlock { TS = "T0121", Face = FncFace.DC, X = x, Y = 100, Diametre = 22 };
                part.Liste_Hole.Add(hole);
                part.Liste_PartBlock.Add(hole);
            }
            var fnc = new CFnc();
            fnc.Parts.Add(part);
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".fnc");
            fnc.WriteTo(path);
            var bar = new BarEntity();
            bar.Head.Name = "1";
            bar.Head.ProfileCategory = "I";
            bar.Head.Profile = "IPE200";
            bar.Head.Material = "S355";
            bar.Head.Length = 6000;
            bar.Head.Quantity = 1;
            bar.PartCollection.Add(new Jalvavel.Fnc.BarBlock.PartBlock { ProjectName = "C1", DrawingName = "D1", PartName = "B1", Quantity = 1 });
            fnc.Bars.Add(bar);

            var objects = FncFile.FncFile2HmiJson(fnc, "");

            var piece = objects.OfType<PieceObjectsList>().Single().Objects.Single();
            Assert.Equal(ProfileType.I_Profile, piece.ProfileType);
            Assert.Equal("IPE200", piece.Attributes.ProgarlaVel);
            Assert.Equal(2, piece.Operations.Count(op => op.OperationType == OperationTypes.HOL));
            var program = objects.OfType<ProgramObjectList>().Single().Objects.Single();
            Assert.Equal(ProfileType.I_Profile, program.Attributes.ProfileType);

            try
            {
                var stop = Assert.Throws<NotSupportedException>(() => FncFile.FncFile2HmiJson(path, ""));
                Assert.Contains("FncLut.s_PATH", stop.Message);
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        [Fact]
        public void A_plate_with_a_hole_and_its_bar_become_a_piece_with_its_hole_and_a_program()
        {
            var part = new PartEntity();
            part.Head.Contract = "C1";
            part.Head.Drawing = "D1";
            part.Head.Mark = "P1";
            part.Head.ProfilCode = "P";
            part.Head.Material = "S355_O2";
            part.Head.Unite = FncUnit.Millimeter;
            part.Head.Lp = 500;
            part.Head.Sa = 200;
            part.Head.Ta = 10;
            part.Head.Quantity = 2;
            var hole = new HoleBlock { TS = "T0121", Face = FncFace.DA, X = 50, Y = 40, Diametre = 22 };
            part.Liste_Hole.Add(hole);
            part.Liste_PartBlock.Add(hole);
            var bar = new BarEntity();
            bar.Head.Name = "B1";
            bar.Head.ProfileCategory = "P";
            bar.Head.Material = "S355_O2";
            bar.Head.Unit = FncUnit.Millimeter;
            bar.Head.NestingType = NestingType.NestingWithCuts;
            bar.Head.Length = 6000;
            bar.Head.Quantity = 1;
            bar.PartCollection.Add(new Jalvavel.Fnc.BarBlock.PartBlock { ProjectName = "C1", DrawingName = "D1", PartName = "P1", Quantity = 2 });
            var fnc = new CFnc();
            fnc.Parts.Add(part);
            fnc.Bars.Add(bar);

            var objects = FncFile.FncFile2HmiJson(fnc, "");

            var piece = objects.OfType<PieceObjectsList>().Single().Objects.Single();
            Assert.Equal("S355", piece.Attributes.MaterialCode);
            Assert.Equal(500, piece.Attributes.Length);
            var drilled = piece.Operations.Single(op => op.OperationType == OperationTypes.HOL);
            Assert.Equal(OperationSide.A, drilled.Attributes.Side);
            Assert.Equal(ToolType.DRILL_32, drilled.Attributes.TS);
            Assert.Equal(22, drilled.Attributes.Diameter);
            Assert.Contains("\"x\":61.0,\"y\":40.0", piece.SVGEntity);
            var program = objects.OfType<ProgramObjectList>().Single().Objects.Single();
            Assert.Equal(ProgramType.LinearNesting, program.ProgramType);
            Assert.Equal(6000, program.Attributes.Length);
            Assert.Equal(2, program.RelatedPieces.Single().Attributes.RepetitionsNumber);
        }

        [Theory]
        [InlineData("I", true)]
        [InlineData("P", false)]
        public void Only_profile_pieces_bring_the_profile_list(string category, bool listed)
        {
            var part = new PartEntity();
            part.Head.Contract = "C1";
            part.Head.Drawing = "D1";
            part.Head.Mark = "M1";
            part.Head.ProfilCode = category;
            part.Head.Profil = "IPE200";
            part.Head.Material = "S355";
            part.Head.Unite = FncUnit.Millimeter;
            part.Head.Lp = 1000;
            part.Head.Sa = 200;
            part.Head.Ta = 10;
            part.Head.Quantity = 1;
            var fnc = new CFnc();
            fnc.Parts.Add(part);

            var objects = FncFile.FncFile2HmiJson(fnc, "");

            Assert.Equal(listed, objects.OfType<ProfileObjectList>().Any());
        }

        [Fact]
        public void A_milling_in_inches_is_converted_to_millimetres()
        {
            var op = Mill.Fnc2HmiMill(new PieceObject(), new MillBlock { X = 1, Y = 2, A = 3, EC = 0.5 }, 25.4, true);

            Assert.Equal(25.4, op.Attributes.X, 6);
            Assert.Equal(50.8, op.Attributes.Y, 6);
            Assert.Equal(76.2, op.Attributes.A, 6);
            Assert.Equal(12.7, op.Attributes.Depth, 6);
        }
    }
}
