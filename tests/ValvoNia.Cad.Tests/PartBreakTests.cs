using System;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class PartBreakTests
    {
        [Fact]
        public void ConvertToScribing_ZeroAngleMarkingOnTheBackEnd_ReachesTheFlangeEdges()
        {
            // I 300 x 150, 1000 long, with a back cut of 10° on web and flange. Marking lines for
            // zero-angle use no edge gap, so the top flange line runs edge to edge.
            var part = TestModels.PartOn(new I_Profile(300, 150, 7.1, 10.7), 1000);
            var cut = new PartBreak(PartBreakType.Both, PartBreakSide.Back, 10, 10);
            part.AddTooling(cut, -1);

            var top = cut.ConvertToScribing(true).Single(s => s.Plane == PartPlane.TopFlange).Path;

            Assert.Equal(75, Math.Max(top.StartPoint.Z, top.EndPoint.Z), 6);
            Assert.Equal(-75, Math.Min(top.StartPoint.Z, top.EndPoint.Z), 6);
        }
    }
}
