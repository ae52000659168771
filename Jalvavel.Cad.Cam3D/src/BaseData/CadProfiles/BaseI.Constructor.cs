namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

public partial class BaseI
{
    public BaseI(string name) : base(name)
    {
    }

    /// <summary>
    /// An I section is valid when height, width, web and flange thickness are set and the web and
    /// the two flanges fit inside the width and height.
    /// </summary>
    public override bool HasValidDimensions()
    {
        return Height > 0 && Width > 0 && WebThickness > 0 && FlangeThickness > 0
            && WebThickness < Width && 2 * FlangeThickness < Height;
    }

    /// <summary>
    /// Gets the bottom flange thickness.
    /// </summary>
    /// <returns>The thickness</returns>
    public override double? GetBottomFlangeThickness(bool includeRadius = false)
    {
        var flangeThickness = TryGetDim(nameof(FlangeThickness) + "_Bottom");
        if (includeRadius == false || flangeThickness == null)
            return flangeThickness;

        var rinner = TryGetDim("WebFilletRadiusBottom");
        if (rinner == null)
            return flangeThickness;

        return flangeThickness.GetValueOrDefault() + rinner.GetValueOrDefault();
    }
}
