// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.

namespace devDept.Eyeshot.Control
{
    /// <summary>Where the colour of the hidden-lines view comes from.</summary>
    public enum hiddenLinesColorMethodType
    {
        EntityColor,
        SingleColor,
        // Names another version of the library gives; ElnoRa.Graphics sets them.
        ShadeOriginalEntityColor,
    }
}
