// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.

namespace devDept.Eyeshot.Control
{
    /// <summary>The corner a view icon sits in.</summary>
    public enum coordinateSystemPositionType
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }
}
