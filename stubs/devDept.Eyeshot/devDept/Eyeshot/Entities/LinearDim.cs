// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>
    /// A linear dimension: the distance between two points measured along the X axis of its plane, with its dimension line
    /// through a third point. Regen builds nine points: 0-1 the first extension line (from the first point to the
    /// dimension line), 2-3 the dimension line, 4-5 the second extension line (from the second point to the dimension
    /// line), 6 and 7 the tips of the arrows (the ends of the dimension line) and 8 the text's place (its middle).
    /// </summary>
    public class LinearDim : Dimension
    {
        public LinearDim(Plane plane, Point3D extLine1, Point3D extLine2, Point3D dimLinePosition, double textHeight)
            : base(plane, dimLinePosition, textHeight)
        {
            ExtLine1 = extLine1;
            ExtLine2 = extLine2;
            DimLinePosition = dimLinePosition;
        }

        /// <summary>The first measured point, where the first extension line starts.</summary>
        public Point3D ExtLine1 { get; set; }

        /// <summary>The second measured point, where the second extension line starts.</summary>
        public Point3D ExtLine2 { get; set; }

        /// <summary>A point of the dimension line.</summary>
        public Point3D DimLinePosition { get; set; }

        public override void Regen(double chordalErr)
        {
            Plane.Project(ExtLine1, out double u1, out double v1);
            Plane.Project(ExtLine2, out double u2, out double v2);
            Plane.Project(DimLinePosition, out double _, out double v);
            Point3D dim1 = Plane.PointAt(u1, v), dim2 = Plane.PointAt(u2, v);
            Vertices = new[]
            {
                Plane.PointAt(u1, v1), dim1, (Point3D)dim1.Clone(), dim2, Plane.PointAt(u2, v2), (Point3D)dim2.Clone(),
                (Point3D)dim1.Clone(), (Point3D)dim2.Clone(), Plane.PointAt((u1 + u2) / 2.0, v),
            };
            Distance = Math.Abs(u2 - u1);
        }

        public override void TransformBy(Transformation transformation)
        {
            base.TransformBy(transformation);
            ExtLine1 = transformation.TransformPoint(ExtLine1);
            ExtLine2 = transformation.TransformPoint(ExtLine2);
            DimLinePosition = transformation.TransformPoint(DimLinePosition);
        }
    }
}
