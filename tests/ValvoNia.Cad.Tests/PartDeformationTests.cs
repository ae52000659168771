using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    /// <summary>
    /// Flat and folded states of a part that Cam3D's part data builds from its folds.
    /// </summary>
    public class PartDeformationTests
    {
        [Fact]
        public void GetTransformation_CarriesTheFlatFaceOntoTheFoldedOne()
        {
            // L 100 x 100 x 10, 1000 long, folded by 90 degrees at X = 500.
            var part = TestModels.PartOn(new L_Profile(100, 100, 10), 1000, ProfileType.Beam);
            part.AddTooling(new PartFold(new Segment3D(500, 0, 0, 500, 100, 0), 90), -1);
            part.CreateDeformations();

            Point3D end = Point3D.TransformBy(new Point3D(1000, 0, 0), part.GetDeformedState().GetTransformation(1).Matrix);

            Assert.Equal(500, end.X, 6);
            Assert.Equal(500, end.Z, 6);
        }
    }
}
