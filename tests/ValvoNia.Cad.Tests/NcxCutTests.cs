using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.NCX.Sections;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class NcxCutTests
    {
        [Fact]
        public void BothEndsAngledInBothPlanes_GiveOneCombinedBreakPerEnd()
        {
            var cut = new NcxCut();
            cut.ReadFrom(new List<string> { "Angles[1]=45", "Angles[2]=60", "Angles[3]=30", "Angles[4]=75" });

            // The front end takes 90 - angle, the back end its negation, as the single breaks do.
            Assert.Equal(2, cut.CutsCam3D.Count);
            Assert.Equal(PartBreakSide.Front, cut.CutsCam3D[0].Side);
            Assert.Equal(PartBreakType.Both, cut.CutsCam3D[0].Type);
            Assert.Equal(45, cut.CutsCam3D[0].WebAngle, 9);
            Assert.Equal(60, cut.CutsCam3D[0].FlangeAngle, 9);
            Assert.Equal(PartBreakSide.Back, cut.CutsCam3D[1].Side);
            Assert.Equal(PartBreakType.Both, cut.CutsCam3D[1].Type);
            Assert.Equal(-30, cut.CutsCam3D[1].WebAngle, 9);
            Assert.Equal(-15, cut.CutsCam3D[1].FlangeAngle, 9);
        }
    }
}
