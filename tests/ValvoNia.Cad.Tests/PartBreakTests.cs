using System;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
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
            var cam3d = new ValvoNia.Cad.Cam3D.Cam3D();
            var profile = new I_Profile(300, 150, 7.1, 10.7);
            var item = new PartProfileItem { Length = 1000 };
            var part = new Part("P1");
            cam3d.ProjectStructure.Parts.Add(part);
            cam3d.BaseData.Profiles.Add(profile);
            cam3d.ProfileItems.PartProfileItems.Add(item);
            item.ProfileId = profile.Id;
            part.ProfileItemId = item.Id;
            var cut = new PartBreak(PartBreakType.Both, PartBreakSide.Back, 10, 10);
            part.AddTooling(cut, -1);

            var top = cut.ConvertToScribing(true).Single(s => s.Plane == PartPlane.TopFlange).Path;

            Assert.Equal(75, Math.Max(top.StartPoint.Z, top.EndPoint.Z), 6);
            Assert.Equal(-75, Math.Min(top.StartPoint.Z, top.EndPoint.Z), 6);
        }
    }
}
