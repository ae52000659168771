// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.

namespace devDept.Eyeshot.Control
{
    /// <summary>The toolbar button that pans with the mouse.</summary>
    public class PanToolBarButton : ToolBarButton
    {
        public PanToolBarButton(string toolTip, styleType style, bool enabled = true, bool visible = true)
            : base(null, "Pan", toolTip, style, enabled, visible)
        {
        }
    }
}
