// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>A planar region: the first contour is the outline and the others are holes.</summary>
    public partial class Region : Entity
    {
        public Region(ICurve[] contours, Plane plane)
        {
            ContourList = contours.ToList();
            Plane = plane;
        }

        /// <summary>A region whose plane is fitted to its outline (Newell's normal through the outline's centre).</summary>
        public Region(params ICurve[] contours) : this(contours, FitPlane(contours))
        {
        }

        public List<ICurve> ContourList { get; set; }

        public Plane Plane { get; set; }

        /// <summary>
        /// True where the point, projected on the region's plane, lies inside the outline and outside every hole
        /// (even-odd ray test on the contours' sampled polygons).
        /// </summary>
        public bool IsPointInside(Point3D point)
        {
            Point2D p = Plane.Project(point);
            bool inside = false;
            foreach (ICurve contour in ContourList)
            {
                List<Point2D> poly = Sample(contour).Select(q => Plane.Project(q)).ToList();
                for (int i = 0, j = poly.Count - 1; i < poly.Count; j = i++)
                {
                    if ((poly[i].Y > p.Y) != (poly[j].Y > p.Y)
                        && p.X < (poly[j].X - poly[i].X) * (p.Y - poly[i].Y) / (poly[j].Y - poly[i].Y) + poly[i].X)
                        inside = !inside;
                }
            }
            return inside;
        }

        private static Plane FitPlane(ICurve[] contours)
        {
            List<Point3D> pts = Sample(contours[0]);
            double nx = 0, ny = 0, nz = 0, cx = 0, cy = 0, cz = 0;
            for (int i = 0; i < pts.Count; i++)
            {
                Point3D a = pts[i], b = pts[(i + 1) % pts.Count];
                nx += (a.Y - b.Y) * (a.Z + b.Z);
                ny += (a.Z - b.Z) * (a.X + b.X);
                nz += (a.X - b.X) * (a.Y + b.Y);
                cx += a.X; cy += a.Y; cz += a.Z;
            }
            return new Plane(new Point3D(cx / pts.Count, cy / pts.Count, cz / pts.Count), new Vector3D(nx, ny, nz));
        }

        /// <summary>Points along a curve: 32 steps over a parametric curve's domain, the pieces of a composite in turn.</summary>
        private static List<Point3D> Sample(ICurve curve)
        {
            var pts = new List<Point3D>();
            if (curve is CompositeCurve composite)
            {
                foreach (ICurve piece in composite.CurveList)
                    pts.AddRange(Sample(piece));
            }
            else if (curve is LinearPath path)
            {
                pts.AddRange(path.Vertices);
            }
            else if (curve is IParametricCurve parametric)
            {
                const int steps = 32;
                int n = curve is Line ? 1 : steps;
                for (int i = 0; i < n; i++)
                    pts.Add(curve.PointAt(parametric.DomainLow + (parametric.DomainHigh - parametric.DomainLow) * i / n));
            }
            else
            {
                pts.Add(curve.StartPoint);
            }
            return pts;
        }

        /// <summary>The planar surface bounded by the region's contours.</summary>
        public PlanarSurface ConvertToSurface()
        {
            return new PlanarSurface(this);
        }

        /// <summary>Contour selection belongs to the viewer: nothing is selected in the stand-in.</summary>
        public void ClearSubContoursSelection(selectionStatusType status)
        {
        }

        public override void Regen(double chordalErr)
        {
            var corners = new List<Point3D>();
            foreach (Entity entity in ContourList.OfType<Entity>())
            {
                entity.Regen(chordalErr);
                corners.Add(entity.BoxMin);
                corners.Add(entity.BoxMax);
            }
            Point3D min, max;
            CurveMath.Box(corners, out min, out max);
            BoxMin = min;
            BoxMax = max;
        }

        /// <summary>Booleans belong to the modelling kernel: the stand-in answers null, the failed operation.</summary>
        public static Region[] Difference(Region a, Region b)
        {
            return null;
        }
    }
}
