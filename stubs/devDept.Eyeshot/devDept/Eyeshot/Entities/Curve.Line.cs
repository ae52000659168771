// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class Curve
    {
        /// <summary>The line from start to end point when every control point lies on it; otherwise null and false.</summary>
        public bool TryGetLine(out Line line)
        {
            line = null;
            Point3D start = StartPoint, end = EndPoint;
            Vector3D axis = new Vector3D(end.X - start.X, end.Y - start.Y, end.Z - start.Z);
            double length = System.Math.Sqrt(axis.X * axis.X + axis.Y * axis.Y + axis.Z * axis.Z);
            if (length < 1e-9)
                return false;
            foreach (Point4D p in ControlPoints)
            {
                double dx = p.X - start.X, dy = p.Y - start.Y, dz = p.Z - start.Z;
                double cx = dy * axis.Z - dz * axis.Y, cy = dz * axis.X - dx * axis.Z, cz = dx * axis.Y - dy * axis.X;
                if (System.Math.Sqrt(cx * cx + cy * cy + cz * cz) / length > 1e-6)
                    return false;
            }
            line = new Line(start, end);
            return true;
        }
    }
}
