/*
 * Describes a bent C profile whose web has an inward step. Its three extra sizes, Radius, WebGap
 * and WebOffset, are kept in the inherited dimensions dictionary alongside the base sizes.
 * GetContours first checks HasValidDimensions and throws on failure. It then either defers to the
 * base contour or traces the full sheet outline as one closed path in the ZY plane, at X 0. The
 * outline is centred on the origin and spans Y from -Height/2 to Height/2 and Z from -Width/2 to
 * Width/2. It runs along the inner face first and comes back along the outer face to its start.
 */
using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Lib.Enums.Geometry;
using Jalvavel.Cad.Lib.Helpers;
using NormeLin.Lib.Extensions;
using NormeLin.Lib.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using System;
using Jalvavel.Cad.Cam3D.ProjectStructure;
using static Jalvavel.Cad.Cam3D.ProjectStructure.ProjectStructure;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

[JsonConverter(typeof(Cam3DItemJsonConverter<BentCw>))]
public sealed partial class BentCw : BaseC
{
    public override ProfileCategory? Category => ProfileCategory.CwBentProfile;

    #region DEFS
    /// <summary>
    /// Read through TryGetDim with a fallback of 0, so a missing entry reads as 0. The setter
    /// returns early when the new value equals the current reading, so assigning 0 to a missing key
    /// adds nothing to the dictionary.
    /// </summary>
    public double Radius
    {
        get => TryGetDim(DefBentCw.Radius, 0);
        set
        {
            if (value == Radius)
            {
                return;
            }

            if (!dimensions.ContainsKey(DefBentCw.Radius))
            {
                dimensions.Add(DefBentCw.Radius, value);
            }
            else
            {
                dimensions[DefBentCw.Radius] = value;
            }
        }
    }

    /// <summary>
    /// In GetContours this is the distance along Y from each flange's outer face to where the web
    /// step begins on the outer face. It follows the same read and write rules as Radius.
    /// </summary>
    public double WebGap
    {
        get => TryGetDim(DefBentCw.WebGap, 0);
        set
        {
            if (value == WebGap)
            {
                return;
            }

            if (!dimensions.ContainsKey(DefBentCw.WebGap))
            {
                dimensions.Add(DefBentCw.WebGap, value);
            }
            else
            {
                dimensions[DefBentCw.WebGap] = value;
            }
        }
    }

    /// <summary>
    /// How far the recessed middle of the web sits inward along Z, and also how far the step runs
    /// along Y. Each step edge is therefore a 45° diagonal of WebOffset by WebOffset.
    /// </summary>
    public double WebOffset
    {
        get => TryGetDim(DefBentCw.WebOffset, 0);
        set
        {
            if (value == WebOffset)
            {
                return;
            }

            if (!dimensions.ContainsKey(DefBentCw.WebOffset))
            {
                dimensions.Add(DefBentCw.WebOffset, value);
            }
            else
            {
                dimensions[DefBentCw.WebOffset] = value;
            }
        }
    }
    #endregion

    #region CTORS
    public BentCw() : this(string.Empty) { }

    /// <summary>
    /// The extra sizes live in the inherited dimensions dictionary, so this class has no fields of
    /// its own to carry over here.
    /// </summary>
    public BentCw(BentCw clone) : base(clone) { }
    #endregion

    #region CLONE
    public override object Clone() => new BentCw(this);
    #endregion

    #region DIMENSIONS
    /// <summary>
    /// The radius must stay below the smallest of LipsHeight, Width/2 and Height/2. With Height
    /// 100, Width 60 and LipsHeight 20, that limit is 20. The web step must also fit inside the
    /// half height, so WebOffset + WebGap &lt; Height / 2.
    /// </summary>
    public override bool HasValidDimensions() =>
!(Height <= 0
        || Width <= 0
        || Thickness <= 0
        || LipsHeight <= 0
        || LipsHeight >= Height / 2
        || Radius >= (LipsHeight <= Width / 2 ? LipsHeight :
                    Width / 2 <= Height / 2 ? Width / 2 : Height / 2)
        || Thickness >= Width / 2
        || Thickness >= Height
        || WebOffset + WebGap >= Height / 2);
    #endregion

