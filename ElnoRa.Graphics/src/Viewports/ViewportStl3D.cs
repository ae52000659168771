/*
 * Abstract STL viewport that copies the local 3D style into the manager's options before the base
 * style update, and sets the current block to millimeters after the base scene setup.
 */
using System.Windows.Forms;

namespace ElnoRa.Graphics.Viewports
{
    /// <summary>
    /// Model Space
    /// </summary>
    public abstract class ViewportStl3D : ViewportEyeshotCAD
    {
        public ViewportStl3D(GraphicManager manager, string name = "") : base(manager, name)
        {
            // Every derived viewport starts with STL as its data type and createWorkUnit set to
            // true.
            dataType = DataType.STL;
            createWorkUnit = true;
        }

        protected override void UpdateControlStyle()
        {
            // This is written before the base call, so any read of this option there gets the
            // local 3D style.
            manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Style = ValvoNia.Cad.LocalSettings.GraphicOptions.Style3D;
            base.UpdateControlStyle();
        }

        protected override void SetSceneSettings()
        {
            // The base setup runs first, and the millimeter override follows it. The override is
            // skipped when no block is current.
            base.SetSceneSettings();

            if (CurrentBlock != null)
            {
                CurrentBlock.Units = devDept.Geometry.linearUnitsType.Millimeters;
            }
        }
    }
}
