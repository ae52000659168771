using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry.Geometry2D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    /// <summary>
    /// Contours traced by the sub-type routines of the macro drawer (VMacroC.CMacro), on the web or
    /// a flange level, from either edge, and its geometry helpers. CMacro and CCam fill tables
    /// through the hidden strings in their constructors, so both are taken uninitialised and given
    /// the fields that GenereContour sets before it calls a routine.
    /// </summary>
    public class CMacroTests
    {
        private const double H = 300, B = 150, E = 10.7, A = 7.1, Length = 1000;
        private static readonly Type MacroType = typeof(CCam).Assembly.GetType("ValvoNia.Cad.Cam.VMacroC.CMacro");

        private static void Set(object o, string name, object value) =>
            MacroType.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);

        // Runs one routine; gives back its corner points ("coin") and inner points ("entraxe"), with
        // the web's mirrored Y (un_point, un_entraxe) read back as drawn.
        private static (List<CamContour> coin, List<CamContour> entraxe) Draw(string routine, int niv, int edge, double y, int sgn, CamMacro values)
        {
            var cam = (CCam)FormatterServices.GetUninitializedObject(typeof(CCam));
            cam.Shape = new CamShape { H = H, B = B, A = A, E = E, Length = Length };
            object m = FormatterServices.GetUninitializedObject(MacroType);
            Type faceType = MacroType.GetField("face", BindingFlags.NonPublic | BindingFlags.Instance).FieldType.GetElementType();
            Array faces = Array.CreateInstance(faceType, 4);
            for (int i = 0; i < 4; i++) faces.SetValue(Activator.CreateInstance(faceType, true), i);
            var coin = new List<CamContour>();
            var entraxe = new List<CamContour>();
            Set(m, "face", faces);
            Set(m, "coin", coin);
            Set(m, "entraxe", entraxe);
            Set(m, "macro", values);
            Set(m, "categ", "");
            Set(m, "niv", niv);
            Set(m, "num_entr", 2);
            Set(m, "edge", edge);
            Set(m, "y", y);
            Set(m, "sgn", sgn);
            Set(m, "dim", niv == 0 ? H : B);
            MacroType.GetMethod(routine, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m, new object[] { cam });
            List<CamContour> AsDrawn(List<CamContour> points) =>
                points.Select(p => p.niv == Niveau.AME ? new CamContour(p.niv, p.X, -p.Y, p.Z, p.Radius, p.StartAngle, p.EndAngle) : p).ToList();
            return (AsDrawn(coin), AsDrawn(entraxe));
        }

        private static double Distance(CamContour p, CamContour q) => Math.Sqrt((p.X - q.X) * (p.X - q.X) + (p.Y - q.Y) * (p.Y - q.Y));

        [Fact]
        public void FilletArcInDegrees_RunsBetweenItsTangentPoints()
        {
            // Corner (10, 10) between the lines from (10, 0) and to (0, 10), rounded with radius 2.
            var arc = new Arc2D();
            object macro = FormatterServices.GetUninitializedObject(MacroType);
            var fillet = MacroType.GetMethod("CadFilletArc", BindingFlags.NonPublic | BindingFlags.Instance);

            Assert.True((bool)fillet.Invoke(macro, new object[] { new Point2D(10, 0), new Point2D(10, 10), new Point2D(0, 10), 2.0, arc, true }));

            Assert.Equal(8, arc.Center.X, 6);
            Assert.Equal(8, arc.Center.Y, 6);
            Assert.Equal(10, arc.StartPoint.X, 6);
            Assert.Equal(8, arc.StartPoint.Y, 6);
            Assert.Equal(8, arc.EndPoint.X, 6);
            Assert.Equal(10, arc.EndPoint.Y, 6);
        }

        [Fact]
        public void SlopedEndCut_ClosesOnTheMirroredEdge()
        {
            // Sub-type 161 drawn on edge 0 ends at height H on edge 3, the same beam end.
            var (coin, _) = Draw("DrawGroup1SubType161", 0, 0, 0, 1, new CamMacro { a = 50, b = 20, r = 5 });

            Assert.Equal(H, coin.Last().Y, 9);
            Assert.Equal(3, coin.Last().Z);
        }

        [Fact]
        public void SlopedCutFillet_EndsOnItsArc()
        {
            // Sub-type 21: vertical edge at a = 50 up to b = 20, then a slope up to d = 40, rounded with r = 5.
            var (coin, _) = Draw("DrawGroup2WebSubType21", 0, 0, 0, 1, new CamMacro { a = 50, b = 20, d = 40, e = 10, r = 5 });

            int arc = coin.FindIndex(p => p.Radius == 5);
            Assert.Equal(5, Distance(coin[arc + 1], coin[arc]), 6);
        }

        [Fact]
        public void NotchStep_KeepsItsClosingStepWhenEIsZero()
        {
            // Sub-type 18 with e = 0 and a step c = 6 above d = 40 at x = 0.
            var (coin, _) = Draw("DrawGroup2WebSubType18", 0, 0, 0, 1, new CamMacro { a = 60, b = 80, c = 6, d = 40, f = 30, r = 2, s = 3 });

            Assert.Equal(0, coin.Last().X, 9);
            Assert.Equal(46, coin.Last().Y, 9);
        }

        [Fact]
        public void RoundedVTip_TouchesBothSidesOfTheV()
        {
            // Sub-type 32: a V of width 20 whose tip lies 20 past the web face A, rounded with s = 3.
            var (_, entraxe) = Draw("DrawGroup2WebSubType32", 0, 0, 0, 1, new CamMacro { a = 20, b = 10, c = A + 20, d = 100, s = 3 });

            int arc = entraxe.FindIndex(p => p.Radius == 3);
            CamContour tangent = entraxe[arc - 1], centre = entraxe[arc];
            // The tangent point lies on the side from (90, A) to the tip (100, A + 20).
            Assert.Equal(20.0 / 10.0, (A + 20 - tangent.Y) / (100 - tangent.X), 6);
            Assert.Equal(3, Distance(tangent, centre), 6);
        }

        [Fact]
        public void CutOutRelief_ApexLiesOnBothQuarterArcs()
        {
            // Sub-type 37 with s = 5: the relief between the two quarter arcs of radius 5.
            var (_, entraxe) = Draw("DrawGroup2WebSubType37", 0, 0, 0, 1, new CamMacro { a = 100, b = 20, c = 60, r = 2, s = 5 });

            int first = entraxe.FindIndex(p => p.Radius == 5);
            CamContour apex = entraxe[first + 1], second = entraxe[first + 2];
            Assert.Equal(5, second.Radius);
            Assert.Equal(5, Distance(apex, entraxe[first]), 6);
            Assert.Equal(5, Distance(apex, second), 6);
        }

        [Fact]
        public void CutOutTriangleOnTheFarEdge_PointsIntoTheProfileLikeItsBase()
        {
            // Sub-type 37 with no s on edge 2: base line b = 20 below H, apex i = 8 further in.
            var (_, entraxe) = Draw("DrawGroup2WebSubType37", 0, 2, H, -1, new CamMacro { a = 100, b = 20, c = 60, r = 2, h = 5, i = 8 });

            double middle = Length - 100 - 60 + 30;
            Assert.Equal(new[] { H - 28, H - 28 }, entraxe.Where(p => Math.Abs(p.X - middle) < 1e-9).Select(p => p.Y).ToArray());
        }

        [Fact]
        public void SlottedHoleGridFromTheFarEdge_KeepsEachCornerArcBetweenItsTangentPoints()
        {
            // Sub-type 26 on a beam: 2 by 2 grid of 40 x 20 holes with corners r = 5, drawn from y = H
            // downwards.
            var (_, entraxe) = Draw("DrawGroup3SubType26", 0, 2, H, -1, new CamMacro { a = 100, b = 50, c = 40, d = 20, e = 80, f = 60, g = 1, h = 1, r = 5 });

            var arcs = Enumerable.Range(0, entraxe.Count).Where(i => entraxe[i].Radius == 5).ToList();
            Assert.Equal(16, arcs.Count);
            Assert.All(arcs, i =>
            {
                Assert.Equal(5, Distance(entraxe[i - 1], entraxe[i]), 6);
                Assert.Equal(5, Distance(entraxe[i + 1], entraxe[i]), 6);
            });
        }

        [Fact]
        public void HexagonNotchOnTheTopFlange_IsCutInThatFlange()
        {
            // Sub-type 29 on level 1, with sharp corners.
            var (_, entraxe) = Draw("DrawGroup3SubType29", 1, 0, -B / 2, 1, new CamMacro { a = 200, b = 75, c = 40, d = 50, e = 20 });

            Assert.Equal(6, entraxe.Count);
            Assert.All(entraxe, p => Assert.Equal(Niveau.AILE_SUP, p.niv));
        }

        [Fact]
        public void EndCutOnTheFarEdge_StartsOnThatEdge()
        {
            // Sub-type 108 on edge 2 (y = H, drawn downwards): the web notch starts at the corner (0, H).
            var (coin, _) = Draw("DrawGroup1SubType108", 0, 2, H, -1, new CamMacro { a = 20, b = 40, r = 200 });

            Assert.Equal(0, coin[0].X, 9);
            Assert.Equal(H, coin[0].Y, 9);
            Assert.Equal(H - E, coin[1].Y, 9);
        }

        [Fact]
        public void BevelledEndCut_CutsBothFlangesAlongTheSameLine()
        {
            // Sub-type 60 with the end turned by alpha one way and the other: at each flange edge
            // (y = -B/2 and B/2) the lower flange is cut where the upper one is.
            foreach (double alpha in new[] { 10.0, -10.0 })
            {
                var (coin, _) = Draw("DrawGroup1SubType60", 0, 0, 0, 1, new CamMacro { m = 100, alpha = alpha });

                foreach (double side in new[] { -B / 2, B / 2 })
                {
                    double top = coin.Single(p => p.niv == Niveau.AILE_SUP && p.Y == side).X;
                    double bottom = coin.Single(p => p.niv == Niveau.AILE_INF && p.Y == side).X;
                    Assert.Equal(top, bottom, 9);
                }
            }
        }
    }
}
