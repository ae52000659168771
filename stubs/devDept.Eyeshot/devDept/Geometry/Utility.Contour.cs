// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
using System.Collections.Generic;

namespace devDept.Geometry
{
    public static partial class Utility
    {
        /// <summary>The plane through the centre of the contour's points, its normal the contour's Newell normal (counter-clockwise about it).</summary>
        public static Plane GetContourPlane(IList<Point3D> points)
        {
            double nx = 0, ny = 0, nz = 0, cx = 0, cy = 0, cz = 0;
            for (int i = 0; i < points.Count; i++)
            {
                Point3D a = points[i], b = points[(i + 1) % points.Count];
                nx += (a.Y - b.Y) * (a.Z + b.Z);
                ny += (a.Z - b.Z) * (a.X + b.X);
                nz += (a.X - b.X) * (a.Y + b.Y);
                cx += a.X; cy += a.Y; cz += a.Z;
            }
            return new Plane(new Point3D(cx / points.Count, cy / points.Count, cz / points.Count), new Vector3D(nx, ny, nz));
        }
    }
}
