/*
 * Describes a lipped channel cross-section by four named dimensions, checks that they form a
 * consistent shape, reports flange and web sizes taken from them, and builds the section outline
 * as one closed path. GetContours calls HasValidDimensions first and throws
 * InvalidProfileDimensionException when it fails, so every outline comes from dimensions that
 * passed each check. Dimensions live in the inherited store, read through TryGetDim and written
 * through DimensionsSetter.
 */
using System.Text.Json.Serialization;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Lib.Helpers;
using NormeLin.Lib.Enums;
using System.Collections.Generic;
using Jalvavel.Cad.Cam3D.Exceptions;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;


[JsonConverter(typeof(Cam3DItemJsonConverter<BaseC>))]
public partial class BaseC : Profile
{
    #region public Properties

    public override ProfileCategory? Category => ProfileCategory.Channel;

    /// <summary>
    /// Each property reads and writes its named entry in the inherited store, so setting one
    /// changes what HasValidDimensions and GetContours see.
    /// </summary>
    public double Height { get => TryGetDim("Height", 0); set => DimensionsSetter("Height", value); }
    public double Width { get => TryGetDim("Width", 0); set => DimensionsSetter("Width", value); }
    public double Thickness { get => TryGetDim("Thickness", 0); set => DimensionsSetter("Thickness", value); }
    public double LipsHeight { get => TryGetDim("LipsHeight", 0); set => DimensionsSetter("LipsHeight", value); }

    #endregion
    #region Constructors

    public BaseC() : this(string.Empty) { }

    /// <summary>
    /// Copy Constructor
    /// </summary>
    /// <param name="clone">the Profile to copy</param>
    public BaseC(BaseC clone) : base(clone) { }

    #endregion
    #region Public and Private Methods

    public override object Clone() => new BaseC(this);

    public override bool HasValidDimensions()
    {
        // Negated comparisons also reject NaN, since every comparison with NaN is false. The
        // checks keep the outline from crossing itself: two wall thicknesses fit inside the width,
        // the lips cannot meet across the height, and each lip stands out past the flange
        // thickness.
        if (!(Height > 0) ||
            !(Width > 0) ||
            !(Thickness > 0) ||
            !(LipsHeight > 0) ||
            !(Thickness < Height) ||
            !(Thickness < Width / 2) ||
            !(LipsHeight < Height / 2) ||
            !(LipsHeight > Thickness))
            return false;
        return true;
    }
    public override double? GetHeight() => TryGetDim(ProfileConstants.H);
    public override double? GetWidth() => TryGetDim(ProfileConstants.W);
    public override double? GetTopFlangeWidth() => TryGetDim("Width");
    public override double? GetBottomFlangeWidth() => TryGetDim("Width");
    public override double? GetWebThickness(bool includeRadius = false)
    {
        double? webThickness = TryGetDim("WebThickness");
        // The radius is added only when asked for and when the thickness exists; a missing radius
        // returns the bare thickness, e.g. 5 plus a radius of 3 gives 8.
        if (includeRadius && webThickness.HasValue)
        {
            double? topFlangeRadius = TryGetDim("TopFlangeRadius");

            if (!topFlangeRadius.HasValue)
            {
                return webThickness;
            }
            else
            {
                return webThickness.GetValueOrDefault() +
                       topFlangeRadius.GetValueOrDefault();
            }
        }
        return webThickness;
    }
    public override double? GetTopFlangeThickness(bool includeRadius = false)
    {
        double? topFlangeThickness = TryGetDim("Thickness");
        if (includeRadius && topFlangeThickness.HasValue)
        {
            double? topFlangeRadius = TryGetDim("TopFlangeRadius");
            if (!topFlangeRadius.HasValue)
            {
                return topFlangeThickness;
            }
            else
            {
                return topFlangeThickness.GetValueOrDefault() + topFlangeRadius.GetValueOrDefault();
            }
        }

        return topFlangeThickness;
    }

    public override double? GetBottomFlangeThickness(bool includeRadius = false)
    {
        // Both flanges read the one Thickness value, so top and bottom differ only by which radius
        // entry is added.
        double? bottomFlangeThickness = TryGetDim("Thickness");
        if (includeRadius && bottomFlangeThickness.HasValue)
        {
            double? bottomFlangeRadius = TryGetDim("BottomFlangeRadius");
            if (!bottomFlangeRadius.HasValue)
            {
                return bottomFlangeThickness;
            }
            else
            {
                return bottomFlangeThickness.GetValueOrDefault() + bottomFlangeRadius.GetValueOrDefault();
            }
        }
        return bottomFlangeThickness;
    }
    public override double? GetMinFlangeThickness(bool includeRadius = false) => GetTopFlangeThickness();
    public override double? GetMaxFlangeThickness(bool includeRadius = false) => GetTopFlangeThickness();

    public override List<Path> GetContours(bool useRealProfile, double precision = 1E-06)
    {
        if (!HasValidDimensions())
        {
            throw new InvalidProfileDimensionException(null);
        }
        double pointX;
        double halfH, halfW, t, Lt;
        List<ITrimmedCurve> curveList = new List<ITrimmedCurve>();
        // Halving centres the section on the origin, and rounding happens once here so corners
        // shared by two segments get identical coordinates.
        halfH = MathHelper.Round(Height / 2, precision);
        halfW = MathHelper.Round(Width / 2, precision);
        t = MathHelper.Round(Thickness, precision);
        Lt = MathHelper.Round(LipsHeight, precision);

        // All points lie in the plane x = 0, with the second coordinate along the height and the
        // third along the width.
        pointX = 0;
        // Each segment starts where the last ended, closing one loop. With Height 100, Width 50,
        // Thickness 5, LipsHeight 20 the corners run (-50,-25), (-30,-25), (-30,-20), (-45,-20),
        // (-45,20), (45,20), (45,-20), (30,-20), (30,-25), (50,-25), (50,25), (-50,25) and back:
        // bottom lip, inner flanges and web, top lip, then the outer faces.
        curveList.Add(new Segment(pointX, -halfH, -halfW, pointX, -halfH + Lt, -halfW));
        curveList.Add(new Segment(pointX, -halfH + Lt, -halfW, pointX, -halfH + Lt, -halfW + t));
        curveList.Add(new Segment(pointX, -halfH + Lt, -halfW + t, pointX, -halfH + t, -halfW + t));
        curveList.Add(new Segment(pointX, -halfH + t, -halfW + t, pointX, -halfH + t, halfW - t));
        curveList.Add(new Segment(pointX, -halfH + t, halfW - t, pointX, halfH - t, halfW - t));
        curveList.Add(new Segment(pointX, halfH - t, halfW - t, pointX, halfH - t, -halfW + t));
        curveList.Add(new Segment(pointX, halfH - t, -halfW + t, pointX, halfH - Lt, -halfW + t));
        curveList.Add(new Segment(pointX, halfH - Lt, -halfW + t, pointX, halfH - Lt, -halfW));
        curveList.Add(new Segment(pointX, halfH - Lt, -halfW, pointX, halfH, -halfW));
        curveList.Add(new Segment(pointX, halfH, -halfW, pointX, halfH, halfW));
        curveList.Add(new Segment(pointX, halfH, halfW, pointX, -halfH, halfW));
        curveList.Add(new Segment(pointX, -halfH, halfW, pointX, -halfH, -halfW));

        Path baseProfile = new Path(curveList);
        baseProfile.RemoveNullElements(precision);
        // The outline is returned as the only path in the list.
        return new List<Path>() { baseProfile };
    }
    #endregion
}
