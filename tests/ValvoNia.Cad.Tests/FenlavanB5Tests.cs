using System.Linq;
using ValvoNia.Cad.Cam3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class FenlavanB5Tests
    {
        [Fact]
        public void Notch_ClosesAtTheEndOfItsChamfer()
        {
            // Notch from B = 30 to the flange edge at 75, with a C = 10 chamfer at its origin
            // corner running from (10, 30) down to (0, 20).
            var geometry = MacroTests.Draw("B5", MacroTests.MacroOnBeam("ESTI1", ("A", 50), ("B", 30), ("C", 10), ("R", 10), ("ALFA", 30)));

            var curves = geometry[PartPlane.TopFlange].First().Item1.Curves;
            MacroTests.AssertPoint(10, 30, curves[curves.Count - 2].StartPoint);
            MacroTests.AssertPoint(0, 20, curves[curves.Count - 2].EndPoint);
            MacroTests.AssertPoint(0, 20, curves[curves.Count - 1].StartPoint);
            MacroTests.AssertPoint(0, 75, curves[curves.Count - 1].EndPoint);
        }
    }
}
