// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
namespace devDept.Eyeshot.Control
{
    /// <summary>How a viewport rotates.</summary>
    public class RotateSettings
    {
        public bool Enabled { get; set; } = true;

        public rotationType RotationMode { get; set; }

        public rotationCenterType RotationCenter { get; set; }
    }
}
