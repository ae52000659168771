using System;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class G1F170Tests
    {
        [Fact]
        public void AngledEndWithoutSlot_ClosesTheWebOutline()
        {
            // Notches of radius 35 at both flanges; the slanted edge runs B = 20 above the bottom
            // flange, short of the bottom notch at 35. No slot (T, D, Q zero).
            var macro = MacroTests.MacroOnBeam("ESTI1", ("A", 100), ("B", 20), ("C", 60), ("I", 100), ("J", 60), ("R", 35));
            macro.Type = PartMacroType.Milling;
            macro.GetPart().AddTooling(new PartBreak(PartBreakType.Both, PartBreakSide.Front, 10, 0), -1);

            var geometry = MacroTests.Draw("ESTx170", macro);

            // Each corner of a closed outline is the end of two of its curves.
            var web = geometry[PartPlane.FrontWeb].First().Item1;
            var open = web.Curves.SelectMany(c => new[] { c.StartPoint, c.EndPoint })
                .GroupBy(p => (Math.Round(p.X, 6), Math.Round(p.Y, 6)))
                .Where(g => g.Count() % 2 != 0).Select(g => g.Key).ToList();
            Assert.Empty(open);
        }
    }
}
