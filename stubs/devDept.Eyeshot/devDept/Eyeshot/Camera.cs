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

        /// <summary>Places the camera again from its target, rotation and distance; the stand-in keeps no location.</summary>
        public void UpdateLocation()
        {
        }
    }
}
