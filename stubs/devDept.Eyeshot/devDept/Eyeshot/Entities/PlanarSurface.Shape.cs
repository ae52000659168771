// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class PlanarSurface
    {
        /// <summary>
        /// A planar NURBS patch on the plane: it is bounded by its four boundary curves (the outer rows and
        /// columns of the control net, which are exact for a clamped patch).
        /// </summary>
        public PlanarSurface(int degreeU, double[] knotVectorU, int degreeV, double[] knotVectorV, Point4D[,] controlPoints, Plane plane)
            : this(new Region(new ICurve[] { Boundary(degreeU, knotVectorU, degreeV, knotVectorV, controlPoints) }, plane))
        {
            DegreeU = degreeU;
            KnotVectorU = knotVectorU;
            DegreeV = degreeV;
            KnotVectorV = knotVectorV;
            ControlPoints = controlPoints;
        }

        private static CompositeCurve Boundary(int degreeU, double[] knotsU, int degreeV, double[] knotsV, Point4D[,] cps)
        {
            int nu = cps.GetLength(0), nv = cps.GetLength(1);
            bool rational = cps.Cast<Point4D>().Any(p => System.Math.Abs(p.W - 1.0) > 1e-12);
            Curve Row(int j) => new Curve(degreeU, (double[])knotsU.Clone(), Enumerable.Range(0, nu).Select(i => cps[i, j]).ToArray(), rational);
            Curve Column(int i) => new Curve(degreeV, (double[])knotsV.Clone(), Enumerable.Range(0, nv).Select(j => cps[i, j]).ToArray(), rational);
            Curve top = Row(nv - 1), left = Column(0);
            top.Reverse();
            left.Reverse();
            return new CompositeCurve(Row(0), Column(nu - 1), top, left);
        }

        public override ICurve[] ExtractLoops3D()
        {
            return region.ContourList.Select(c => (ICurve)c.Clone()).ToArray();
        }

        /// <summary>(u, v) are the coordinates along the plane's X and Y axes from its origin.</summary>
        public override bool PointInversion(Point3D point, double tolerance, out Point2D uv)
        {
            uv = Plane.Project(point);
            return System.Math.Abs(Plane.DistanceTo(point)) <= tolerance;
        }

        public override Vector3D Normal(Point2D uv)
        {
            return new Vector3D(Plane.AxisZ.X, Plane.AxisZ.Y, Plane.AxisZ.Z);
        }

        public override void TransformBy(Transformation transformation)
        {
            foreach (Entity contour in region.ContourList.OfType<Entity>())
                contour.TransformBy(transformation);
            region.Plane.TransformBy(transformation);
            if (ControlPoints != null)
                foreach (Point4D p in ControlPoints)
                    p.TransformBy(transformation);
        }

        /// <summary>A copy with its own contours, plane and control points.</summary>
        public override object Clone()
        {
            var copy = new PlanarSurface(new Region(region.ContourList.Select(c => (ICurve)c.Clone()).ToArray(), region.Plane.Copy()));
            copy.DegreeU = DegreeU;
            copy.DegreeV = DegreeV;
            copy.KnotVectorU = (double[])KnotVectorU?.Clone();
            copy.KnotVectorV = (double[])KnotVectorV?.Clone();
            if (ControlPoints != null)
            {
                var cps = new Point4D[ControlPoints.GetLength(0), ControlPoints.GetLength(1)];
                for (int i = 0; i < cps.GetLength(0); i++)
                    for (int j = 0; j < cps.GetLength(1); j++)
                        cps[i, j] = new Point4D(ControlPoints[i, j].X, ControlPoints[i, j].Y, ControlPoints[i, j].Z, ControlPoints[i, j].W);
                copy.ControlPoints = cps;
            }
            copy.EntityData = EntityData;
            return copy;
        }
    }
}
