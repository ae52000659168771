using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cn.Extensions;
using Xunit;

namespace ValvoNia.Cn.Tests
{
    public class SetupHelperTests
    {
        private static Part AnglePartWithFreeAngleBreak()
        {
            var cam3d = new Cad.Cam3D.Cam3D();
            var profile = new L_Profile(100, 100, 10);
            var item = new PartProfileItem { Length = 1000 };
            var part = new Part("P1");
            cam3d.ProjectStructure.Parts.Add(part);
            cam3d.BaseData.Profiles.Add(profile);
            cam3d.ProfileItems.PartProfileItems.Add(item);
            item.ProfileId = profile.Id;
            part.ProfileItemId = item.Id;
            part.AddTooling(new PartBreak(PartBreakType.Free_Angle, PartBreakSide.Front, 0, 30), -1);
            return part;
        }

        [Fact]
        public void FreeAngleBreakOnAngleProfileNeedsWorkstationN17WhenAngleCutting()
        {
            Assert.Equal(new[] { SetupWorkstation.N17 }, AnglePartWithFreeAngleBreak().GetSetup(true));
        }

        [Fact]
        public void BreaksAreIgnoredWithoutAngleCutting()
        {
            Assert.Empty(AnglePartWithFreeAngleBreak().GetSetup(false));
        }
    }
}
