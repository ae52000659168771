// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.

namespace devDept.Eyeshot.Control
{
    /// <summary>How the camera moves in navigation mode.</summary>
    public enum navigationType
    {
        Examine,
        Walk,
        Fly,
    }
}
