/*
 * A mesh viewport built on the Eyeshot 3D viewport; each style update first copies the locally
 * configured 3D style into the shared Eyeshot 3D options.
 */
using ValvoNia.Cad;
using Jalvavel.Graphics.GraphicsData;
using System.Windows.Forms;

namespace ElnoRa.Graphics.Viewports
{
    public abstract class ViewportMesh3D : ViewportEyeshot3D
    {
        public ViewportMesh3D(GraphicManager manager, string name = "") : base(manager, name)
        {
            type = ViewportType.Mesh3D;
            dataType = DataType.Mesh;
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
