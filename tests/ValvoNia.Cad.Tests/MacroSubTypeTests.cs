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
    /// Contours traced by the sub-type routines of CMacro (VMacroC). CMacro and CCam fill tables
    /// through the hidden strings in their constructors, so both are taken uninitialised and given
    /// the fields that GenereContour sets before it calls a routine: the web level (niv 0) on edge 0
    /// (y = 0, sgn = 1) or edge 2 (y = H, sgn = -1).
    /// </summary>
    public class MacroSubTypeTests
    {
        private const double H = 300, E = 10.7, A = 7.1, Length = 1000;
        private static readonly Type MacroType = typeof(CCam).Assembly.GetType("ValvoNia.Cad.Cam.VMacroC.CMacro");

        private static void Set(object o, string name, object value) =>
            MacroType.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);

        private static List<CamContour> Get(object o, string name) =>
            (List<CamContour>)MacroType.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        // Runs one routine and gives back its corner points ("coin") and inner points ("entraxe"),
        // with the level-0 mirroring of un_point undone so that Y reads as drawn.
        private static (List<CamContour> coin, List<CamContour> entraxe) Draw(string routine, int edge, CamMacro values)
        {
            var cam = (CCam)FormatterServices.GetUninitializedObject(typeof(CCam));
            cam.Shape = new CamShape { H = H, B = 150, A = A, E = E, Length = Length };
            object m = FormatterServices.GetUninitializedObject(MacroType);
            Type faceType = MacroType.GetField("face", BindingFlags.NonPublic | BindingFlags.Instance).FieldType.GetElementType();
            Array faces = Array.CreateInstance(faceType, 4);
            for (int i = 0; i < 4; i++) faces.SetValue(Activator.CreateInstance(faceType, true), i);
            Set(m, "face", faces);
            Set(m, "coin", new List<CamContour>());
            Set(m, "entraxe", new List<CamContour>());
            Set(m, "macro", values);
            Set(m, "categ", "");
            Set(m, "niv", 0);
            Set(m, "num_entr", 2);
            Set(m, "edge", edge);
            Set(m, "y", edge < 2 ? 0.0 : H);
            Set(m, "sgn", edge < 2 ? 1 : -1);
            MacroType.GetMethod(routine, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m, new object[] { cam });
            List<CamContour> Unmirror(List<CamContour> points) =>
                points.Select(p => p.niv == Niveau.AME ? new CamContour(p.niv, p.X, -p.Y, p.Z, p.Radius, p.StartAngle, p.EndAngle) : p).ToList();
            return (Unmirror(Get(m, "coin")), Unmirror(Get(m, "entraxe")));
        }

        private static double Distance(CamContour p, CamContour q) => Math.Sqrt((p.X - q.X) * (p.X - q.X) + (p.Y - q.Y) * (p.Y - q.Y));

        [Fact]
        public void SlopedEndCut_ClosesOnTheMirroredEdge()
        {
            // Sub-type 161 drawn on edge 0 ends at height H on edge 3, the same beam end.
            var (coin, _) = Draw("DrawGroup1SubType161", 0, new CamMacro { a = 50, b = 20, r = 5 });

            Assert.Equal(H, coin.Last().Y, 9);
            Assert.Equal(3, coin.Last().Z);
        }

        [Fact]
        public void SlopedCutFillet_EndsOnItsArc()
        {
            // Sub-type 21: vertical edge at a = 50 up to b = 20, then a slope up to d = 40, rounded with r = 5.
            var (coin, _) = Draw("DrawGroup2WebSubType21", 0, new CamMacro { a = 50, b = 20, d = 40, e = 10, r = 5 });

            int arc = coin.FindIndex(p => p.Radius == 5);
            Assert.Equal(5, Distance(coin[arc + 1], coin[arc]), 6);
        }

        [Fact]
        public void NotchStep_KeepsItsClosingStepWhenEIsZero()
        {
            // Sub-type 18 with e = 0 and a step c = 6 above d = 40 at x = 0.
            var (coin, _) = Draw("DrawGroup2WebSubType18", 0, new CamMacro { a = 60, b = 80, c = 6, d = 40, f = 30, r = 2, s = 3 });

            Assert.Equal(0, coin.Last().X, 9);
            Assert.Equal(46, coin.Last().Y, 9);
        }

        [Fact]
        public void RoundedVTip_TouchesBothSidesOfTheV()
        {
            // Sub-type 32: a V of width 20 whose tip lies 20 past the web face A, rounded with s = 3.
            var (_, entraxe) = Draw("DrawGroup2WebSubType32", 0, new CamMacro { a = 20, b = 10, c = A + 20, d = 100, s = 3 });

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
            var (_, entraxe) = Draw("DrawGroup2WebSubType37", 0, new CamMacro { a = 100, b = 20, c = 60, r = 2, s = 5 });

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
            var (_, entraxe) = Draw("DrawGroup2WebSubType37", 2, new CamMacro { a = 100, b = 20, c = 60, r = 2, h = 5, i = 8 });

            double middle = Length - 100 - 60 + 30;
            Assert.Equal(new[] { H - 28, H - 28 }, entraxe.Where(p => Math.Abs(p.X - middle) < 1e-9).Select(p => p.Y).ToArray());
        }
    }
}
