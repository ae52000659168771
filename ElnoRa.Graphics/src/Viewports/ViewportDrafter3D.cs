/*
 * A 3D viewport for solids whose style refresh takes its 3D style from the local settings' graphic
 * options.
 */
using ValvoNia.Cad.Graphics;
using static ValvoNia.Cad.LocalSettings;

namespace ElnoRa.Graphics.Viewports
{
    public class ViewportDrafter3D : ViewportEyeshot3D
    {
        public ViewportDrafter3D(GraphicManager manager, string name = "") : base(manager, name)
        {
            this.type = ViewportType.Solid3D;
            this.dataType = DataType.Solids;
        }

        protected override void UpdateControlStyle()
        {
            // Style3D comes through the static import of LocalSettings and is copied in before the
            // base refresh reads it.
            manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Style = GraphicOptions.Style3D;

            base.UpdateControlStyle();

        }
    }
}
