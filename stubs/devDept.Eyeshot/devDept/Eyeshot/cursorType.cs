// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    public enum cursorType
    {
        Default,
        Pan,
        Zoom,
        Rotate,
        Select,
        Wait,
    }
}
