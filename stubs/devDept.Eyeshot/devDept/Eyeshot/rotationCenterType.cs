// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    public enum rotationCenterType
    {
        CursorLocation,
        Point,
        ViewportCenter,
        Target,
        // Names another version of the library gives; ElnoRa.Graphics sets them.
        ModelCenter,
    }
}
