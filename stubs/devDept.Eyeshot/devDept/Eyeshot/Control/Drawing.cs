// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
namespace devDept.Eyeshot.Control
{
    /// <summary>The workspace for 2D drawings on sheets.</summary>
    public class Drawing : Workspace
    {
        public Sheet ActiveSheet { get; set; }
    }
}
