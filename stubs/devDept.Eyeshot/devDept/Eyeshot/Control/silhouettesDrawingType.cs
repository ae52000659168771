// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.

namespace devDept.Eyeshot.Control
{
    /// <summary>When silhouettes are drawn.</summary>
    public enum silhouettesDrawingType
    {
        Never,
        LastFrame,
        Always,
        // Names another version of the library gives; ElnoRa.Graphics sets them.
        Optimized,
    }
}
