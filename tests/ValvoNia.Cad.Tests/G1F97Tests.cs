using System;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class G1F97Tests
    {
        [Fact]
        public void EndMacroWithNegativeAngles_ShiftsEveryWebPointByBeta()
        {
            var macro = MacroTests.MacroOnBeam("ESTF1", ("A", 100), ("B", 50), ("C", 40), ("D", 120), ("ALFA", -10), ("BETA", -10));

            var geometry = MacroTests.Draw("G1F97", macro);

            // The 150 wide flange shifts the outline by 150 * tan(10°); at the far end of the
            // 1000 long beam x becomes 1000 - x, so the closing edge is vertical there.
            double shift = 150 * Math.Tan(10 * Math.PI / 180);
            var web = geometry[PartPlane.FrontWeb].Single().Item1;
            MacroTests.AssertPoint(1000 - shift, -150, web.Curves.First().StartPoint);
            MacroTests.AssertPoint(1000 - shift, 150, web.Curves.Last().StartPoint);
        }
    }
}
