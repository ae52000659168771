// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.

namespace devDept.Eyeshot.Control
{
    /// <summary>The cube in a corner of the view that shows and sets the camera's direction.</summary>
    public class ViewCubeIcon
    {
        public bool Visible { get; set; } = true;

        public coordinateSystemPositionType Position { get; set; }

        public int Size { get; set; } = 100;
    }
}
