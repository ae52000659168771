// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    public enum viewType
    {
        Top,
        Front,
        Side,
        Right,
        Left,
        Rear,
        Bottom,
        Isometric,
        Dimetric,
        Trimetric,
        Other,
        Plan,
        // Names another version of the library gives; ElnoRa.Graphics sets them.
        BackIso,
    }
}
