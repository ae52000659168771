// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.

namespace devDept.Eyeshot.Control
{
    /// <summary>How back faces are coloured.</summary>
    public enum backfaceColorMethodType
    {
        EntityColor,
        SingleColor,
        Cull,
        // Names another version of the library gives; ElnoRa.Graphics sets them.
        Tinted,
    }
}
