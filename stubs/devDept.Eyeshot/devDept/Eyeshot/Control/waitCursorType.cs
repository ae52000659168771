// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.

namespace devDept.Eyeshot.Control
{
    /// <summary>When the wait cursor shows.</summary>
    public enum waitCursorType
    {
        Automatic,
        Never,
        Always,
        // Names another version of the library gives; ElnoRa.Graphics sets them.
        None,
    }
}
