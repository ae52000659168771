// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.

namespace devDept.Eyeshot.Control
{
    /// <summary>The toolbar button that zooms on a window drawn with the mouse.</summary>
    public class ZoomWindowToolBarButton : ToolBarButton
    {
        public ZoomWindowToolBarButton(string toolTip, styleType style, bool enabled = true, bool visible = true)
            : base(null, "ZoomWindow", toolTip, style, enabled, visible)
        {
        }
    }
}
