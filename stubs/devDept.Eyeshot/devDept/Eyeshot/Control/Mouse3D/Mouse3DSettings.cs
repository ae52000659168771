// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
namespace devDept.Eyeshot.Control.Mouse3D
{
    /// <summary>The settings of a 3D mouse (a device; nothing reads them in the stand-in).</summary>
    public class Mouse3DSettings
    {
        public bool Enabled { get; set; }

        public bool AutoCenterOfRotation { get; set; }

        public centerOfRotationVisibilityType CenterOfRotationVisibilityMode { get; set; }

        public bool LockHorizon { get; set; }

        public double SpeedFactor { get; set; } = 1.0;
    }
}
