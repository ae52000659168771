using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class G1F04Tests
    {
        [Fact]
        public void FrontWebMarkingOnATSection_DrawsNoOutline()
        {
            // D = 0 marks the front web, which has an outline only on M and RO sections.
            var part = TestModels.PartOn(new T_Profile(200, 150, 8, 12), 1000);
            var macro = new PartMacro("ESTI1", PartMacroType.Marking);
            foreach (var (k, v) in new[] { ("A", 50.0), ("B", 100.0), ("C", 40.0), ("D", 0.0) }) macro.Parameters[k] = v;
            part.AddTooling(macro, -1);

            var geometry = MacroTests.Draw("G1F04", macro);

            // Only the end cap on the top flange.
            Assert.Equal(new[] { PartPlane.TopFlange }, geometry.Keys.ToArray());
        }
    }
}
