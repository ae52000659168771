// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.

namespace devDept.Eyeshot.Control
{
    /// <summary>Where the view zooms.</summary>
    public enum zoomStyleType
    {
        AtCursorLocation,
        Pointer,
        Center,
    }
}
