// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
// The piece of the partial class Circle that builds the circle through three points.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class Circle
    {
        /// <summary>The circle through three points, on their plane; collinear points give no circle (ArgumentException).</summary>
        public Circle(Point3D p1, Point3D p2, Point3D p3)
            : this(new Plane(p1, p2, p3), CircumCenter(p1, p2, p3), Point3D.Distance(CircumCenter(p1, p2, p3), p1))
        {
        }

        /// <summary>The centre of the circle through three points.</summary>
        private static Point3D CircumCenter(Point3D a, Point3D b, Point3D c)
        {
            double abx = b.X - a.X, aby = b.Y - a.Y, abz = b.Z - a.Z;
            double acx = c.X - a.X, acy = c.Y - a.Y, acz = c.Z - a.Z;
            // n = ab x ac
            double nx = aby * acz - abz * acy, ny = abz * acx - abx * acz, nz = abx * acy - aby * acx;
            double n2 = nx * nx + ny * ny + nz * nz;
            if (n2 < 1e-24)
                throw new System.ArgumentException("The three points are collinear.");
            double ab2 = abx * abx + aby * aby + abz * abz, ac2 = acx * acx + acy * acy + acz * acz;
            // centre = a + (|ac|^2 (n x ab) + |ab|^2 (ac x n)) / (2 |n|^2)
            double ux = ny * abz - nz * aby, uy = nz * abx - nx * abz, uz = nx * aby - ny * abx;
            double vx = acy * nz - acz * ny, vy = acz * nx - acx * nz, vz = acx * ny - acy * nx;
            return new Point3D(
                a.X + (ac2 * ux + ab2 * vx) / (2 * n2),
                a.Y + (ac2 * uy + ab2 * vy) / (2 * n2),
                a.Z + (ac2 * uz + ab2 * vz) / (2 * n2));
        }
    }
}