    #region GEOMETRY
    /// <summary>
    /// The dimension check runs before the useRealProfile branch, so even the simplified base
    /// contour is refused for bad sizes. Example with Height 100, Width 60, Thickness 2, LipsHeight
    /// 20, Radius 5, WebGap 10 and WebOffset 5: the half sizes are 50 and 30. The first segment
    /// runs from Y -45 to -30 at Z -30, and the outer web step goes from (Y 40, Z 30) to (Y 35, Z
    /// 25).
    /// </summary>
    public override List<Path> GetContours(bool useRealProfile, double precision = 0.000001)
    {
        if (!HasValidDimensions())
        {
            throw new InvalidProfileDimensionException();
        }

        if (!useRealProfile)
        {
            return base.GetContours(false, precision);
        }


        List<ITrimmedCurve> segments = new();

        // Height and Width are halved, so height and width below are distances from the centre.
        // Every input is rounded to the same precision that is later passed to RemoveNullElements.
        double height = MathHelper.Round(Height / 2, precision);
        double width = MathHelper.Round(Width / 2, precision);
        double thickness = MathHelper.Round(Thickness, precision);
        double lipsHeight = MathHelper.Round(LipsHeight, precision);
        double radius = MathHelper.Round(Radius, precision);
        double webGap = MathHelper.Round(WebGap, precision);
        double webOffset = MathHelper.Round(WebOffset, precision);
        // This is thickness times tan(22.5°), about 0.414 * thickness. It shifts the inner
        // web-step corners along Y so the inner and outer step lines keep the same sheet
        // thickness. With thickness 2, the shift is about 0.828.
        double sine = Math.Tan(22.5 / 180 * Math.PI) * thickness;

        // Bottom lip: up the outer lip face at Z -width, across the sheet thickness, then back
        // down the inner lip face, stopping a radius short of the bend.
        segments.Add(new Segment(
            new Point3D(0, -height + radius, -width),
            new Point3D(0, -height + lipsHeight, -width)));

        segments.Add(new Segment(
            new Point3D(0, -height + lipsHeight, -width),
            new Point3D(0, -height + lipsHeight, -width + thickness)));

        segments.Add(new Segment(
            new Point3D(0, -height + lipsHeight, -width + thickness),
            new Point3D(0, -height + thickness + radius, -width + thickness)));

        // Inner bottom-left bend, centred Thickness + Radius in from both outer faces, with radius
        // Radius. Each arc starts at the previous element's end point so the path stays connected.
        // Inner bends use Trigonometric and outer bends use Clockwise, matching the turn the loop
        // makes at each corner.
        segments.Add(new Arc(
            PlanarSurface.ZY,
            new Point3D(0, -height + thickness + radius, -width + thickness + radius),
            new Point3D(segments.Last().EndPoint),
            new Point3D(0, -height + thickness, -width + thickness + radius),
            CurveOrientationType.Trigonometric));

        segments.Add(new Segment(
            new Point3D(0, -height + thickness, -width + thickness + radius),
            new Point3D(0, -height + thickness, width - thickness - radius)));

        segments.Add(new Arc(
            PlanarSurface.ZY,
            new Point3D(0, -height + thickness + radius, width - thickness - radius),
            new Point3D(segments.Last().EndPoint),
            new Point3D(0, -height + thickness + radius, width - thickness),
            CurveOrientationType.Trigonometric));

        // Inner web face at Z width - thickness. The bottom step corners subtract sine and the top
        // ones add it.
        segments.Add(new Segment(
            new Point3D(0, -height + thickness + radius, width - thickness),
            new Point3D(0, -height + webGap - sine, width - thickness)));

        // Inner diagonal into the recess, moving WebOffset inward in Z and WebOffset upward in Y.
        segments.Add(new Segment(
            new Point3D(0, -height + webGap - sine, width - thickness),
            new Point3D(0, -height + webGap + webOffset - sine, width - webOffset - thickness)));

        // Straight middle of the recessed inner web, running between the two steps.
        segments.Add(new Segment(
            new Point3D(0, -height + webGap + webOffset - sine, width - webOffset - thickness),
            new Point3D(0, height - webGap - webOffset + sine, width - webOffset - thickness)));

        segments.Add(new Segment(
            new Point3D(0, height - webGap - webOffset + sine, width - webOffset - thickness),
            new Point3D(0, height - webGap + sine, width - thickness)));

        segments.Add(new Segment(
            new Point3D(0, height - webGap + sine, width - thickness),
            new Point3D(0, height - thickness - radius, width - thickness)));

        // Inner top bends and the inner top flange mirror the bottom ones about Y 0.
        segments.Add(new Arc(
            PlanarSurface.ZY,
            new Point3D(0, height - thickness - radius, width - thickness - radius),
            new Point3D(segments.Last().EndPoint),
            new Point3D(0, height - thickness, width - thickness - radius),
            CurveOrientationType.Trigonometric));

        segments.Add(new Segment(
            new Point3D(0, height - thickness, width - thickness - radius),
            new Point3D(0, height - thickness, -width + thickness + radius)));

        segments.Add(new Arc(
            PlanarSurface.ZY,
            new Point3D(0, height - thickness - radius, -width + thickness + radius),
            new Point3D(segments.Last().EndPoint),
            new Point3D(0, height - thickness - radius, -width + thickness),
            CurveOrientationType.Trigonometric));

        // Top lip mirrors the bottom lip: down the inner lip face, across the thickness, then up
        // the outer lip face.
        segments.Add(new Segment(
            new Point3D(0, height - thickness - radius, -width + thickness),
            new Point3D(0, height - lipsHeight, -width + thickness)));

        segments.Add(new Segment(
            new Point3D(0, height - lipsHeight, -width + thickness),
            new Point3D(0, height - lipsHeight, -width)));

        segments.Add(new Segment(
            new Point3D(0, height - lipsHeight, -width),
            new Point3D(0, height - radius, -width)));

        // From here the loop follows the outer face. This is the top-left outer bend, centred a
        // radius in from both outer faces, so it shares its radius with the inner bends.
        segments.Add(new Arc(
            PlanarSurface.ZY,
            new Point3D(0, height - radius, -width + radius),
            new Point3D(segments.Last().EndPoint),
            new Point3D(0, height, -width + radius),
            CurveOrientationType.Clockwise));

        segments.Add(new Segment(
            new Point3D(0, height, -width + radius),
            new Point3D(0, height, width - radius)));

        segments.Add(new Arc(
            PlanarSurface.ZY,
            new Point3D(0, height - radius, width - radius),
            new Point3D(segments.Last().EndPoint),
            new Point3D(0, height - radius, width),
            CurveOrientationType.Clockwise));

        // Outer web with its step, mirroring the inner one at Z width but with no sine shift.
        segments.Add(new Segment(
            new Point3D(0, height - radius, width),
            new Point3D(0, height - webGap, width)));

        segments.Add(new Segment(
            new Point3D(0, height - webGap, width),
            new Point3D(0, height - webGap - webOffset, width - webOffset)));

        segments.Add(new Segment(
            new Point3D(0, height - webGap - webOffset, width - webOffset),
            new Point3D(0, -height + webGap + webOffset, width - webOffset)));

        segments.Add(new Segment(
            new Point3D(0, -height + webGap + webOffset, width - webOffset),
            new Point3D(0, -height + webGap, width)));

        segments.Add(new Segment(
            new Point3D(0, -height + webGap, width),
            new Point3D(0, -height + radius, width)));

        segments.Add(new Arc(
            PlanarSurface.ZY,
            new Point3D(0, -height + radius, width - radius),
            new Point3D(segments.Last().EndPoint),
            new Point3D(0, -height, width - radius),
            CurveOrientationType.Clockwise));

        segments.Add(new Segment(
            new Point3D(0, -height, width - radius),
            new Point3D(0, -height, -width + radius)));

        // The last outer bend ends at (-height + radius, -width), the start point of the first
        // segment, which closes the loop.
        segments.Add(new Arc(
            PlanarSurface.ZY,
            new Point3D(0, -height + radius, -width + radius),
            new Point3D(segments.Last().EndPoint),
            new Point3D(0, -height + radius, -width),
            CurveOrientationType.Clockwise));

        // With Radius 0 every arc collapses to a point, and with WebOffset 0 the step diagonals
        // have zero length. The finished path is passed to RemoveNullElements at the rounding
        // precision.
        ITrimmedCurve[] elements = segments.ToArray();
        Path path = new Path(elements.ToList());
        path.RemoveNullElements(precision);

        // Always a single closed path; no separate inner loops are produced.
        return new List<Path>() { path };
    }
    #endregion
}
