// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.

namespace devDept.Eyeshot.Control
{
    /// <summary>How the origin symbol is drawn.</summary>
    public enum originSymbolStyleType
    {
        Solid,
        Wire,
        Shaded,
        Ball,
        // Names another version of the library gives; ElnoRa.Graphics sets them.
        CoordinateSystem,
    }
}
