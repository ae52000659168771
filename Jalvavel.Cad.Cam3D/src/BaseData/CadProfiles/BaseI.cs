using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Lib.Helpers;
using NormeLin.Lib.Enums;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;
/// <summary>
/// Class BaseI
/// </summary>
[JsonConverter(typeof(Cam3DItemJsonConverter<BaseI>))]
public partial class BaseI : Profile
{
    #region Public Properties

    /// <summary>
    /// Gets the category.
    /// </summary>
    /// <value>The category.</value>
    public override ProfileCategory? Category => ProfileCategory.IBeam;

    /// <summary>
    /// Gets or sets the height.
    /// </summary>
    /// <value>The height.</value>
    public double Height
    {
        // An absent key reads as 0.
        get => TryGetDim(nameof(Height))!.GetValueOrDefault(0);
        set
        {
            // An equal value is not written, so setting 0 on a missing key never creates an entry.
            if (value == Height)
                return;

            if (dimensions.ContainsKey(nameof(Height)))
                dimensions[nameof(Height)] = value;
            else
                dimensions.Add(nameof(Height), value);
        }
    }

    /// <summary>
    /// Gets or sets the width.
    /// </summary>
    /// <value>The width.</value>
    public double Width
    {
        get => TryGetDim(nameof(Width))!.GetValueOrDefault(0);
        set
        {
            if (value == Width)
                return;

            if (dimensions.ContainsKey(nameof(Width)))
                dimensions[nameof(Width)] = value;
            else
                dimensions.Add(nameof(Width), value);
        }
    }

    /// <summary>
    /// Gets or sets the web thickness.
    /// </summary>
    /// <value>The web thickness.</value>
    public double WebThickness
    {
        get => TryGetDim(nameof(WebThickness))!.GetValueOrDefault(0);
        set
        {
            if (value == WebThickness)
                return;

            if (dimensions.ContainsKey(nameof(WebThickness)))
                dimensions[nameof(WebThickness)] = value;
            else
                dimensions.Add(nameof(WebThickness), value);
        }
    }

    /// <summary>
    /// Gets or sets the flange thickness.
    /// </summary>
    /// <value>The flange thickness.</value>
    public double FlangeThickness
    {
        get => TryGetDim(nameof(FlangeThickness))!.GetValueOrDefault(0);
        set
        {
            if (value == FlangeThickness)
                return;

            if (dimensions.ContainsKey(nameof(FlangeThickness)))
                dimensions[nameof(FlangeThickness)] = value;
            else
                dimensions.Add(nameof(FlangeThickness), value);
        }
    }



    #endregion

    #region Contructors

    /// <summary>
    /// Initializes a new instance of the <see cref="BaseI"/> class.
    /// </summary>
    public BaseI() : this(string.Empty)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BaseI"/> class.
    /// </summary>
    /// <param name="clone">The clone.</param>
    public BaseI(BaseI clone) : base(clone)
    {
    }

