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

namespace Jalvavel.Hmi.Tests
{
    public class FncConvertionTests
    {
        [Fact]
        public void An_fnc_file_is_converted_as_far_as_reading_it()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".fnc");
            System.IO.File.WriteAllText(path, "");
            try
            {
                var error = Assert.Throws<NotSupportedException>(() => FncFile.FncFile2HmiJson(path, ""));
                Assert.Contains("CFnc.Read", error.Message);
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
    }
}
