using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Services.Cad.Extensions.BenchWithMagnetsExtensions;
using Xunit;

namespace ValvoNia.Services.Cad.Tests
{
    public class BenchWithMagnetsTests
    {
        [Fact]
        public void TranslationMovesThePlateLowerLeftCornerOntoTheOffset()
        {
            var cam3d = new ValvoNia.Cad.Cam3D.Cam3D();
            var part = new Part("P1");
            cam3d.ProjectStructure.Parts.Add(part);
            var outline = new Path3D(new ICurve3D[]
            {
                new Segment3D(new Point3D(20, 10, 0), new Point3D(120, 10, 0)),
                new Segment3D(new Point3D(120, 10, 0), new Point3D(120, 60, 0)),
                new Segment3D(new Point3D(120, 60, 0), new Point3D(20, 60, 0)),
                new Segment3D(new Point3D(20, 60, 0), new Point3D(20, 10, 0)),
            });
            part.AddTooling(new PartContour(PartContourType.Outline, PartPlane.FrontWeb, outline), -1);

            Vector3D translation = part.GetTranslationVector(new Point3D(100, 50, 0));

            Assert.Equal(80, translation.X, 6);
            Assert.Equal(40, translation.Y, 6);
        }
    }
}
