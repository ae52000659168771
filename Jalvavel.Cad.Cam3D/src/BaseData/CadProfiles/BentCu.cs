/*
 * Describes a C profile whose lips, on the -Z side, bend back inward. It builds the cross-section
 * as one closed contour in the ZY plane, centred on the origin, with Y along the height and Z
 * along the width. Radius and LipsGap are kept in the inherited dimensions dictionary next to the
 * base dimensions. GetContours first checks HasValidDimensions and returns the base class's
 * simplified profile when asked. Otherwise it traces the outer and inner faces with segments and
 * corner arcs in a single loop.
 */
using System.Collections.Generic;
using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Cam3D.ProjectStructure;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Lib.Helpers;
using NormeLin.Lib.Enums;
using Contour = Jalvavel.Cad.Geometry.Curves.Path;
using System.Linq;
using System.Text.Json.Serialization;
using Jalvavel.Cad.Lib.Enums.Geometry;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;
using bp = BaseProfiles;

/// <summary>
/// Serialization goes through the generic item converter closed over this type.
/// </summary>
[JsonConverter(typeof(Cam3DItemJsonConverter<BentCu>))]
public sealed class BentCu : BaseC
{
    public override ProfileCategory? Category => ProfileCategory.CuBentProfile;
    
    /// <summary>
    /// Bend radius used for every corner arc of the real profile, stored under the bp.Rm key.
    /// </summary>
    public double Radius
    {
        get => TryGetDim(bp.Rm, 0);
        set
        {
            // If the getter returns its 0 fallback for a missing key, assigning 0 returns here, so
            // the constructor's Radius = 0 adds no dictionary entry.
            if (value == Radius)
                return;
            if (dimensions.ContainsKey(bp.Rm) == false)
                dimensions.Add(bp.Rm, value);
            else
                dimensions[bp.Rm] = value;
        }
    }
    
    /// <summary>
    /// Distance along Z from the lip's outer face at z = -w2 to the lip's free end.
    /// </summary>
    public double LipsGap
    {
        get => TryGetDim(bp.LipsGap, 0);
        set
        {
            if (value == LipsGap)
                return;
            if (dimensions.ContainsKey(bp.LipsGap) == false)
                dimensions.Add(bp.LipsGap, value);
            else
                dimensions[bp.LipsGap] = value;
        }
    }
    
    public BentCu() : this(string.Empty)
    {
    }

    /// <summary>
    /// Both values start at 0. Validation requires Thickness &gt; 0 and LipsGap &gt;= Thickness +
    /// Radius, so a fresh instance fails it until LipsGap is set.
    /// </summary>
    public BentCu(string name) : base(name)
    {
        Radius = 0;
        LipsGap = 0;
    }

    public BentCu(BentCu clone) : base(clone)
    {
    }
    
    public override object Clone() => new BentCu(this);
    
    /// <summary>
    /// Example: Height 100, Width 50, Thickness 2, LipsHeight 20, Radius 3, LipsGap 10 passes. 2
    /// &lt; 25 and 20 &lt; 50; 3 &lt; 20; 20 &gt;= 2*(2+3) = 10; 10 &gt;= 5; and 10 &lt; 48.
    /// </summary>
    public override bool HasValidDimensions()
    {
        if (Height <= 0
            || Width <= 0
            || Thickness <= 0
            || LipsHeight <= 0
            || Thickness >= Height
            || Thickness >= Width / 2
            || LipsHeight >= Height / 2)
            return false;
        
        // The lip must hold two bends of thickness plus radius, and the gap must clear the inner
        // bend yet stay short of the web's inner face.
        return Radius < Height / 2
               && Radius < Width / 2
               && Radius < LipsHeight
               && LipsHeight >= 2 * (Thickness + Radius)
               && LipsGap >= Thickness + Radius
               && LipsGap < (Width - Thickness);
    }

