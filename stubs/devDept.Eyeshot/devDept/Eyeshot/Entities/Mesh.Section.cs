// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System.Collections.Generic;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class Mesh
    {
        /// <summary>
        /// The section of the mesh by a plane: one line for each triangle the plane crosses, from the two points where the
        /// plane cuts its edges. Triangles that only touch the plane within the tolerance give no line.
        /// </summary>
        public ICurve[] Section(Plane plane, double tolerance)
        {
            var curves = new List<ICurve>();
            if (Vertices == null || Triangles == null)
                return curves.ToArray();
            foreach (var triangle in Triangles)
            {
                Point3D[] corners = { Vertices[triangle.V1], Vertices[triangle.V2], Vertices[triangle.V3] };
                var cuts = new List<Point3D>();
                for (int i = 0; i < 3; i++)
                {
                    Point3D a = corners[i], b = corners[(i + 1) % 3];
                    double da = plane.DistanceTo(a), db = plane.DistanceTo(b);
                    if (System.Math.Abs(da) <= tolerance && System.Math.Abs(db) <= tolerance)
                        continue;
                    if (System.Math.Abs(da) <= tolerance)
                        cuts.Add(new Point3D(a.X, a.Y, a.Z));
                    else if ((da < -tolerance && db > tolerance) || (da > tolerance && db < -tolerance))
                    {
                        double t = da / (da - db);
                        cuts.Add(new Point3D(a.X + (b.X - a.X) * t, a.Y + (b.Y - a.Y) * t, a.Z + (b.Z - a.Z) * t));
                    }
                }
                if (cuts.Count >= 2 && (cuts[1] - cuts[0]).Length > tolerance)
                    curves.Add(new Line(cuts[0], cuts[1]));
            }
            return curves.ToArray();
        }
    }
}
