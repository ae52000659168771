using System;
using ValvoNia.Cad.Cam3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class G4F07Tests
    {
        [Fact]
        public void FlangeAngle_OffsetsTheEndLinesByItsTangent()
        {
            // H = 45 at the start: the top flange line runs 150 along X across the 150 flange,
            // and the web line sits (75 - 7.1) * tan 45 from the end.
            var macro = MacroTests.MacroOnBeam("ESTI1", ("A", 40), ("B", 20), ("C", 10), ("D", 20), ("H", 45));

            var geometry = MacroTests.Draw("G4F07", macro);

            var topFlange = geometry[PartPlane.TopFlange][0].Item1.Curves[0];
            MacroTests.AssertPoint(0, -75, topFlange.StartPoint);
            MacroTests.AssertPoint(150, 75, topFlange.EndPoint);
            var web = geometry[PartPlane.FrontWeb].Find(t => t.Item1.Curves.Count == 1).Item1.Curves[0];
            MacroTests.AssertPoint(67.9, 150, web.StartPoint);
        }
    }
}
