// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    public enum actionType
    {
        None,
        SelectByPick,
        SelectByBox,
        SelectVisibleByPick,
        SelectVisibleByBox,
        Zoom,
        Pan,
        Rotate,
        ZoomWindow,
        // Names another version of the library gives; ElnoRa.Graphics sets them.
        ZoomToFit,
        MouseSelect,
        Selecting,
    }
}