    /// <summary>
    /// Returns a copy of this instance.
    /// </summary>
    /// <returns></returns>
    public override object Clone()
    {
        return new BaseI(this);
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Gets the height
    /// </summary>
    /// <returns>A value from 0 to infinity</returns>
    public override double? GetHeight()
    {
        return TryGetDim(nameof(Height));
    }

    /// <summary>
    /// Gets either the top- or bottom-Flange-Width that ever is the greater.
    /// </summary>
    /// <returns>The width</returns>
    public override double? GetWidth()
    {
        // If both widths are missing, the result is null.
        var topWidth = GetTopFlangeWidth();
        var bottomWidth = GetBottomFlangeWidth();
        if (topWidth == null)
            return bottomWidth;

        if (bottomWidth == null)
            return topWidth;

        return Math.Max(topWidth.GetValueOrDefault(), bottomWidth.GetValueOrDefault());
    }

    /// <summary>
    /// Gets the top flange width.
    /// </summary>
    /// <returns>A value from 0 to infinity.</returns>
    public override double? GetTopFlangeWidth()
    {
        return TryGetDim(nameof(Width));
    }

    /// <summary>
    /// Gets the bottom flange width.
    /// </summary>
    /// <returns>A value from 0 to infinity.</returns>
    public override double? GetBottomFlangeWidth()
    {
        // The bottom flange width is stored under its own key. When it is absent, this returns
        // null and GetWidth falls back to the top width.
        return TryGetDim(nameof(Width) + "_Bottom");
    }

    /// <summary>
    /// Gets the web thickness.
    /// </summary>
    /// <returns>The thickness</returns>
    public override double? GetWebThickness(bool includeRadius = false)
    {
        var webThickness = TryGetDim(nameof(WebThickness));
        if (includeRadius == false || webThickness == null)
            return webThickness;

        // The web thickness with radius adds only the top fillet radius, not two radii.
        var rinner = TryGetDim("WebFilletRadiusTop");
        if (rinner == null)
            return webThickness;

        return webThickness.GetValueOrDefault() + rinner.GetValueOrDefault();
    }

    /// <summary>
    /// Gets the top flange thickness.
    /// </summary>
    /// <returns>The thickness</returns>
    public override double? GetTopFlangeThickness(bool includeRadius = false)
    {
        // Read from the FlangeThickness property's key, falling back to "FlangeThickness_Top"
        // when that key is absent.
        var flangeThickness = TryGetDim(nameof(FlangeThickness)) ?? TryGetDim(nameof(FlangeThickness) + "_Top");
        if (includeRadius == false || flangeThickness == null)
            return flangeThickness;

        var rinner = TryGetDim("WebFilletRadiusTop");
        if (rinner == null)
            return flangeThickness;

        return flangeThickness.GetValueOrDefault() + rinner.GetValueOrDefault();
    }

    /// <summary>
    /// Gets the min flange thickness.
    /// </summary>
    /// <returns></returns>
    public override double? GetMinFlangeThickness(bool includeRadius = false)
    {
        var top = GetTopFlangeThickness(includeRadius);
        var bottom = GetBottomFlangeThickness(includeRadius);
        // A missing thickness counts as 0 here. With the top thickness missing, the minimum
        // becomes 0 rather than the bottom value.
        return Math.Min(top.GetValueOrDefault(), bottom.GetValueOrDefault());
    }

    /// <summary>
    /// Gets the max flange thickness.
    /// </summary>
    /// <returns></returns>
    public override double? GetMaxFlangeThickness(bool includeRadius = false)
    {
        var top = GetTopFlangeThickness(includeRadius);
        var bottom = GetBottomFlangeThickness(includeRadius);
        // A missing thickness counts as 0, so the result is 0 rather than null when neither
        // thickness is stored.
        return Math.Max(top.GetValueOrDefault(), bottom.GetValueOrDefault());
    }

    /// <summary>
    /// Gets the contours of this profile.
    /// </summary>
    /// <param name="useRealProfile">Whether the real profile should be used.</param>
    /// <param name="precision">The precision how rounded the results should be.</param>
    /// <exception cref="InvalidProfileDimensionException"></exception>
    /// <returns></returns>
    public override List<Path> GetContours(bool useRealProfile, double precision = 1e-6)
    {
        // Throws before any geometry is built, so an outline is never produced from missing or
        // invalid dimensions.
        if (HasValidDimensions() == false)
            throw new InvalidProfileDimensionException();

        var curves=new List<ITrimmedCurve>();

        // BaseI.
        var halfH = MathHelper.Round(Height / 2, precision);
        var halfW = MathHelper.Round(Width / 2, precision);
        var halfWeb = MathHelper.Round(WebThickness / 2, precision);
        // One flange thickness is used for both flanges, the larger of top and bottom, so the
        // outline is symmetric even when the two stored thicknesses differ. No fillet radius is
        // added here.
        var fT = MathHelper.Round(GetMaxFlangeThickness()!.GetValueOrDefault(), precision);

        // The outline lies in the plane x = 0, with the second coordinate running along the height
        // and the third along the width. The twelve segments run end to start, forming one closed
        // loop that starts at the bottom-left flange corner and goes up the left side.
        curves.Add(new Segment(0, -halfH, -halfW, 0, -halfH + fT, -halfW));
        curves.Add(new Segment(0, -halfH + fT, -halfW, 0, -halfH + fT, -halfWeb));
        curves.Add(new Segment(0, -halfH + fT, -halfWeb, 0, halfH - fT, -halfWeb));
        curves.Add(new Segment(0, halfH - fT, -halfWeb, 0, halfH - fT, -halfW));
        curves.Add(new Segment(0, halfH - fT, -halfW, 0, halfH, -halfW));
        curves.Add(new Segment(0, halfH, -halfW, 0, halfH, halfW));

        // The right side mirrors the left in reverse order, ending back at the start point of the
        // first segment. For example, Height 200, Width 100, WebThickness 6 and flange 10 give
        // halfH 100, halfW 50, halfWeb 3, with the inner flange faces at -90 and 90.
        curves.Add(new Segment(0, halfH, halfW, 0, halfH - fT, halfW));
        curves.Add(new Segment(0, halfH - fT, halfW, 0, halfH - fT, halfWeb));
        curves.Add(new Segment(0, halfH - fT, halfWeb, 0, -halfH + fT, halfWeb));
        curves.Add(new Segment(0, -halfH + fT, halfWeb, 0, -halfH + fT, halfW));
        curves.Add(new Segment(0, -halfH + fT, halfW, 0, -halfH, halfW));
        curves.Add(new Segment(0, -halfH, halfW, 0, -halfH, -halfW));

        var path = new Path(curves);
        // Segments that shrink to zero length within precision are dropped, for example when the
        // flange thickness equals half the height.
        path.RemoveNullElements(precision);

        return [path];
    }

    #endregion
}
