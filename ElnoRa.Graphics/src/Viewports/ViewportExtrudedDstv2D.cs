/*
 * Sets up a DSTV-data viewport on top of the Eyeshot CAD viewport. It copies the local 3D style
 * into the options before the base styling runs, and sets the current block's units to millimetres
 * after the base scene setup.
 */
using ElnoRa.Graphics;
using ElnoRa.Graphics.Viewports;
using Jalvavel.Graphics.GraphicsData;
using ValvoNia.Base.Extensions;
using Core = ValvoNia;

namespace ElnoRa.Graphics.Viewports
{
    public abstract class ViewportExtrudedDstv2D : ViewportEyeshotCAD
    {
        public ViewportExtrudedDstv2D(GraphicManager manager, string name = "") : base(manager, name)
        {
            this.dataType = DataType.Dstv;
        }

        protected override void UpdateControlStyle()
        {
            this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Style =
                Core.Cad.LocalSettings.GraphicOptions.Style3D;
            base.UpdateControlStyle();
        }

        protected override void SetSceneSettings()
        {
            base.SetSceneSettings();
            // Units are set only when a block exists.
            if (this.CurrentBlock != null)
                this.CurrentBlock.Units = devDept.Geometry.linearUnitsType.Millimeters;
        }
    }
}
