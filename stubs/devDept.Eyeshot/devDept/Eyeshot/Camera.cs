// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    /// <summary>The view camera. Holds nothing to release in the stand-in.</summary>
    public class Camera : System.IDisposable
    {
        public void Dispose()
        {
        }

        public projectionType ProjectionMode { get; set; }

        public double Distance { get; set; }

        public devDept.Geometry.Quaternion Rotation { get; set; }

        public devDept.Geometry.Point3D Target { get; set; }

        public double ZoomFactor { get; set; } = 1;

        /// <summary>The near clipping plane. The stand-in keeps no frustum: the plane through the target square to the
        /// camera's Z axis turned by its rotation.</summary>
        public devDept.Geometry.Plane NearPlane
        {
            get
            {
                devDept.Geometry.Quaternion q = Rotation;
                devDept.Geometry.Vector3D normal = devDept.Geometry.Vector3D.AxisZ;
                if (q != null)
                {
                    // v' = q v q*, for v = (0, 0, 1)
                    double x = q.X, y = q.Y, z = q.Z, w = q.W;
                    normal = new devDept.Geometry.Vector3D(2 * (x * z + w * y), 2 * (y * z - w * x), 1 - 2 * (x * x + y * y));
                }
                return new devDept.Geometry.Plane(Target ?? new devDept.Geometry.Point3D(0, 0, 0), normal);
            }
        }

        /// <summary>Places the camera again from its target, rotation and distance; the stand-in keeps no location.</summary>
        public void UpdateLocation()
        {
        }
    }
}
