/*
 * A STEP data viewport built on the Eyeshot CAD viewport. It puts the local 3D style into the
 * shared options before each style update, and it sets the current block to millimetres after the
 * base scene settings are applied.
 */
using devDept.Geometry;
using ElnoRa.Graphics.Supervisor;
using ValvoNia.Cad;
using Jalvavel.Graphics.GraphicsData;
using System.Windows.Forms;

namespace ElnoRa.Graphics.Viewports
{
    public abstract class ViewportStep3D : ViewportEyeshotCAD
    {
        public ViewportStep3D(GraphicManager manager, string name = "") : base(manager, name)
        {
            dataType = DataType.Step;
        }
        protected override void UpdateControlStyle()
        {
            manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Style = LocalSettings.GraphicOptions.Style3D;
            base.UpdateControlStyle();
        }
        protected override void SetSceneSettings()
        {
            base.SetSceneSettings();
            // Units are set after the base call, so millimetres are the last value written; when
            // there is no current block, nothing is changed.
            if (CurrentBlock != null)
            {
                CurrentBlock.Units = linearUnitsType.Millimeters;
            }
        }
    }
}
