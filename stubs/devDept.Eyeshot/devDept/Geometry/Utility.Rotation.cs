// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
// The piece of the partial class Utility that finds the rotation between two directions.
namespace devDept.Geometry
{
    public static partial class Utility
    {
        /// <summary>
        /// The axis (normalised, from first x second) and the angle, in degrees, of the rotation that turns
        /// the first direction onto the second; parallel directions give a null axis.
        /// </summary>
        public static void GetRotationAxisAndAngle(Vector3D first, Vector3D second, out Vector3D axis, out double angle)
        {
            double lengths = System.Math.Sqrt(Vector3D.Dot(first, first) * Vector3D.Dot(second, second));
            double cos = lengths > 0 ? Vector3D.Dot(first, second) / lengths : 1.0;
            cos = System.Math.Max(-1.0, System.Math.Min(1.0, cos));
            angle = System.Math.Acos(cos) * 180.0 / System.Math.PI;
            axis = Vector3D.Cross(first, second);
            if (Vector3D.Dot(axis, axis) < 1e-24)
                axis = null;
            else
                axis.Normalize();
        }
    }
}
