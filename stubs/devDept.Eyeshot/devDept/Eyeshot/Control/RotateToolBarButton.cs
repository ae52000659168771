// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.

namespace devDept.Eyeshot.Control
{
    /// <summary>The toolbar button that rotates with the mouse.</summary>
    public class RotateToolBarButton : ToolBarButton
    {
        public RotateToolBarButton(string toolTip, styleType style, bool enabled = true, bool visible = true)
            : base(null, "Rotate", toolTip, style, enabled, visible)
        {
        }
    }
}
