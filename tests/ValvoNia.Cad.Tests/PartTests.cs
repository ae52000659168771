using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    /// <summary>
    /// Transformations that a part of Cam3D's project structure keeps and applies to its toolings.
    /// </summary>
    public class PartTests
    {
        [Fact]
        public void ClearAllTransformations_KeepsTheOtherPartsTransformations()
        {
            var cam3d = new ValvoNia.Cad.Cam3D.Cam3D();
            var first = new Part("P1");
            var second = new Part("P2");
            cam3d.ProjectStructure.Parts.Add(first);
            cam3d.ProjectStructure.Parts.Add(second);
            first.AddOffset(new Cam3DItemOffset(new Vector3D(10, 0, 0)));
            second.AddOffset(new Cam3DItemOffset(new Vector3D(20, 0, 0)));

            first.ClearAllTransformations();

            Assert.Empty(first.GetOffsets());
            Assert.Single(second.GetOffsets());
        }

        [Fact]
        public void ApplyTransformations_Offset_MovesTheToolings()
        {
            var cam3d = new ValvoNia.Cad.Cam3D.Cam3D();
            var part = new Part("P1");
            cam3d.ProjectStructure.Parts.Add(part);
            var hole = new PartHole(PartHoleGeometry.Round) { Diameter = 10 };
            hole.RefPoints = new PartHoleRefPoints(hole, PartPlane.FrontWeb, PartHoleReference.Middle, new Point3D(0, 0, 0));
            part.AddTooling(hole, -1);
            part.AddOffset(new Cam3DItemOffset(new Vector3D(20, 0, 0)));

            part.ApplyTransformations(TransformationType.Offset);

            Assert.Equal(20, part.GetToolings().Holes[0].GetPoints()[0].X, 6);
        }
    }
}
