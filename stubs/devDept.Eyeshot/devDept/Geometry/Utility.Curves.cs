// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;

namespace devDept.Geometry
{
    public static partial class Utility
    {
        /// <summary>
        /// True when the closed polygon runs clockwise seen from +Z (the sign of its area in the
        /// XY projection, or in the plane it lies on when it stands upright).
        /// </summary>
        public static bool IsOrientedClockwise(this IList<Point3D> points)
        {
            double nx = 0, ny = 0, nz = 0;
            for (int i = 0; i < points.Count; i++)
            {
                Point3D a = points[i], b = points[(i + 1) % points.Count];
                nx += (a.Y - b.Y) * (a.Z + b.Z);
                ny += (a.Z - b.Z) * (a.X + b.X);
                nz += (a.X - b.X) * (a.Y + b.Y);
            }
            if (Math.Abs(nz) > 1e-12)
                return nz < 0;
            if (Math.Abs(ny) > 1e-12)
                return ny < 0;
            return nx < 0;
        }

        /// <summary>The angle in radians turning a onto b about the normal, in (-pi, pi].</summary>
        public static double VectorsAngle(Vector3D a, Vector3D b, Vector3D normal)
        {
            Vector3D cross = Vector3D.Cross(a, b);
            return Math.Atan2(Vector3D.Dot(cross, normal) / Math.Max(normal.Length, 1e-300), Vector3D.Dot(a, b));
        }

        /// <summary>The points where the two curves meet within the tolerance.</summary>
        public static Point3D[] Intersection(ICurve first, ICurve second, double tolerance)
        {
            return Intersection(first, second, tolerance, true);
        }

        /// <summary>
        /// The points where the two curves meet within the tolerance (curved pieces taken as chords);
        /// with removeDuplicates a point found twice is given once.
        /// </summary>
        public static Point3D[] Intersection(ICurve first, ICurve second, double tolerance, bool removeDuplicates)
        {
            var composite = first as CompositeCurve ?? new CompositeCurve(first);
            return composite.IntersectWith(second, Math.Max(tolerance, 1e-9), removeDuplicates);
        }
    }
}
