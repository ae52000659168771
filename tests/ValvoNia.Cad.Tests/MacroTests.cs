using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro;
using Xunit;

// Each macro manager is one shared instance, and MacroService rebuilds its tables on every load,
// so the test classes that draw macros run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValvoNia.Cad.Tests
{
    /// <summary>
    /// Macros applied to a beam. MacroService finds a macro's manager through the
    /// macro_*.ini resources, which are not in the tree, so the tests take the manager registered
    /// under its drawing name from MacroService's own table and draw as GetGeometry2D does.
    /// </summary>
    public class MacroTests
    {
        private const double Tol = 1e-6;

        // I 300 x 150 beam, web 7.1, flange 10.7, with one macro on it.
        internal static PartMacro MacroOnBeam(string name, params (string, double)[] values)
        {
            var part = TestModels.PartOn(new I_Profile(300, 150, 7.1, 10.7), 1000);
            var macro = new PartMacro(name, PartMacroType.Coping);
            foreach (var (k, v) in values) macro.Parameters[k] = v;
            part.AddTooling(macro, -1);
            return macro;
        }

        internal static Dictionary<PartPlane, List<Tuple<Path2D, List<PartChamfer>>>> Draw(string bmpName, PartMacro macro)
        {
            MacroService.LoadMacroServices();
            var manager = typeof(MacroService).GetMethod("_GetMacroManagerBase", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { bmpName });
            Assert.NotNull(manager);
            var t = manager.GetType();
            t.GetProperty("Macro", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(manager, macro);
            return (Dictionary<PartPlane, List<Tuple<Path2D, List<PartChamfer>>>>)t.GetMethod("GetGeometry2D", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(manager, new object[] { OriginType.Default, false });
        }

        internal static void AssertCorners(Path2D path, params double[] xy)
        {
            Assert.Equal(xy.Length / 2, path.Curves.Count);
            for (int i = 0; i < path.Curves.Count; i++)
            {
                Assert.Equal(xy[2 * i], path.Curves[i].StartPoint.X, 6);
                Assert.Equal(xy[2 * i + 1], path.Curves[i].StartPoint.Y, 6);
            }
        }

        internal static void AssertPoint(double x, double y, Point2D p)
        {
            Assert.Equal(x, p.X, 3);
            Assert.Equal(y, p.Y, 3);
        }

        [Fact]
        public void SlotMacroAtBeamStart_CutsWebAroundItsAxisAndCapsTopFlange()
        {
            // G1F17: slot of height C centred B above the web bottom, far edge from A to D.
            var macro = MacroOnBeam("ESTI1", ("A", 80), ("B", 150), ("C", 40), ("D", 60));

            var geometry = Draw("G1F17", macro);

            // Drawn from the bottom-left corner, moved down by half the height (300 / 2).
            AssertCorners(geometry[PartPlane.FrontWeb].Single().Item1, 0, -20, 80, -20, 60, 20, 0, 20);
            // The one-unit cap strip at x 0..-1 across the 150 flange.
            AssertCorners(geometry[PartPlane.TopFlange].Single().Item1, 0, -75, 0, 75, -1, 75, -1, -75);
        }

        [Fact]
        public void MacroAtBeamEnd_IsMirroredOntoTheFarEnd()
        {
            var macro = MacroOnBeam("ESTF1", ("A", 80), ("B", 150), ("C", 40), ("D", 60));

            var geometry = Draw("G1F17", macro);

            AssertCorners(geometry[PartPlane.FrontWeb].Single().Item1, 1000, -20, 920, -20, 940, 20, 1000, 20);
            AssertCorners(geometry[PartPlane.TopFlange].Single().Item1, 1000, -75, 1000, 75, 1001, 75, 1001, -75);
        }

        [Fact]
        public void CopingRadius_PositiveIsClockwiseQuarterAndNegativeCounterClockwiseQuarter()
        {
            // G1F22A rounds the notch between (A - |R|, B) and (A, B + |R|); y is shifted by -150.
            Arc2D Arc(double r)
            {
                var geometry = Draw("G1F22A", MacroOnBeam("ESTI1", ("A", 100), ("B", 50), ("C", 20), ("D", 10), ("R", r)));
                return geometry[PartPlane.FrontWeb].SelectMany(t => t.Item1.Curves).OfType<Arc2D>().Single();
            }
            double h = 15 / Math.Sqrt(2);

            var clockwise = Arc(15);
            AssertPoint(100, -100, clockwise.Center);
            AssertPoint(100 - h, -100 + h, clockwise.PointAt(0.5));

            var counterClockwise = Arc(-15);
            AssertPoint(85, -85, counterClockwise.Center);
            AssertPoint(85 + h, -85 - h, counterClockwise.PointAt(0.5));
        }

        [Fact]
        public void AlfaGivenAsAlfaDegree_IsReadAsAlfa()
        {
            // G1F22A starts its web cut at (BottomFlangeWidth / 2 - WebThickness / 2) * tan(ALFA).
            var geometry = Draw("G1F22A", MacroOnBeam("ESTI1", ("A", 100), ("B", 50), ("C", 20), ("D", 10), ("ALFA_DEGREE", 10)));

            var first = geometry[PartPlane.FrontWeb].First().Item1.Curves[0];
            AssertPoint(0, -150, first.StartPoint);
            AssertPoint((75 - 3.55) * Math.Tan(10 * Math.PI / 180), -150, first.EndPoint);
        }

        private static readonly Type RegionType = typeof(MacroService).Assembly.GetType("ValvoNia.Cad.Macro.MacroManager.MacroRegion");

        [Fact]
        public void BevelledEdges_AreTypedByAnglesAndHeel()
        {
            var region = Activator.CreateInstance(RegionType, BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { PartPlane.FrontWeb, OriginType.Default }, null);
            var drawLine = RegionType.GetMethod("DrawLine", BindingFlags.NonPublic | BindingFlags.Instance, null,
                new[] { typeof(double), typeof(double), typeof(double), typeof(double), typeof(double), typeof(double), typeof(double), typeof(double) }, null);
            void Line(double y, double top, double bot, double heelHeight, double heelPosition) =>
                drawLine.Invoke(region, new object[] { 0.0, y, 100.0, y, top, bot, heelHeight, heelPosition });

            Line(0, 0, 0, 0, 0);        // no angle: no bevel
            Line(1, 0, 0.5, 0, 0);      // bottom only: V, angle moved to Angle
            Line(2, 0.5, 0, 2, 0);      // heel height: Y
            Line(3, 0.5, 0.3, 0, 4);    // both angles and heel position: X
            Line(4, 0.5, 0.3, 2, 4);    // and heel height: K

            var chamfers = (List<PartChamfer>)RegionType.GetProperty("Chamfers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(region);
            Assert.Equal(new[] { PartChamferType.V, PartChamferType.Y, PartChamferType.X, PartChamferType.K }, chamfers.Select(c => c.Type).ToArray());
            Assert.Equal(new[] { PartChamferSide.Bottom, PartChamferSide.Top, PartChamferSide.None, PartChamferSide.None }, chamfers.Select(c => c.Side).ToArray());
            Assert.Equal(new[] { 1, 2, 3, 4 }, chamfers.Select(c => c.CurvesId.Single()).ToArray());
            Assert.Equal(0.5, chamfers[0].Angle, 9);
            Assert.Equal(0.0, chamfers[0].Angle2, 9);
            Assert.Equal(0.3, chamfers[3].Angle2, 9);
        }

        [Fact]
        public void CutCountForSawingMacro_LegsFillingTheHeight_LeaveNoBaseCut()
        {
            // Sawn at the start of the 300 high beam: legs of 100 and 200 fill the height, so
            // only the two angled legs are cut.
            var macro = MacroOnBeam("serre extremidade", ("RR1_A", 30), ("RR1_L", 100), ("RR2_A", 45), ("RR2_L", 200));

            Assert.Equal(2, macro.CutCountForSawingMacro());
        }
    }
}
