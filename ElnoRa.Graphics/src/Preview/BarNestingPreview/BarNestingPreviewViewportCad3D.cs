using ElnoRa.Graphics.Viewports;

namespace ElnoRa.Graphics.Preview.BarNestingPreview
{
    /// <summary>
    /// The CAD viewport of the bar-nesting preview (no part holds it; written from BarNestingPreviewManager, which creates
    /// it for ViewportType.CAD under the 3D conditions): it shows the CAD file as the CAD viewport base does.
    /// </summary>
    public class BarNestingPreviewViewportCad3D : ViewportEyeshotCAD
    {
        public BarNestingPreviewViewportCad3D(GraphicManager manager, string name = "")
            : base(manager, name)
        {
        }
    }
}
