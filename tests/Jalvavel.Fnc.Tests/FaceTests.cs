using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using Xunit;

namespace Jalvavel.Fnc.Tests
{
    public class FaceTests
    {
        [Fact]
        public void A_plane_gives_the_fnc_face_of_its_profile_and_the_rensaren_mode_swaps_the_xz_faces_of_an_a_profile()
        {
            Assert.Equal(FncFace.DC, FncConverter.GetFncFace(Profile_Category.I, PartPlane.X, false));
            Assert.Equal(FncFace.DD, FncConverter.GetFncFace(Profile_Category.I, PartPlane.Y, false));
            Assert.Equal(FncFace.DA, FncConverter.GetFncFace(Profile_Category.A, Niveau.XZ_INF, false));
            Assert.Equal(FncFace.DB, FncConverter.GetFncFace(Profile_Category.A, Niveau.XZ_INF, true));
            Assert.Equal(FncFace.DC, FncConverter.GetFncFace(Profile_Category.U, Niveau.XZ_INF, false));

            // Faces an angle or a tube has not stay unknown.
            Assert.Equal(FncFace.Unknow, FncConverter.GetFncFace(Profile_Category.L, Niveau.SUP, false));
            Assert.Equal(FncFace.Unknow, FncConverter.GetFncFace(Profile_Category.RO, Niveau.SUP, false));
        }
    }
}
