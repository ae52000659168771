// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.

namespace devDept.Eyeshot.Control
{
    /// <summary>How a perspective view is fitted or zoomed.</summary>
    public enum perspectiveFitType
    {
        Accurate,
        Quick,
        PointerPosition,
        // Names another version of the library gives; ElnoRa.Graphics sets them.
        ZoomExtentsFoV,
    }
}
