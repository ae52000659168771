// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.

namespace devDept.Eyeshot.Control
{
    /// <summary>A colour legend drawn in the view.</summary>
    public class Legend
    {
        public bool Visible { get; set; }
    }
}
