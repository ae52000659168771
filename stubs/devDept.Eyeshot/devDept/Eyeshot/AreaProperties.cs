// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using System;
using System.Collections.Generic;
using devDept.Geometry;

namespace devDept.Eyeshot
{
    /// <summary>The area and centroid of a closed planar polygon .</summary>
    public class AreaProperties
    {
        public AreaProperties(IList<Point3D> vertices)
        {
            int n = vertices.Count;
            if (n > 1 && vertices[0].X == vertices[n - 1].X && vertices[0].Y == vertices[n - 1].Y && vertices[0].Z == vertices[n - 1].Z)
                n--;
            Centroid = new Point3D();
            if (n < 3)
                return;

            // Newell's normal; its length is twice the area.
            Point3D o = vertices[0];
            double nx = 0, ny = 0, nz = 0;
            for (int i = 1; i < n - 1; i++)
            {
                Point3D a = vertices[i], b = vertices[i + 1];
                double ux = a.X - o.X, uy = a.Y - o.Y, uz = a.Z - o.Z;
                double vx = b.X - o.X, vy = b.Y - o.Y, vz = b.Z - o.Z;
                double tx = uy * vz - uz * vy, ty = uz * vx - ux * vz, tz = ux * vy - uy * vx;
                nx += tx; ny += ty; nz += tz;
            }
            double len = Math.Sqrt(nx * nx + ny * ny + nz * nz);
            if (len == 0)
                return;
            Area = len / 2.0;

            double sx = 0, sy = 0, sz = 0, total = 0;
            for (int i = 1; i < n - 1; i++)
            {
                Point3D a = vertices[i], b = vertices[i + 1];
                double ux = a.X - o.X, uy = a.Y - o.Y, uz = a.Z - o.Z;
                double vx = b.X - o.X, vy = b.Y - o.Y, vz = b.Z - o.Z;
                double tx = uy * vz - uz * vy, ty = uz * vx - ux * vz, tz = ux * vy - uy * vx;
                double w = (tx * nx + ty * ny + tz * nz) / len;
                sx += (o.X + a.X + b.X) / 3.0 * w; sy += (o.Y + a.Y + b.Y) / 3.0 * w; sz += (o.Z + a.Z + b.Z) / 3.0 * w;
                total += w;
            }
            Centroid = new Point3D(sx / total, sy / total, sz / total);
        }

        public double Area { get; private set; }

        public Point3D Centroid { get; private set; }
    }
}
