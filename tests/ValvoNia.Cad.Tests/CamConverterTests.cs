using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class CamConverterTests
    {
        [Fact]
        public void RectangularTrueHole_IsConvertedAsAHighDefinitionCut()
        {
            var cam3D = new Cam3D.Cam3D(Cam3DType.Part);
            var profile = new Plate_Profile(12) { Name = "PL12" };
            cam3D.BaseData.Profiles.Add(profile);
            var item = new PartProfileItem { ProfileId = profile.Id, ProfileType = ProfileType.Plate, Length = 500, Width = 300 };
            cam3D.ProfileItems.PartProfileItems.Add(item);
            var part = new Part("A1") { ProfileItemId = item.Id };
            cam3D.ProjectStructure.Parts.Add(part);
            var hole = new CamHole { niv = Niveau.AME, X = 100, Y = 50, V0 = 60, V1 = 30, Type = CamHoleType.P_RECT, TrueHole = 1 };

            PartHole converted = CamConverter.ConvertHoleBlock(part, hole);

            Assert.Equal(PartHoleGeometry.Rectangle, converted.Geometry);
            Assert.Equal(PartHoleQuality.HighDefinition, converted.Quality);
            Assert.Equal(PartHoleProcess.Cutting, converted.Process);
        }
    }
}
