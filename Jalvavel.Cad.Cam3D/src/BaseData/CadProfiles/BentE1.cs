/*
 * Describes a bent profile made of a flat web with an angled flange at each end, keeping its seven
 * sizes in the inherited dimensions dictionary. Every flange width and thickness getter returns
 * null, and the web thickness comes from the Thickness entry. GetContours checks
 * HasValidDimensions and throws on failure. It then builds one closed eight-point outline in the
 * ZY plane from straight segments only. The web lies along Y between -WebHeight/2 and WebHeight/2,
 * with its faces at Z ±Thickness/2.
 */
using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Cam3D.ProjectStructure;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Lib.Helpers;
using NormeLin.Lib.Enums;
using NormeLin.Lib.Extensions;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System;
using static Jalvavel.Cad.Cam3D.ProjectStructure.ProjectStructure;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

[JsonConverter(typeof(Cam3DItemJsonConverter<BentE1>))]
public sealed partial class BentE1 : Profile
{
    public override ProfileCategory? Category => ProfileCategory.E1BentProfile;

    #region DEFS
    /// <summary>
    /// Each size reads through TryGetDim with a fallback of 0. Its setter skips the write when the
    /// value equals the current reading, so setting 0 on an absent key adds nothing.
    /// </summary>
    public double WebHeight
    {
        get => TryGetDim(DefBentE1.WebHeight, 0);
        set
        {
            if (value == WebHeight)
            {
                return;
            }

            if (!dimensions.ContainsKey(DefBentE1.WebHeight))
            {
                dimensions.Add(DefBentE1.WebHeight, value);
            }
            else
            {
                dimensions[DefBentE1.WebHeight] = value;
            }
        }
    }

    public double TopFlangeWidth
    {
        get => TryGetDim(DefBentE1.TopFlangeWidth, 0);
        set
        {
            if (value == TopFlangeWidth)
            {
                return;
            }

            if (!dimensions.ContainsKey(DefBentE1.TopFlangeWidth))
            {
                dimensions.Add(DefBentE1.TopFlangeWidth, value);
            }
            else
            {
                dimensions[DefBentE1.TopFlangeWidth] = value;
            }
        }
    }

    public double BottomFlangeWidth
    {
        get => TryGetDim(DefBentE1.BottomFlangeWidth, 0);
        set
        {
            if (value == BottomFlangeWidth)
            {
                return;
            }

            if (!dimensions.ContainsKey(DefBentE1.BottomFlangeWidth))
            {
                dimensions.Add(DefBentE1.BottomFlangeWidth, value);
            }
            else
            {
                dimensions[DefBentE1.BottomFlangeWidth] = value;
            }
        }
    }

    public double Thickness
    {
        get => TryGetDim(DefBentE1.Thickness, 0);
        set
        {
            if (value == Thickness)
            {
                return;
            }

            if (!dimensions.ContainsKey(DefBentE1.Thickness))
            {
                dimensions.Add(DefBentE1.Thickness, value);
            }
            else
            {
                dimensions[DefBentE1.Thickness] = value;
            }
        }
    }

    public double Radius
    {
        get => TryGetDim(DefBentE1.Radius, 0);
        set
        {
            if (value == Radius)
            {
                return;
            }

            if (!dimensions.ContainsKey(DefBentE1.Radius))
            {
                dimensions.Add(DefBentE1.Radius, value);
            }
            else
            {
                dimensions[DefBentE1.Radius] = value;
            }
        }
    }

    /// <summary>
    /// Given in degrees and converted to radians in GetContours. It is measured from the web's back
    /// face, pointing toward the other end, to the flange at the Y -WebHeight/2 end, so at 90 the
    /// flange stands square to the web.
    /// </summary>
    public double TopFlangeAngle
    {
        get => TryGetDim(DefBentE1.TopFlangeAngle, 0);
        set
        {
            if (value == TopFlangeAngle)
            {
                return;
            }

            if (!dimensions.ContainsKey(DefBentE1.TopFlangeAngle))
            {
                dimensions.Add(DefBentE1.TopFlangeAngle, value);
            }
            else
            {
                dimensions[DefBentE1.TopFlangeAngle] = value;
            }
        }
    }

    /// <summary>
    /// Same meaning as TopFlangeAngle, but for the flange at the Y +WebHeight/2 end.
    /// </summary>
    public double BottomFlangeAngle
    {
        get => TryGetDim(DefBentE1.BottomFlangeAngle, 0);
        set
        {
            if (value == BottomFlangeAngle)
            {
                return;
            }

            if (!dimensions.ContainsKey(DefBentE1.BottomFlangeAngle))
            {
                dimensions.Add(DefBentE1.BottomFlangeAngle, value);
            }
            else
            {
                dimensions[DefBentE1.BottomFlangeAngle] = value;
            }
        }
    }
    #endregion

