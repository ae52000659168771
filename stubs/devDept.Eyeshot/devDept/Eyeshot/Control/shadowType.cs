// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.

namespace devDept.Eyeshot.Control
{
    /// <summary>The kind of shadows drawn.</summary>
    public enum shadowType
    {
        None,
        Planar,
        Soft,
        Realistic,
    }
}
