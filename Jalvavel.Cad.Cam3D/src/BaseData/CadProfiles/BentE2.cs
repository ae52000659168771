/*
 * Models an E2 bent profile whose eight dimensions live in the inherited dimensions dictionary.
 * Each property reads its DimensionIndex key with a default of 0 and writes the value back only
 * when it changes. GetContours reads six of those properties and rounds the lengths to the given
 * precision. From them it builds one closed path of ten straight segments in the YZ plane at x =
 * 0: a web of full height, a bottom flange at a chosen angle ending in a lip, and a top flange
 * square to the web. The flange width and flange thickness queries return null, and only the web
 * thickness query reads a stored value.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Lib.Helpers;
using NormeLin.Lib.Enums;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

[JsonConverter(typeof(Cam3DItemJsonConverter<BentE2>))]
public sealed partial class BentE2 : Profile
{
    #region Properties

    /// <summary>
    /// Gets the profile category.
    /// </summary>
    public override ProfileCategory? Category => ProfileCategory.E2BentProfile;

    /// <summary>
    /// Stored under BentE2H. The getter yields 0 when the key is absent, so assigning 0 to an unset
    /// key returns early and adds nothing. Every property below follows the same pattern with its
    /// own key.
    /// </summary>
    public double WebHeight
    {
        get => TryGetDim(DimensionIndex.BentE2H, 0);
        set
        {
            if (value == WebHeight)
            {
                return;
            }

            if (dimensions.ContainsKey(DimensionIndex.BentE2H))
            {
                dimensions[DimensionIndex.BentE2H] = value;
            }
            else
            {
                dimensions.Add(DimensionIndex.BentE2H, value);
            }
        }
    }

    /// <summary>
    /// Length of the flange raised square to the web at A; point J lies this far from A along z.
    /// </summary>
    public double TopFlangeWidth
    {
        get => TryGetDim(DimensionIndex.BentB2, 0);
        set
        {
            if (value == TopFlangeWidth)
            {
                return;
            }

            if (dimensions.ContainsKey(DimensionIndex.BentB2))
            {
                dimensions[DimensionIndex.BentB2] = value;
            }
            else
            {
                dimensions.Add(DimensionIndex.BentB2, value);
            }
        }
    }

    /// <summary>
    /// Length of the bottom flange, from B to C along BottomFlangeAngle.
    /// </summary>
    public double BottomFlangeWidth
    {
        get => TryGetDim(DimensionIndex.BentB1, 0);
        set
        {
            if (value == BottomFlangeWidth)
            {
                return;
            }

            if (dimensions.ContainsKey(DimensionIndex.BentB1))
            {
                dimensions[DimensionIndex.BentB1] = value;
            }
            else
            {
                dimensions.Add(DimensionIndex.BentB1, value);
            }
        }
    }

    /// <summary>
    /// Full thickness. GetContours halves it, so the web spans z = −Thickness/2 to +Thickness/2.
    /// </summary>
    public double Thickness
    {
        get => TryGetDim(DimensionIndex.BentT, 0);
        set
        {
            if (value == Thickness)
            {
                return;
            }

            if (dimensions.ContainsKey(DimensionIndex.BentT))
            {
                dimensions[DimensionIndex.BentT] = value;
            }
            else
            {
                dimensions.Add(DimensionIndex.BentT, value);
            }
        }
    }

    public double TopWebRadius
    {
        get => TryGetDim(DimensionIndex.BentR2, 0);
        set
        {
            if (value == TopWebRadius)
            {
                return;
            }

            if (dimensions.ContainsKey(DimensionIndex.BentR2))
            {
                dimensions[DimensionIndex.BentR2] = value;
            }
            else
            {
                dimensions.Add(DimensionIndex.BentR2, value);
            }
        }
    }

    public double BottomWebRadius
    {
        get => TryGetDim(DimensionIndex.BentR1, 0);
        set
        {
            if (value == BottomWebRadius)
            {
                return;
            }

            if (dimensions.ContainsKey(DimensionIndex.BentR1))
            {
                dimensions[DimensionIndex.BentR1] = value;
            }
            else
            {
                dimensions.Add(DimensionIndex.BentR1, value);
            }
        }
    }

    /// <summary>
    /// Kept in degrees. GetContours converts it to radians and swings the bottom flange from B by
    /// this angle away from the −Y direction, so 90 makes the flange square to the web.
    /// </summary>
    public double BottomFlangeAngle
    {
        get => TryGetDim(DimensionIndex.BentAng1, 0);
        set
        {
            if (value == BottomFlangeAngle)
            {
                return;
            }

            if (dimensions.ContainsKey(DimensionIndex.BentAng1))
            {
                dimensions[DimensionIndex.BentAng1] = value;
            }
            else
            {
                dimensions.Add(DimensionIndex.BentAng1, value);
            }
        }
    }

    /// <summary>
    /// Length of the lip at the free end of the bottom flange, laid square to the flange as segment
    /// C to D.
    /// </summary>
    public double BottomLipsWidth
    {
        get => TryGetDim(DimensionIndex.BentB3, 0);
        set
        {
            if (value == BottomLipsWidth)
            {
                return;
            }

            if (dimensions.ContainsKey(DimensionIndex.BentB3))
            {
                dimensions[DimensionIndex.BentB3] = value;
            }
            else
            {
                dimensions.Add(DimensionIndex.BentB3, value);
            }
        }
    }

    #endregion

    #region Constructors

    public BentE2() : this(string.Empty)
    {
    }

    /// <summary>
    /// Used by Clone; all copying is left to the base constructor.
    /// </summary>
    public BentE2(BentE2 clone) : base(clone)
    {
    }

    #endregion

    #region Abstract methods

    public override object Clone() => new BentE2(this);

    public override double? GetTopFlangeWidth() => null;

    public override double? GetBottomFlangeWidth() => null;

    /// <summary>
    /// Returns the raw BentT value, or null when it is unset, whereas Thickness yields 0 in that
    /// case; includeRadius is not read.
    /// </summary>
    public override double? GetWebThickness(bool includeRadius = false) =>
        TryGetDim(DimensionIndex.BentT);

    public override double? GetTopFlangeThickness(bool includeRadius = false) => null;

    public override double? GetBottomFlangeThickness(bool includeRadius = false) => null;

    public override double? GetMinFlangeThickness(bool includeRadius = false) => null;

    public override double? GetMaxFlangeThickness(bool includeRadius = false) => null;

    public override List<Path> GetContours(bool useRealProfile, double precision = 1e-06)
    {
        // Dimensions are checked before any geometry is built, so an invalid profile raises
        // InvalidProfileDimensionException instead of returning a partial path.
        if (!HasValidDimensions())
            throw new InvalidProfileDimensionException();

        var segments = new List<ITrimmedCurve>();

        // Calculating caracteristical values
        var h = MathHelper.Round(WebHeight / 2, precision);
        // h and t are half the web height and half the thickness, which centres the web on the
        // origin. The widths are rounded to precision, while the AD − Thickness terms below use
        // the unrounded Thickness.
        var AD = MathHelper.Round(BottomFlangeWidth, precision);
        var t = MathHelper.Round(Thickness / 2, precision);
        var b = MathHelper.Round(BottomLipsWidth, precision);
        var b1 = MathHelper.Round(TopFlangeWidth, precision);
        var bf = MathHelper.DegreesToRadians(BottomFlangeAngle);
        var br = MathHelper.DegreesToRadians(90);

        // Each pair is a hypotenuse and its angle from the flange direction, so a point offset
        // along the flange and across it is reached by one rotation from B. DA reaches the lip tip
        // D, EA the inner lip corner E and EF the inner bend F, and GH with angleHGF does the same
        // for the top flange from A.
        double DA = Math.Sqrt(AD * AD + b * b);
        double angleDAB = Math.Atan(b / AD);
        double EA = Math.Sqrt((AD - Thickness) * (AD - Thickness) + b * b);
        double angleEAB = Math.Atan(b / (AD - Thickness));
        double EF = Math.Sqrt((AD - Thickness) * (AD - Thickness) + Thickness * Thickness);
        double angleEAF = Math.Atan(Thickness / (AD - Thickness));

        double GH = Math.Sqrt(b1 * b1 + Thickness * Thickness);
        double angleHGF = Math.Atan(Thickness / b1);

        // Example with WebHeight 200, Thickness 4, BottomFlangeWidth 50, BottomFlangeAngle 90,
        // BottomLipsWidth 15 and TopFlangeWidth 40, as (y, z): A(−100,−2), B(100,−2), C(100,48),
        // D(85,48), E(85,44), F(96,44), G(96,2), H(−96,2), I(−96,38), J(−100,38).
        var A = new Point3D(0, -h, -t);
        var B = new Point3D(0, h, -t);
        var C = new Point3D(0, h - AD * Math.Cos(bf), -t + AD * Math.Sin(bf));
        var D = new Point3D(0, h - DA * Math.Cos(bf - angleDAB), -t + DA * Math.Sin(bf - angleDAB));
        var E = new Point3D(0, h - EA * Math.Cos(bf - angleEAB), -t + EA * Math.Sin(bf - angleEAB));
        var F = new Point3D(0, h - EF * Math.Cos(bf - angleEAF), -t + EF * Math.Sin(bf - angleEAF));
        // G is where the inner face of the bottom flange meets the inner web face z = t. It is set
        // back from B by Thickness / tan(bf/2), which equals Thickness at 90 degrees.
        var G = new Point3D(0, h - Thickness / Math.Tan(bf / 2), t);
        var H = new Point3D(0, -h + Thickness / Math.Tan(br / 2), t);
        var I = new Point3D(0, -h + GH * Math.Cos(br - angleHGF), -t + GH * Math.Sin(br - angleHGF));
        var J = new Point3D(0, -h + b1 * Math.Cos(br), -t + b1 * Math.Sin(br));

        // The segments run A to B and on through J, then back to A, so each one starts where the
        // previous one ends and the outline closes.
        segments.Add(new Segment(A, B));
        segments.Add(new Segment(B, C));
        segments.Add(new Segment(C, D));
        segments.Add(new Segment(D, E));
        segments.Add(new Segment(E, F));
        segments.Add(new Segment(F, G));
        segments.Add(new Segment(G, H));
        segments.Add(new Segment(H, I));
        segments.Add(new Segment(I, J));
        segments.Add(new Segment(J, A));

        var bendcurv = new Path(segments);
        // A zero dimension makes some points coincide, for example C and D when BottomLipsWidth is
        // 0. The path is therefore cleaned with the same precision before it is returned as the
        // only contour.
        bendcurv.RemoveNullElements(precision);
        return new List<Path> { bendcurv };
    }
    #endregion
}
