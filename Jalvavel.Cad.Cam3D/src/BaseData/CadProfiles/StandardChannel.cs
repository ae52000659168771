/*
 * A channel with tapered flanges. It adds three sizes to BaseChannel, kept in the dimensions
 * store: web fillet radius, flange-tip fillet radius and flange slope given in percent.
 * GetMaxFlangeThickness derives the flange thickness at the web from the nominal thickness and the
 * slope. GetContours uses it, together with the inherited minimum thickness and two fillet
 * offsets, to trace one closed outline in the ZY plane. That outline is a chain of segments and
 * arcs, and it is cleaned before it is returned. When a simplified profile is requested, the base
 * contour is used instead.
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

[JsonConverter(typeof(Cam3DItemJsonConverter<StandardChannel>))]
public sealed partial class StandardChannel : BaseChannel
{
    public override ProfileCategory? Category => ProfileCategory.StandardChannel;

    /// <summary>
    /// Stored like the other dimensions. The setter adds the key only when it is absent and the
    /// value changes, and in every other case it writes through the indexer.
    /// </summary>
    public double WebRadius
    {
        get => TryGetDim(BP.pv(24749), 0);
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

                if (dimensions.ContainsKey(BP.pv(24747)))
                {
                    break;
                }

                dimensions.Add(BP.pv(24747), value);

                return;
            }

            _ = dimensions[BP.pv(24747)] = value;
        }
    } // 腰曲矚徑

    public double FlangeRadius
    {
        get => TryGetDim(BP.pv(24745), 0);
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

                if (dimensions.ContainsKey(BP.pv(24756)))
                {
                    break;
                }

                dimensions.Add(BP.pv(24756), value);

                return;
            }

            _ = dimensions[BP.pv(24756)] = value;
        }
    } // 翼緣曲矚徑

    /// <summary>
    /// A percentage: every use divides it by 100, so a value of 8 means a slope of 0.08.
    /// </summary>
    public double FlangeSlopeRatio
    {
        get => TryGetDim(BP.pv(24755), 0);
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

                if (dimensions.ContainsKey(BP.pv(24767)))
                {
                    break;
                }

                dimensions.Add(BP.pv(24767), value);

                return;
            }

            _ = dimensions[BP.pv(24767)] = value;
        }
    } // 翼緣坡比

    /// <summary>
    /// 參考see <see cref="CadData"/>
    /// </summary>
    public StandardChannel() : this(string.Empty)
    {
    }

    /// <summary>
    /// 參考see <see cref="CadData"/>
    /// </summary>
    public StandardChannel(StandardChannel clone) : base(clone)
    {
    }

    public override object Clone() => new StandardChannel(this);

    /// <summary>
    /// Thickness grows along the slope from the nominal value. For example, FlangeThickness 10,
    /// slope 8, Width 100 and WebThickness 6 give 10 + 0.08 × (50 − 6) = 13.52.
    /// </summary>
    public override double? GetMaxFlangeThickness(bool includeRadius = false)
    {
        double dFlangeThickness;
        dFlangeThickness = FlangeThickness
                           + (FlangeSlopeRatio / 100) * ((Width / 2) - WebThickness);

        if (includeRadius)
        {
            // Adds the web-fillet offset, which is derived from WebRadius and the slope.
            dFlangeThickness += CalculatedᵞcAtWebThickness();
        }

        return dFlangeThickness;
    }

    /// <summary>
    /// Offset = R × (√(1 + s²) − s). With no slope it equals R. For R = 8 and s = 0.08 it is about
    /// 8 × 0.9232 = 7.39.
    /// </summary>
    private double CalculatedYcAtMaxFlangeThickness() => FlangeRadius * (Math.Sqrt(1 + (FlangeSlopeRatio / 100) * (FlangeSlopeRatio / 100)) - (FlangeSlopeRatio / 100));

    private double CalculatedᵞcAtWebThickness() => WebRadius * (Math.Sqrt(1 + (FlangeSlopeRatio / 100) * (FlangeSlopeRatio / 100)) - (FlangeSlopeRatio / 100));

    public override List<Path> GetContours(bool useRealProfile, double precision = 1e-6)
    {
        // The simplified profile goes to the base implementation and skips the dimension check
        // below.
        if (!useRealProfile)
        {
            return base.GetContours(useRealProfile, precision);
        }

        if (!HasValidDimensions())
        {
            throw new InvalidProfileDimensionException();
        }

        var segs = new List<ITrimmedCurve>();

        var h = MathHelper.Round(Height / 2, precision);
        var w = MathHelper.Round(Width / 2, precision);
        var t = MathHelper.Round(WebThickness, precision);
        var t0 = MathHelper.Round(FlangeThickness, precision);
        var r1 = MathHelper.Round(WebRadius, precision);
        var r2 = MathHelper.Round(FlangeRadius, precision);
        var s = FlangeSlopeRatio / 100;

        var smin = 0.0;
        var smax = 0.0;
        var yc1 = 0.0;
        var yc2 = 0.0;
        var cosθ = 0.0;
        var sinθ = 0.0;

        // smin comes from the inherited minimum-thickness query, and smax comes from the override
        // above with includeRadius false. Both are rounded to the same precision as h and w.
        smin = MathHelper.Round(GetMinFlangeThickness().GetValueOrDefault(), precision);
        smax = MathHelper.Round(GetMaxFlangeThickness().GetValueOrDefault(), precision);
        yc1 = CalculatedYcAtMaxFlangeThickness();
        yc2 = CalculatedᵞcAtWebThickness();
        // Cosine and sine of the flange angle θ, where tan θ = s. They project the fillet offsets
        // onto the sloped face. For s = 0.08, cos θ ≈ 0.9968 and sin θ ≈ 0.0797.
        cosθ = 1 / Math.Sqrt(1 + s * s);
        sinθ = s / Math.Sqrt(1 + s * s);

        // The outline starts at the corner (y = −h, z = −w) and runs up the bottom flange tip.
        segs.Add(new Segment(0, -h, -w, 0, (-h) + smin - yc1, -w));

        // Flange-tip fillet, centred r2 inward from the tip face. It turns clockwise from the tip
        // face onto the sloped inner face.
        segs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, (-h) + smin - yc1, (-w) + r2), new Point3D(0, (-h) + smin - yc1, -w), new Point3D(0, (-h) + smin + (yc1 * sinθ), (-w) + (yc1 * cosθ)), CurveOrientationType.Clockwise));

        // The sloped inner face of the bottom flange, from the tip fillet to the web fillet's
        // tangent point.
        segs.Add(new Segment(0, (-h) + smin + (yc1 * sinθ), (-w) + (yc1 * cosθ), 0, (-h) + smax - (yc2 * sinθ), (w - t) - (yc2 * cosθ)));

        // Web fillet, centred r1 away from the inner web face at z = w − t. It turns
        // counterclockwise onto that face.
        segs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, (-h) + smax + yc2, (w - t) - r1), new Point3D(0, (-h) + smax - (yc2 * sinθ), (w - t) - (yc2 * cosθ)), new Point3D(0, (-h) + smax + yc2, w - t), CurveOrientationType.Trigonometric));

        // The inner web face, which lies t in from the outer back at z = w.
        segs.Add(new Segment(0, -h + smax + yc2, w - t, 0, h - smax - yc2, w - t));

        segs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, h - smax - yc2, (w - t) - r1), new Point3D(0, h - smax - yc2, w - t), new Point3D(0, h - smax + (yc2 * sinθ), (w - t) - (yc2 * cosθ)), CurveOrientationType.Trigonometric));

        // The sloped inner face of the top flange, the mirror in y of the bottom one.
        segs.Add(new Segment(0, h - smax + (yc2 * sinθ), (w - t) - (yc2 * cosθ), 0, h - smin - (yc1 * sinθ), (-w) + (yc1 * cosθ)));

        segs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, h - smin + yc1, (-w) + r2), new Point3D(0, h - smin - (yc1 * sinθ), (-w) + (yc1 * cosθ)), new Point3D(0, h - smin + yc1, -w), CurveOrientationType.Clockwise));

        segs.Add(new Segment(0, h - smin + yc1, -w, 0, h, -w));
        // The outer top, back and bottom edges close the path back at its starting corner.
        segs.Add(new Segment(0, h, -w, 0, h, w));
        segs.Add(new Segment(0, h, w, 0, -h, w));
        segs.Add(new Segment(0, -h, w, 0, -h, -w));

        var p1 = new Path(segs);

        // The path is cleaned with the same precision used for rounding before it is returned.
        p1.RemoveNullElements(precision);
        return new()
        {
            p1
        };
    }
}
