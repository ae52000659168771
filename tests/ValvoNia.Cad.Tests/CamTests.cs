using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry.Geometry2D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    // CCam itself cannot be built here (its constructor fills the block-name table through the
    // hidden strings, which are not in the tree), so the jobs are taken through the static CAM
    // rules and the block classes that CCam.Lire and the lead-cut conversion join.
    public class CamTests
    {
        private static List<CamContour> Outline(Niveau niv, params string[] lines)
        {
            return lines.Select(l => new CamContour(niv, l)).ToList();
        }

        private static List<CamContour> Plate()
        {
            // 1000 x 500 mm plate, web level, as OUTLINE lines.
            return Outline(Niveau.AME, "0 0 0", "1000 0 0", "1000 500 0", "0 500 0");
        }

        private static List<CamPath> Path(params string[] lines)
        {
            return lines.Select(l => new CamPath(Niveau.AME, l)).ToList();
        }

        [Fact]
        public void ClosedToolPathInsideThePlate_BecomesAnInnerContourWithItsArcs()
        {
            List<CamContour> outline = Plate();
            List<CamContour> inline = new List<CamContour>();
            // A hole of radius 100 cut as two half arcs around (500, 250).
            List<CamPath> path = Path("400 250 0", "600 250 0 100", "400 250 0 100");

            CamHelper.PathToInlineOutline2(path, inline, outline);

            Assert.Equal(4, outline.Count);
            Assert.Equal(0.5, CCam.GetSurface(ref outline), 6);
            CamContour[] arcs = inline.Where(c => c.Radius != 0).ToArray();
            Assert.Equal(2, arcs.Length);
            Assert.All(arcs, a =>
            {
                Assert.Equal(500, a.X, 6);
                Assert.Equal(250, a.Y, 6);
                Assert.Equal(100, a.Radius, 6);
            });
            Assert.True(inline.Last().End);
            Assert.Equal(Math.PI * 100 * 100 / 1e6, CCam.GetSurface(ref inline), 4);
        }

        [Fact]
        public void OpenToolPathAcrossACorner_IsSplicedIntoTheOutline()
        {
            List<CamContour> outline = Plate();
            List<CamPathEntity> unconverted = new List<CamPathEntity>();
            // A 100 x 100 notch cut off the corner (1000, 0).
            List<CamPath> path = Path("900 0 0", "900 100 0", "1000 100 0");

            CamHelper.PathToInlineOutline2(path, new List<CamContour>(), outline, Niveau.UNKNOW, null, unconverted);

            Assert.Empty(unconverted);
            Assert.Equal(new[] { "0,0", "900,0", "900,100", "1000,100", "1000,500", "0,500" },
                outline.Select(c => c.X + "," + c.Y).ToArray());
            Assert.Equal(new[] { false, false, false, false, false, true }, outline.Select(c => c.End).ToArray());
            Assert.Equal(0.49, CCam.GetSurface(ref outline), 6);
        }

        [Fact]
        public void Orient_TurnsTheLevelEitherWay_AndPutsTheOtherLevelsFirst()
        {
            // The plate runs anticlockwise (trigo); a flange point of another level follows it.
            List<CamContour> part = Plate();
            part.Add(new CamContour(Niveau.AILE_SUP, "0 0 10"));

            CCam.Orient(part, Niveau.AME, false);

            Assert.Equal(Niveau.AILE_SUP, part[0].niv);
            List<CamContour> web = part.Skip(1).ToList();
            Assert.Equal(new[] { "0,500", "1000,500", "1000,0", "0,0" }, web.Select(c => c.X + "," + c.Y).ToArray());
            Assert.Equal(new[] { false, false, false, true }, web.Select(c => c.End).ToArray());

            CCam.Orient(web, Niveau.AME, true);
            Assert.Equal(new[] { "0,0", "1000,0", "1000,500", "0,500" }, web.Select(c => c.X + "," + c.Y).ToArray());
            CCam.Orient(web, Niveau.AME, true);
            Assert.Equal("0,0", web[0].X + "," + web[0].Y);
        }

        [Fact]
        public void HoleLine_TypeFollowsItsValues_AndPrintfReadsBack()
        {
            // ref, diameter, X, Y, Z, V0..V3, type, status, probe
            CamHole slot = new CamHole(Niveau.AME, "M 22 100 50 0 40 0 0 0 0 0 0");
            CamHole point = new CamHole(Niveau.AME, "M 0 100 50 0 0 0 0 0 0 0 0");
            CamHole round = new CamHole(Niveau.AME, "M 22 100 50 0 0 0 0 0 0 0 0");

            Assert.Equal(CamHoleType.P_OBLONG, slot.Type);
            Assert.Equal(CamHoleType.P_POINTAGE, point.Type);
            Assert.Equal(CamHoleType.P_NORMAL, round.Type);
            Assert.Equal(PercageRef.Milieu, slot.Ref);

            string line = string.Empty;
            slot.Printf(ref line);
            CamHole back = new CamHole(Niveau.AME, line);
            Assert.Equal(slot, back);
            Assert.Equal(22, back.Dia, 6);
            Assert.Equal(40, back.V0, 6);
        }

        [Fact]
        public void ToolPathLine_ReadsBackInTheNewAndTheOldLayout()
        {
            // With a tool code: 18 fields (new layout); without one: 17 fields, read in the old layout.
            CamToolPath withCode = new CamToolPath(Niveau.AME, "10.5 20 0 0 0 0 1 2 1 1 3 1 5 T12 8 1200 1 1");
            CamToolPath noCode = new CamToolPath(Niveau.AME, "10.5 20 0 0 0 0 1 2 1 1 3 1 5 8 1200 1 1");

            foreach (CamToolPath t in new[] { withCode, noCode })
            {
                string line = string.Empty;
                t.Printf(ref line);
                CamToolPath back = new CamToolPath(Niveau.AME, line);
                Assert.Equal(10.5, back.X, 6);
                Assert.Equal(t.Code, back.Code);
                Assert.Equal(8, back.Diameter, 6);
                Assert.Equal(1200, back.Speed, 6);
                Assert.Equal(t.Status, back.Status);
            }
            Assert.Equal("T12", withCode.Code);
            Assert.Equal(string.Empty, noCode.Code);
            Assert.Equal(8, noCode.Diameter, 6);
        }

        [Fact]
        public void ShapeBlock_IsReadOneLinePerStage_AndEFallsBackToA()
        {
            CamShape shape = new CamShape();
            foreach (string line in new[] { "A 1 0", "200 100 0 5.6 0 12", "0 0 0 0 0 0 0", "6000 0 0 0 0 0", "0 0 0 0 0 0 53.8" })
            {
                shape.Scanf(line);
            }

            Assert.Equal(Profile_Category.A, shape.Category);
            Assert.Equal(Origine.Org_1, shape.Reference);
            Assert.Equal(Unite.Metrique, shape.Unit);
            Assert.Equal(200, shape.H, 6);
            Assert.Equal(5.6, shape.E, 6);
            Assert.Equal(6000, shape.Length, 6);
            Assert.Equal(53.8, shape.Sect, 6);
        }

        [Fact]
        public void OpenStraightPathInsideTheBox_KeepsItsPointsWhenClipped()
        {
            List<CamPathEntity> entities = CamPathEntity.GetPathEntity(
                Path("100 100 0", "200 100 0", "200 200 0"), new BoundingBox2D(0, 0, 1000, 500));

            Assert.Single(entities);
            Assert.Equal(new[] { "100,100", "200,100", "200,200" },
                entities[0].Path.Select(p => p.X + "," + p.Y).ToArray());
        }

        [Fact]
        public void MachiningLine_WrittenByToString_ReadsBack()
        {
            CamMachining machining = new CamMachining(null, "SAW,2 1,cut,plate,12.5 1 3 4 0 0 0 1");

            CamMachining back = new CamMachining(null, machining.ToString());

            Assert.Equal(machining, back);
            Assert.Equal(4, back.Quantity1, 6);
            Assert.True(back.DoNotMachine);
        }

        [Fact]
        public void GuidLine_WrittenByPrintf_ReadsBack()
        {
            CamGuid guid = new CamGuid("A1,P1,PART,1 0 0 10 0 1 0 20 0 0 1 30 0 0 0 1");
            string line = string.Empty;
            guid.Printf(ref line);

            CamGuid back = new CamGuid(line);

            Assert.Equal(guid, back);
            Assert.Equal(30, back.Matrice.Values[2, 3], 6);
        }

        [Fact]
        public void MarkLine_WrittenByPrintf_ReadsBack()
        {
            CamMark mark = new CamMark(Niveau.AME, "100 50 0 0 A12,2.5 0 0 0 0");
            string line = string.Empty;
            mark.Printf(ref line);

            CamMark back = new CamMark(Niveau.AME, line);

            Assert.Equal("A12", back.Text);
            Assert.Equal(2.5, back.Height, 6);
        }

        [Fact]
        public void Length_ArcAcrossZeroDegrees_CountsItsShortSweep()
        {
            // Radius 10 about the origin, from 350° round to 10°: a 20° arc.
            List<ICamContour> path = new List<ICamContour> { new CamContour(Niveau.AME, "9.848 -1.736 0"), new CamContour(Niveau.AME, "0 0 0 10 350 10") };

            Assert.Equal(Math.PI * 10 * 20 / 180, CCam.Length(path), 6);
        }
    }
}
