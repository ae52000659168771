using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    /// <summary>
    /// CMacro (VMacroC) routines drawn on a face other than the near web side: the far edge of the
    /// web, a flange level, both flanges. CMacro and CCam fill tables through the hidden strings in
    /// their constructors, so both are taken uninitialised and given the fields that GenereContour
    /// sets before it calls a routine.
    /// </summary>
    public class MacroFaceTests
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
