/*
 * Specializes the Eyeshot CAD viewport for AutoCAD data: it marks the data type as AutoCAD,
 * applies the locally configured 3D style before the base styling runs, and sets the current block
 * to millimetres after scene setup.
 */
using Core = ValvoNia;
namespace ElnoRa.Graphics.Viewports;

public abstract class ViewportExtrudedAutocad2D : ViewportEyeshotCAD
{
    #region Constructors and Destructors

    public ViewportExtrudedAutocad2D(GraphicManager manager, string name = "") : base(manager, name)
    {
        dataType = DataType.Autocad;
    }

    #endregion

    #region Methods

    protected override void UpdateControlStyle()
    {
        // Set before the base call because the base UpdateControlStyle reads this style to pick
        // the background colour.
        manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Style = Core.Cad.LocalSettings.GraphicOptions.Style3D;

        base.UpdateControlStyle();
    }

    protected override void SetSceneSettings()
    {
        base.SetSceneSettings();

        if (CurrentBlock != null)
        {
            CurrentBlock.Units = devDept.Geometry.linearUnitsType.Millimeters;
        }
    }

    #endregion
}
