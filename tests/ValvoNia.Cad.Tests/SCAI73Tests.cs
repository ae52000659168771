using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class SCAI73Tests
    {
        [Fact]
        public void Milling_DropsByDBelowTheChamferThatEndsEUnderTheFlange()
        {
            var part = TestModels.PartOn(new I_Profile(300, 150, 7.1, 10.7), 1000);
            var macro = new PartMacro("ESTI1", PartMacroType.Milling);
            foreach (var (k, v) in new[] { ("A", 100.0), ("B", 20.0), ("C", 10.0), ("D", 20.0), ("E", 30.0) }) macro.Parameters[k] = v;
            part.AddTooling(macro, -1);

            var geometry = MacroTests.Draw("SCxx73", macro);

            // From the top (y 150) down the 10.7 flange, E 30 lower, back B 20, chamfer C 10,
            // then down D 20 to 150 - 10.7 - 30 - 10 - 20 = 79.3.
            MacroTests.AssertCorners(geometry[PartPlane.FrontWeb].Single().Item1,
                0, 150, 100, 150, 100, 139.3, 100, 109.3, 80, 109.3, 70, 99.3, 70, 79.3, 0, 79.3);
        }
    }
}
