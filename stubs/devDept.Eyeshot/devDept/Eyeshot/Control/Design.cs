// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
namespace devDept.Eyeshot.Control
{
    /// <summary>The design workspace control.</summary>
    public partial class Design : Workspace
    {
    }
}
