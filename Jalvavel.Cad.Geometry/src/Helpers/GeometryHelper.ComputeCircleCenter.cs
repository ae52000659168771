// Written to fill the members of GeometryHelper that the project calls and this piece had lost.
using System;

namespace Jalvavel.Cad.Geometry.Helpers
{
    internal static partial class GeometryHelper
    {
        /// <summary>
        /// The center of the circle through three points (their circumcenter); collinear points
        /// have none and give NaN coordinates.
        /// </summary>
        internal static Point3D ComputeCircleCenter(Point3D p0, Point3D p1, Point3D p2)
        {
            Vector3D a = new Vector3D(p0, p1);
            Vector3D b = new Vector3D(p0, p2);
            Vector3D n = Vector3D.Cross(a, b);
            // c = p0 + ((|a|² b - |b|² a) × (a × b)) / (2 |a × b|²)
            Vector3D v = Vector3D.Cross(b * a.LengthSquared - a * b.LengthSquared, n) / (2 * n.LengthSquared);
            return p0 + v;
        }
    }
}