    public override List<Contour> GetContours(bool useRealProfile, double precision = 1E-6)
    {
        if (HasValidDimensions() == false)
            throw new InvalidProfileDimensionException();

        if (useRealProfile == false)
            return base.GetContours(false, precision);
        
        var curves = new List<ITrimmedCurve>();

        // Each value is rounded once to the precision, so endpoints shared by consecutive curves
        // compare equal.
        var h2 = MathHelper.Round(Height / 2, precision);
        var w2 = MathHelper.Round(Width / 2, precision);
        var t = MathHelper.Round(Thickness, precision);
        var lh = MathHelper.Round(LipsHeight, precision);
        var gap = MathHelper.Round(LipsGap, precision);
        var r = MathHelper.Round(Radius, precision);
        
        // The loop starts on the outer face of the lower lip and climbs to the lip top.
        curves.Add(
            new Segment(0, -h2 + r, -w2, 0, -h2 + lh - r, -w2)
        );
        // Every arc starts at the previous curve's end point, which keeps the path continuous.
        // Trigonometric arcs round the outer-face corners and Clockwise arcs the inner-face
        // corners, matching the direction the path turns there.
        curves.Add(
            new Arc(PlanarSurface.ZY, new Point3D(0, -h2 + lh - r, -w2 + r), new Point3D(curves.Last().EndPoint), new Point3D(0, -h2 + lh, -w2 + r),
                CurveOrientationType.Trigonometric)
        );
        curves.Add(
            new Segment(0, -h2 + lh, -w2 + r, 0, -h2 + lh, -w2 + gap)
        );
        
        // The lip's free end, a straight cut of length t at z = -w2 + gap.
        curves.Add(
            new Segment(0, -h2 + lh, -w2 + gap, 0, -h2 + lh - t, -w2 + gap)
        );
        curves.Add(
            new Segment(0, -h2 + lh - t, -w2 + gap, 0, -h2 + lh - t, -w2 + t + r)
        );
        curves.Add(
            new Arc(PlanarSurface.ZY, new Point3D(0, -h2 + lh - t - r, -w2 + t + r), new Point3D(curves.Last().EndPoint), new Point3D(0, -h2 + lh - t - r, -w2 + t),
                CurveOrientationType.Clockwise)
        );
        // Inner face of the lower lip, running down to the inner corner of the leg at y = -h2.
        curves.Add(
            new Segment(0, -h2 + lh - t - r, -w2 + t, 0, -h2 + t + r, -w2 + t)
        );
        curves.Add(
            new Arc(PlanarSurface.ZY, new Point3D(0, -h2 + t + r, -w2 + t + r), new Point3D(curves.Last().EndPoint), new Point3D(0, -h2 + t, -w2 + t + r),
                CurveOrientationType.Clockwise)
        );
        curves.Add(
            new Segment(0, -h2 + t, -w2 + t + r, 0, -h2 + t, w2 - t - r)
        );
        curves.Add(
            new Arc(PlanarSurface.ZY, new Point3D(0, -h2 + t + r, w2 - t - r), new Point3D(curves.Last().EndPoint), new Point3D(0, -h2 + t + r, w2 - t),
                CurveOrientationType.Clockwise)
        );
        // Inner face of the web at z = w2 - t.
        curves.Add(
            new Segment(0, -h2 + t + r, w2 - t, 0, h2 - t - r, w2 - t)
        );
        curves.Add(
            new Arc(PlanarSurface.ZY, new Point3D(0, h2 - t - r, w2 - t - r), new Point3D(curves.Last().EndPoint), new Point3D(0, h2 - t, w2 - t - r),
                CurveOrientationType.Clockwise)
        );
        // Inner face of the top leg, running back toward the lip side.
        curves.Add(
            new Segment(0, h2 - t, w2 - t - r, 0, h2 - t, -w2 + t + r)
        );
        curves.Add(
            new Arc(PlanarSurface.ZY, new Point3D(0, h2 - t - r, -w2 + t + r), new Point3D(curves.Last().EndPoint), new Point3D(0, h2 - t - r, -w2 + t),
                CurveOrientationType.Clockwise)
        );
        curves.Add(
            new Segment(0, h2 - t - r, -w2 + t, 0, h2 - lh + t + r, -w2 + t)
        );
        curves.Add(
            new Arc(PlanarSurface.ZY, new Point3D(0, h2 - lh + t + r, -w2 + t + r), new Point3D(curves.Last().EndPoint), new Point3D(0, h2 - lh + t, -w2 + t + r),
                CurveOrientationType.Clockwise)
        );
        curves.Add(
            new Segment(0, h2 - lh + t, -w2 + t + r, 0, h2 - lh + t, -w2 + gap)
        );
        // Free end of the upper lip, mirroring the lower one.
        curves.Add(
            new Segment(0, h2 - lh + t, -w2 + gap, 0, h2 - lh, -w2 + gap)
        );
        curves.Add(
            new Segment(0, h2 - lh, -w2 + gap, 0, h2 - lh, -w2 + r)
        );
        curves.Add(
            new Arc(PlanarSurface.ZY, new Point3D(0, h2 - lh + r, -w2 + r), new Point3D(curves.Last().EndPoint), new Point3D(0, h2 - lh + r, -w2),
                CurveOrientationType.Trigonometric)
        );
        // From here the outer faces close the loop: upper lip, top leg, web at z = w2, then bottom
        // leg.
        curves.Add(
            new Segment(0, h2 - lh + r, -w2, 0, h2 - r, -w2)
        );
        curves.Add(
            new Arc(PlanarSurface.ZY, new Point3D(0, h2 - r, -w2 + r), new Point3D(curves.Last().EndPoint), new Point3D(0, h2, -w2 + r),
                CurveOrientationType.Trigonometric)
        );
        curves.Add(
            new Segment(0, h2, -w2 + r, 0, h2, w2 - r)
        );
        curves.Add(
            new Arc(PlanarSurface.ZY, new Point3D(0, h2 - r, w2 - r), new Point3D(curves.Last().EndPoint), new Point3D(0, h2 - r, w2),
                CurveOrientationType.Trigonometric)
        );
        curves.Add(
            new Segment(0, h2 - r, w2, 0, -h2 + r, w2)
        );
        curves.Add(
            new Arc(PlanarSurface.ZY, new Point3D(0, -h2 + r, w2 - r), new Point3D(curves.Last().EndPoint), new Point3D(0, -h2, w2 - r),
                CurveOrientationType.Trigonometric)
        );
        curves.Add(
            new Segment(0, -h2, w2 - r, 0, -h2, -w2 + r)
        );
        // This arc ends at (0, -h2 + r, -w2), the first segment's start, which closes the contour.
        curves.Add(
            new Arc(PlanarSurface.ZY, new Point3D(0, -h2 + r, -w2 + r), new Point3D(curves.Last().EndPoint), new Point3D(0, -h2 + r, -w2),
                CurveOrientationType.Trigonometric)
        );

        // Radius 0 passes validation; every arc's start, end and centre then coincide. The cleanup
        // call is given the same precision as the rounding.
        var path = new Contour(curves);
        path.RemoveNullElements(precision);
        
        // The result is one contour with no separate hole, because the inner and outer faces are
        // joined through the two lip ends.
        return [path];
    }
}
