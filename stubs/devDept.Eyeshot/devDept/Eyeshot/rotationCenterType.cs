// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    public enum rotationCenterType
    {
        CursorLocation,
        Point,
        ViewportCenter,
        Target,
    }
}
