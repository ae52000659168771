using System.Linq;
using ValvoNia.Cad.Cam3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class G4F02Tests
    {
        [Fact]
        public void PartEndingInTheGapBeforeTheNextStep_KeepsTheStepsThatFit()
        {
            // Steps of pitch 2C + 2A = 110 start D = 20 into each pitch, so on the 1000 long beam
            // the ninth repeat ends at 990 and the next one would start at 1010.
            var macro = MacroTests.MacroOnBeam("ESTI1", ("A", 45), ("B", 20), ("C", 10), ("D", 20));

            var web = MacroTests.Draw("G4F02", macro)[PartPlane.FrontWeb].SelectMany(t => t.Item1.Curves).ToList();

            Assert.Equal(990, web.Max(c => c.EndPoint.X), 6);
        }
    }
}
