// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.

namespace devDept.Eyeshot.Control
{
    /// <summary>The toolbar button that fits the scene in the view.</summary>
    public class ZoomFitToolBarButton : ToolBarButton
    {
        public ZoomFitToolBarButton(string toolTip, styleType style, bool enabled = true, bool visible = true)
            : base(null, "ZoomFit", toolTip, style, enabled, visible)
        {
        }
    }
}
