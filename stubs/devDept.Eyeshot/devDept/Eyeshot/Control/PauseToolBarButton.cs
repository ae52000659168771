// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
namespace devDept.Eyeshot.Control
{
    /// <summary>The toolbar button that pauses a running job.</summary>
    public class PauseToolBarButton : ToolBarButton
    {
    }
}
