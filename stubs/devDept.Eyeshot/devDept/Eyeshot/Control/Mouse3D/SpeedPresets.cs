// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
namespace devDept.Eyeshot.Control.Mouse3D
{
    /// <summary>The speed factors that the 3D mouse menu offers, slowest first.</summary>
    internal static class SpeedPresets
    {
        internal static readonly double[] dzt = { 0.25, 0.5, 1.0, 2.0, 4.0 };
    }
}
