// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.

namespace devDept.Eyeshot.Control
{
    /// <summary>Where the colour of the edges comes from.</summary>
    public enum edgeColorMethodType
    {
        EntityColor,
        SingleColor,
        EntityColorDarker,
        // Names another version of the library gives; ElnoRa.Graphics sets them.
        UseRenderingColor,
    }
}
