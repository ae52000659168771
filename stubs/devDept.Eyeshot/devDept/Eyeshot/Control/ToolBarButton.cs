// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
namespace devDept.Eyeshot.Control
{
    /// <summary>A button of a view toolbar.</summary>
    public class ToolBarButton
    {
    }
}
