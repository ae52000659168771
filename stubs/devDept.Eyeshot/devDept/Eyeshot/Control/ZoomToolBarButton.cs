// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.

namespace devDept.Eyeshot.Control
{
    /// <summary>The toolbar button that zooms with the mouse.</summary>
    public class ZoomToolBarButton : ToolBarButton
    {
        public ZoomToolBarButton(string toolTip, styleType style, bool enabled = true, bool visible = true)
            : base(null, "Zoom", toolTip, style, enabled, visible)
        {
        }
    }
}
