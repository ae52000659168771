// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    public partial class Transformation
    {
        /// <summary>Makes this transformation the identity.</summary>
        public void Identity()
        {
            Matrix = new Transformation().Matrix;
        }

        /// <summary>Makes this transformation a move by a vector.</summary>
        public void Translation(Vector3D delta)
        {
            Matrix = new Translation(delta).Matrix;
        }

        /// <summary>Makes this transformation a turn by an angle in radians about an axis through a point.</summary>
        public void Rotation(double angleInRadians, Vector3D axis, Point3D center)
        {
            Matrix = new Rotation(angleInRadians, axis, center).Matrix;
        }

        /// <summary>
        /// Makes this transformation the turn about a point that takes the direction of one vector onto another (about their
        /// common normal; a half turn about an axis square to them when they are opposite, the identity when they agree).
        /// </summary>
        public void Rotation(Vector3D from, Vector3D to, Point3D center)
        {
            var u = new Vector3D(from.X, from.Y, from.Z);
            var v = new Vector3D(to.X, to.Y, to.Z);
            u.Normalize();
            v.Normalize();
            double cos = System.Math.Max(-1.0, System.Math.Min(1.0, Vector3D.Dot(u, v)));
            var axis = Vector3D.Cross(u, v);
            if (axis.Length < 1e-12)
            {
                if (cos > 0)
                {
                    Identity();
                    return;
                }
                axis = Vector3D.Cross(u, System.Math.Abs(u.X) < 0.9 ? Vector3D.AxisX : Vector3D.AxisY);
            }
            Rotation(System.Math.Acos(cos), axis, center);
        }
    }
}
