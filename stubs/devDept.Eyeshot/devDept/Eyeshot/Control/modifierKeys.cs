// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.

namespace devDept.Eyeshot.Control
{
    /// <summary>The keys held with a mouse button for a view action.</summary>
    public enum modifierKeys
    {
        None,
        Shift,
        Ctrl,
        Alt,
    }
}
