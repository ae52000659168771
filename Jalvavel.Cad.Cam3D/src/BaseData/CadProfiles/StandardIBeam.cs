/*
 * A symmetric I-beam with tapered flanges. It adds web fillet radius, flange fillet radius and a
 * flange slope in percent to BaseI, all kept in the dimensions store. The min and max
 * flange-thickness overrides tilt the nominal thickness along the slope, measured from a quarter
 * of the width. GetContours uses these with two fillet offsets to trace one closed outline in the
 * ZY plane, with the web centred on z = 0. Each fillet arc is emitted only when its radius is
 * positive. The outline runs around both flanges and both web faces before it is cleaned.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Lib.Enums.Geometry;
using Jalvavel.Cad.Lib.Helpers;
using NormeLin.Lib.Enums;
using BP = BinaryProtector;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

[JsonConverter(typeof(Cam3DItemJsonConverter<StandardIBeam>))]
public sealed partial class StandardIBeam : BaseI
{
    public override ProfileCategory? Category => ProfileCategory.StandardIBeam;
    /// <summary>
    /// Stored like the other dimensions. The setter adds the key only when it is absent and the
    /// value changes, and otherwise writes through the indexer.
    /// </summary>
    public double WebRadius
    {
        get => TryGetDim(BP.pv(24763), 0);
        set
        {
            var v = value;
            var d = WebRadius;
            while (true)
            {
                if (v == d)
                {
                    break;
                }

                if (dimensions.ContainsKey(BP.pv(24761)))
                {
                    break;
                }

                dimensions.Add(BP.pv(24761), value);
                return;
            }

            dimensions[BP.pv(24761)] = value;
        }
    }

    public double FlangeRadius
    {
        get => TryGetDim(BP.pv(24775), 0);
        set
        {
            var v = value;
            var d = FlangeRadius;
            while (true)
            {
                if (v == d)
                {
                    break;
                }

                if (dimensions.ContainsKey(BP.pv(24770)))
                {
                    break;
                }

                dimensions.Add(BP.pv(24770), value);
                return;
            }

            dimensions[BP.pv(24770)] = value;
        }
    } // 翼緣曲矚徑

    public double FlangeSlopeRatio
    {
        get => TryGetDim(BP.pv(24769), 0);
        set
        {
            var v = value;
            var d = FlangeSlopeRatio;
            while (true)
            {
                if (v == d)
                {
                    break;
                }

                if (dimensions.ContainsKey(BP.pv(24781)))
                {
                    break;
                }

                dimensions.Add(BP.pv(24781), value);
                return;
            }

            dimensions[BP.pv(24781)] = value;
        }
    } // 翼緣坡比

    /// <summary>
    /// 參考see <see cref="CadData"/>
    /// </summary>
    public StandardIBeam() : this(string.Empty)
    {
    }

    /// <summary>
    /// 參考see <see cref="CadData"/>
    /// </summary>
    public StandardIBeam(StandardIBeam clone) : base(clone)
    {
    }

    public override object Clone() => new StandardIBeam(this);

    /// <summary>
    /// The thinnest point lies at the flange tip, a quarter of the width from the nominal position.
    /// For example, FlangeThickness 10, slope 14 and Width 100 give 10 − 0.14 × 25 = 6.5.
    /// </summary>
    public override double? GetMinFlangeThickness(bool includeRadius = false)
    {
        var dFlangeThickness = FlangeThickness
                               - (FlangeSlopeRatio / 100) * (Width / 4);

        if (!includeRadius)
        {
            dFlangeThickness -= CalculatedXcAtMinFlangeThickness();
        }

        return dFlangeThickness;
    }

    /// <summary>
    /// The thickest point lies at the web face. For example, FlangeThickness 10, slope 14, Width
    /// 100 and WebThickness 6 give 10 + 0.14 × (25 − 3) = 13.08.
    /// </summary>
    public override double? GetMaxFlangeThickness(bool includeRadius = false)
    {
        double dFlangeThickness;
        dFlangeThickness = FlangeThickness
                           + (FlangeSlopeRatio / 100) * ((Width / 4) - (WebThickness / 2));

        if (includeRadius)
        {
            dFlangeThickness += CalculatedXcAtMaxFlangeThickness();
        }

        return dFlangeThickness;
    }

    /// <summary>
    /// Both offsets use R × (√(1 + s²) − s), with FlangeRadius for the tip fillet and WebRadius for
    /// the web fillet. Each equals its radius when the slope is 0.
    /// </summary>
    private double CalculatedXcAtMinFlangeThickness() => FlangeRadius * (Math.Sqrt(1 + (FlangeSlopeRatio / 100) * (FlangeSlopeRatio / 100)) - (FlangeSlopeRatio / 100));

    private double CalculatedXcAtMaxFlangeThickness() => WebRadius * (Math.Sqrt(1 + (FlangeSlopeRatio / 100) * (FlangeSlopeRatio / 100)) - (FlangeSlopeRatio / 100));

    public override List<Path> GetContours(bool useRealProfile, double precision = 1e-6)
    {
        // The checks run in this order. Failing HasValidDimensions falls back to the base contour,
        // and only dimensions that pass it but fail IsValid raise an exception.
        if (!HasValidDimensions())
        {
            return base.GetContours(useRealProfile, precision);
        }

        if (!IsValid)
        {
            throw new InvalidProfileDimensionException();
        }

        var segs = new List<ITrimmedCurve>();

        var h = MathHelper.Round(Height / 2, precision);
        var w = MathHelper.Round(Width / 2, precision);
        // Half the web thickness, because the web's faces sit at z = −t and z = t around the
        // centre line.
        var t = MathHelper.Round(WebThickness / 2, precision);
        var t0 = MathHelper.Round(FlangeThickness, precision);
        var r1 = MathHelper.Round(WebRadius, precision);
        var r2 = MathHelper.Round(FlangeRadius, precision);
        var s = FlangeSlopeRatio / 100;

        var smin = 0.0;
        var smax = 0.0;
        var xc1 = 0.0;
        var xc2 = 0.0;

        var cosθ = 0.0;
        var sinθ = 0.0;

        // Passing true leaves smin as the plain sloped value, without the fillet offset
        // subtracted.
        smin = MathHelper.Round(GetMinFlangeThickness(true).GetValueOrDefault(), precision);
        smax = MathHelper.Round(GetMaxFlangeThickness().GetValueOrDefault(), precision);
        // The offsets are rounded to the same precision, so arc ends and segment ends built from
        // them agree.
        xc1 = MathHelper.Round(CalculatedXcAtMinFlangeThickness(), precision);
        xc2 = MathHelper.Round(CalculatedXcAtMaxFlangeThickness(), precision);
        cosθ = 1 / Math.Sqrt(1 + s * s);
        sinθ = s / Math.Sqrt(1 + s * s);

        // The outline starts at the lower-left corner (y = −h, z = −w) and runs up the left tip of
        // the bottom flange.
        segs.Add(new Segment(0, -h, -w, 0, (-h) + smin - xc1, -w));

        // A zero radius makes xc1 equal 0 as well, so the neighbouring segments meet at a sharp
        // corner without the arc.
        if (r2 > 0)
        {
            segs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, (-h) + smin - xc1, (-w) + r2), new Point3D(0, (-h) + smin - xc1, -w), new Point3D(0, (-h) + smin + (xc1 * sinθ), (-w) + (xc1 * cosθ)), CurveOrientationType.Clockwise));
        }

        // The sloped inner face of the bottom-left flange, running toward the left web face.
        segs.Add(new Segment(0, (-h) + smin + (xc1 * sinθ), (-w) + (xc1 * cosθ), 0, (-h) + smax - (xc2 * sinθ), (-t) - (xc2 * cosθ)));

        if (r1 > 0)
        {
            segs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, (-h) + smax + xc2, (-t) - r1), new Point3D(0, (-h) + smax - (xc2 * sinθ), (-t) - (xc2 * cosθ)), new Point3D(0, (-h) + smax + xc2, -t), CurveOrientationType.Trigonometric));
        }

        // The left web face at z = −t, from bottom flange to top flange.
        segs.Add(new Segment(0, -h + smax + xc2, -t, 0, h - smax - xc2, -t));

        if (r1 > 0)
        {
            segs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, h - smax - xc2, (-t) - r1), new Point3D(0, h - smax - xc2, -t), new Point3D(0, h - smax + (xc2 * sinθ), (-t) - (xc2 * cosθ)), CurveOrientationType.Trigonometric));
        }

        // The sloped inner face of the top-left flange, back out to the tip.
        segs.Add(new Segment(0, h - smax + (xc2 * sinθ), (-t) - (xc2 * cosθ), 0, h - smin - (xc1 * sinθ), (-w) + (xc1 * cosθ)));

        if (r2 > 0)
        {
            segs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, h - smin + xc1, (-w) + r2), new Point3D(0, h - smin - (xc1 * sinθ), (-w) + (xc1 * cosθ)), new Point3D(0, h - smin + xc1, -w), CurveOrientationType.Clockwise));
        }
        segs.Add(new Segment(0, h - smin + xc1, -w, 0, h, -w));
        // The outer face of the top flange, across the full width.
        segs.Add(new Segment(0, h, -w, 0, h, w));
        segs.Add(new Segment(0, h, w, 0, h - smin + xc1, w));

        if (r2 > 0)
        {
            segs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, h - smin + xc1, w - r2), new Point3D(0, h - smin + xc1, w), new Point3D(0, h - smin - (xc1 * sinθ), w - (xc1 * cosθ)), CurveOrientationType.Clockwise));
        }

        // The sloped inner face of the top-right flange, running in toward the web.
        segs.Add(new Segment(0, h - smin - (xc1 * sinθ), w - (xc1 * cosθ), 0, h - smax + (xc2 * sinθ), t + (xc2 * cosθ)));

        if (r1 > 0)
        {
            segs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, h - smax - xc2, t + r1), new Point3D(0, h - smax + (xc2 * sinθ), t + (xc2 * cosθ)), new Point3D(0, h - smax - xc2, t), CurveOrientationType.Trigonometric));
        }

        // The right web face at z = t, traversed downward.
        segs.Add(new Segment(0, h - smax - xc2, t, 0, (-h) + smax + xc2, t));

        if (r1 > 0)
        {
            segs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, (-h) + smax + xc2, t + r1), new Point3D(0, (-h) + smax + xc2, t), new Point3D(0, (-h) + smax - (xc2 * sinθ), t + (xc2 * cosθ)), CurveOrientationType.Trigonometric));
        }

        // The sloped inner face of the bottom-right flange, out to the tip.
        segs.Add(new Segment(0, (-h) + smax - (xc2 * sinθ), t + (xc2 * cosθ), 0, (-h) + smin + (xc1 * sinθ), w - (xc1 * cosθ)));

        if (r2 > 0)
        {
            segs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, (-h) + smin - xc1, w - r2), new Point3D(0, (-h) + smin + (xc1 * sinθ), w - (xc1 * cosθ)), new Point3D(0, (-h) + smin - xc1, w), CurveOrientationType.Clockwise));
        }

        segs.Add(new Segment(0, (-h) + smin - xc1, w, 0, -h, w));
        // The outer face of the bottom flange closes the path at the starting corner.
        segs.Add(new Segment(0, -h, w, 0, -h, -w));

        var p1 = new Path(segs);

        // The path is cleaned with the same precision used for rounding before it is returned as
        // the only path.
        p1.RemoveNullElements(precision);
        return new()
        {
            p1
        };
    }
}
