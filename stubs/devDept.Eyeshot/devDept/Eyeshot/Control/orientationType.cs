// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.

namespace devDept.Eyeshot.Control
{
    /// <summary>Which axis points up.</summary>
    public enum orientationType
    {
        UpAxisY,
        UpAxisZ,
        UpAxisX,
        // Names another version of the library gives; ElnoRa.Graphics sets them.
        Manual,
    }
}
