// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
namespace devDept.Eyeshot.Control
{
    /// <summary>How a viewport rotates.</summary>
    public class RotateSettings
    {
        public bool Enabled { get; set; } = true;

        public rotationType RotationMode { get; set; }

        public rotationCenterType RotationCenter { get; set; }

        public devDept.Geometry.Point3D Center { get; set; }

        public int KeysStep { get; set; } = 1;

        public MouseButton MouseButton { get; set; }

        public double Speed { get; set; } = 1;
    }
}
