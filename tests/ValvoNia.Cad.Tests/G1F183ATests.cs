using System.Linq;
using ValvoNia.Cad.Cam3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class G1F183ATests
    {
        [Fact]
        public void MacroAtBeamEnd_DrawsTheSameFlangeCutEachTime()
        {
            var macro = MacroTests.MacroOnBeam("ESTF1", ("A", 50), ("B", 40), ("C", 100), ("D", 60), ("E", 60), ("ALFA", 10));

            var first = MacroTests.Draw("G1F183A", macro)[PartPlane.TopFlange].First().Item1.Curves.Single();
            var second = MacroTests.Draw("G1F183A", macro)[PartPlane.TopFlange].First().Item1.Curves.Single();

            Assert.Equal(10, macro.Parameters["ALFA"], 9);
            MacroTests.AssertPoint(first.StartPoint.X, first.StartPoint.Y, second.StartPoint);
            MacroTests.AssertPoint(first.EndPoint.X, first.EndPoint.Y, second.EndPoint);
        }
    }
}
