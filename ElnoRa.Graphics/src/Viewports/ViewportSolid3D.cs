/*
 * A solids viewport built on the Eyeshot 3D viewport; each style update first copies the locally
 * configured 3D style into the shared Eyeshot 3D options.
 */
using ValvoNia.Cad;
using Jalvavel.Graphics.GraphicsData;
using System.Windows.Forms;

namespace ElnoRa.Graphics.Viewports
{
    public abstract class ViewportSolid3D : ViewportEyeshot3D
    {
        public ViewportSolid3D(GraphicManager manager, string name = "") : base(manager, name)
        {
            type = ViewportType.Solid3D;
            dataType = DataType.Solids;
        }
        protected override void UpdateControlStyle()
        {
            // This is set before the base call, so the base update runs with the local style
            // already stored in the options.
            manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Style = LocalSettings.GraphicOptions.Style3D;
            base.UpdateControlStyle();
        }
    }
}