    #region CTORS
    public BentE1() : this(string.Empty) { }

    public BentE1(BentE1 clone) : base(clone) { }
    #endregion

    #region CLONE
    public override object Clone() => new BentE1(this);
    #endregion

    #region GETDIMENSIONS
    public override double? GetHeight() => throw new NotImplementedException();

    public override double? GetWidth() => throw new NotImplementedException();

    public override double? GetTopFlangeWidth() => null;

    public override double? GetBottomFlangeWidth() => null;

    public override double? GetWebThickness(bool includeRadius = false) => TryGetDim(DefBentE1.Thickness);

    public override double? GetTopFlangeThickness(bool includeRadius = false) => null;

    public override double? GetBottomFlangeThickness(bool includeRadius = false) => null;

    public override double? GetMinFlangeThickness(bool includeRadius = false) => null;

    public override double? GetMaxFlangeThickness(bool includeRadius = false) => null;
    #endregion

    #region GEOMETRY
    public override List<Path> GetContours(bool useRealProfile, double precision = 1e-06)
    {
        if (!HasValidDimensions())
        {
            throw new InvalidProfileDimensionException();
        }

        List<ITrimmedCurve> segments = new();

        // height and thickness are half sizes, while the full Thickness is still used for the
        // flange offsets below.
        double height = MathHelper.Round(WebHeight / 2, precision);
        double bottom = MathHelper.Round(BottomFlangeWidth, precision);
        double thickness = MathHelper.Round(Thickness / 2, precision);
        double top = MathHelper.Round(TopFlangeWidth, precision);
        double tFA = MathHelper.DegreesToRadians(TopFlangeAngle);
        double bFA = MathHelper.DegreesToRadians(BottomFlangeAngle);

        // h and bR are the length and angle of the diagonal from the web's back corner to the
        // inner tip corner of the bottom flange. Rotating by bFA - bR instead of bFA lands pt4 one
        // full Thickness inside pt3. With bottom 20, Thickness 2 and a 90° angle, h is about 20.1
        // and bR about 5.71°, so pt4 sits at Y height - 2, Z 19.
        double h = Math.Sqrt(bottom * bottom + Thickness * Thickness);
        double bR = Math.Atan(Thickness / bottom);
        // H and tR do the same for the top flange at the Y -height end.
        double H = Math.Sqrt(top * top + Thickness * Thickness);
        double tR = Math.Atan(Thickness / top);

        Point3D pt1 = new(0, -height, -thickness);

        Point3D pt2 = new(0, height, -thickness);

        Point3D pt3 = new(0, height - bottom * Math.Cos(bFA), -thickness + bottom * Math.Sin(bFA));

        Point3D pt4 = new(0, height - h * Math.Cos(bFA - bR), -thickness + h * Math.Sin(bFA - bR));

        // pt5 is where the flange's inner face meets the web's front face at Z +Thickness/2. The
        // inset Thickness / tan(angle/2) is 2 for Thickness 2 at 90°. An angle of 0 makes tan(0) =
        // 0 and divides by zero here, and a flange width of 0 divides by zero in bR.
        Point3D pt5 = new(0, height - Thickness / Math.Tan(bFA / 2), +thickness);

        Point3D pt6 = new(0, -height + Thickness / Math.Tan(tFA / 2), +thickness);

        Point3D pt7 = new(0, -height + H * Math.Cos(tFA - tR), -thickness + H * Math.Sin(tFA - tR));

        Point3D pt8 = new(0, -height + top * Math.Cos(tFA), -thickness + top * Math.Sin(tFA));

        // The loop walks the back face, goes out along the bottom flange to its tip and back along
        // its inner face, then along the front face, then out along the top flange and back to
        // pt1. All corners stay sharp because only segments are used.
        segments.Add(new Segment(pt1, pt2));

        segments.Add(new Segment(pt2, pt3));

        segments.Add(new Segment(pt3, pt4));

        segments.Add(new Segment(pt4, pt5));

        segments.Add(new Segment(pt5, pt6));

        segments.Add(new Segment(pt6, pt7));

        segments.Add(new Segment(pt7, pt8));

        segments.Add(new Segment(pt8, pt1));

        Path path = new Path(segments);
        path.RemoveNullElements(precision);

        // Always a single closed path.
        return new List<Path>() { path };
    }
    #endregion
}
