/*
 * A 2D viewport of type Solid2D whose style refresh always forces shaded wireframe.
 */
using ValvoNia.Cad.Graphics;

namespace ElnoRa.Graphics.Viewports
{
    public class ViewportDimensioning2D : ViewportEyeshot2D
    {
        public ViewportDimensioning2D(GraphicManager manager, string name = "") : base(manager, name)
        {
            this.type = ViewportType.Solid2D;
        }
        protected override void UpdateControlStyle()
        {
            // Written before the base call so the base refresh picks up this style; it goes into
            // the manager's shared options, not a field of this viewport.
            manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Style = GraphicStyle.ShadedWireframe;

            base.UpdateControlStyle();

        }
    }
}
