/*
 * Describes a Z-shaped profile whose web and flange corner radii live in the shared dimensions
 * dictionary inherited from BaseZ. When a real profile is requested and a radius is non-zero, the
 * outline is built as one closed path in the ZY plane (X = 0). It starts at the bottom of the
 * web's left face and runs clockwise: up the web, round the top flange that reaches toward
 * negative Z, down the web's right face, round the bottom flange that reaches toward positive Z,
 * and back. Otherwise the sharp-cornered outline from the base class is returned.
 */
using System.Text.Json.Serialization;
using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Lib.Enums.Geometry;
using Jalvavel.Cad.Lib.Helpers;
using NormeLin.Lib.Enums;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

[JsonConverter(typeof(Cam3DItemJsonConverter<ZBeam>))]
public sealed class ZBeam : BaseZ
{
    public override ProfileCategory? Category => ProfileCategory.ZBeam;

    /// <summary>
    /// Radius of the fillet between web and flange. It reads 0 when the key is absent, and the
    /// setter adds or overwrites the dictionary entry.
    /// </summary>
    public double WebRadius
    {
        get => TryGetDim(ZBeamDimensionNames.WebRadius, 0);
        set
        {
            // Comparing against the getter means setting 0 on a profile without the key returns
            // here and leaves the dictionary unchanged.
            if (value == WebRadius)
            {
                return;
            }

            if (dimensions.ContainsKey(ZBeamDimensionNames.WebRadius))
            {
                dimensions[ZBeamDimensionNames.WebRadius] = value;
            }
            else
            {
                dimensions.Add(ZBeamDimensionNames.WebRadius, value);
            }
        }
    }

    /// <summary>
    /// Radius that rounds each flange tip, stored and defaulted the same way as WebRadius.
    /// </summary>
    public double FlangeRadius
    {
        get => TryGetDim(ZBeamDimensionNames.FlangeRadius, 0);
        set
        {
            if (value == FlangeRadius)
            {
                return;
            }

            if (dimensions.ContainsKey(ZBeamDimensionNames.FlangeRadius))
            {
                dimensions[ZBeamDimensionNames.FlangeRadius] = value;
            }
            else
            {
                dimensions.Add(ZBeamDimensionNames.FlangeRadius, value);
            }
        }
    }

    public ZBeam() : this(string.Empty)
    {
    }

    public ZBeam(string name) : base(name)
    {
        // Both setters return early when the value already reads as 0, so these lines only matter
        // if the base constructor stored these keys.
        WebRadius = 0;
        FlangeRadius = 0;
    }

    /// <summary>
    /// Copies through the base copy constructor, which is where the radii in the dimensions
    /// dictionary are carried over.
    /// </summary>
    public ZBeam(ZBeam clone) : base(clone)
    {
    }

    public override object Clone()
    {
        return new ZBeam(this);
    }

    /// <summary>
    /// Builds the curves in a fixed order so that each Arc and joining Segment can start from
    /// curves.Last().EndPoint. Every coordinate is (X = 0, Y, Z), with Y measured from mid-height
    /// and Z from the web centre line.
    /// </summary>
    public override List<Path> GetContours(bool useRealProfile, double precision = 1e-06)
    {
        // Both radii below precision mean the rounded profile would equal the sharp one, so the
        // base outline is reused.
        if (!useRealProfile || (Math.Abs(WebRadius) < precision && Math.Abs(FlangeRadius) < precision))
        {
            return base.GetContours(false, precision);
        }

        if (!HasValidDimensions())
        {
            throw new InvalidProfileDimensionException();
        }

        List<ITrimmedCurve> curves = new List<ITrimmedCurve>();
        // Rounding every dimension to precision keeps the shared endpoints of adjacent curves
        // identical.
        var H2 = MathHelper.Round(Height / 2, precision);
        var FW = MathHelper.Round(FlangeWidth, precision);
        var W2 = MathHelper.Round(WebThickness / 2, precision);
        var FT = MathHelper.Round(FlangeThickness, precision);
        var WR = MathHelper.Round(WebRadius, precision);
        var FR = MathHelper.Round(FlangeRadius, precision);

        // FT2 is how far the flange inner face stops short of the tip. With FR = 10 and FT = 6,
        // FT2 = sqrt(100 − 16) ≈ 9.165; when FR ≤ FT the rounding fits inside the thickness, so
        // FT2 = FR.
        double FT2;
        if (FR > FT)
        {
            FT2 = MathHelper.Round(Math.Sqrt(Math.Pow(FR, 2) - Math.Pow(-FT + FR, 2)), precision);
        }
        else
        {
            FT2 = FR;
        }

        //Start from the left:

        //Top Left Profile:

        //Web:
        curves.Add(new Segment(0, -H2, -W2, 0, H2 - FT - WR, -W2));

        //Start from the point if the parralel edge with the web and finish in the Fw -Wt
        curves.Add(new Arc(PlanarSurface.ZY,
            new Point3D(0, H2 - FT - WR, -W2 - WR),
            new Point3D(curves.Last().EndPoint),
            new Point3D(0, H2 - FT, -W2 - WR), CurveOrientationType.Trigonometric));
        // Runs along the flange's inner face at Y = H2 − FT toward the tip, ending FT2 before the
        // outer edge Z = −FW + W2.
        curves.Add(new Segment(0, H2 - FT, -W2 - WR, 0, H2 - FT, -FW + W2 + FT2));

        // Example: H2 = 100, FT = 10, FR = 5, FW = 80, W2 = 3. The inner face ends at (90, −72),
        // the arc is centred at (95, −72) and ends at (95, −77) on the tip edge.
        if (FR <= FT)
        {
            //Start from the point if the parralel edge with the web and finish in the Fw -Wt
            curves.Add(new Arc(PlanarSurface.ZY,
                new Point3D(0, H2 - FT + FR, -FW + W2 + FR),
                new Point3D(curves.Last().EndPoint),
                new Point3D(0, H2 - FT + FR, -FW + W2), CurveOrientationType.Clockwise));
        }
        else
        {
            //1: Create both circle centered in intermediate points:

            Circle center1 = new Circle(PlanarSurface.ZY,
                new Point3D(0, H2 - FT, -FW + W2 + FT2), FR);
            // Any point at distance FR from both the inner-face end and the outer top corner can
            // centre a radius-FR arc joining them.
            Circle center2 = new Circle(PlanarSurface.ZY,
                new Point3D(0, H2, -FW + W2), FR);

            Point3D first = null;
            Point3D second = null;
            if (center1.IntersectWith(center2, out first, out second) == CircleIntersectionType.TwoPoints)
            {
                // Only an intersection above the top face (Y > H2) is used as the centre, so the
                // chosen arc lies inside the flange tip.
                if ((first != null && first.Y > H2) || (second != null && second.Y > H2)) 
                // Which intersection point is the correct one:
                {
                    if (first != null && first.Y > H2)
                    {
                        curves.Add(new Arc(PlanarSurface.ZY,
                            first,
                            new Point3D(curves.Last().EndPoint),
                            new Point3D(0, H2, -FW + W2), CurveOrientationType.Clockwise));
                    }
                    else
                    {
                        curves.Add(new Arc(PlanarSurface.ZY,
                            second,
                            new Point3D(curves.Last().EndPoint),
                            new Point3D(0, H2, -FW + W2), CurveOrientationType.Clockwise));

                    }
                }
                else
                {
                    // Used when neither intersection lies above H2; the arc is then centred at
                    // distance FT from the corner, on the top face.
                    curves.Add(new Arc(PlanarSurface.ZY,
                        new Point3D(0, H2, -FW + W2 + FT),
                        new Point3D(curves.Last().EndPoint),
                        new Point3D(0, H2, -FW + W2), CurveOrientationType.Clockwise));
                }
            }
            else
            {
                curves.Add(new Arc(PlanarSurface.ZY,
                    new Point3D(0, H2, -FW + W2 + FT),
                    new Point3D(curves.Last().EndPoint),
                    new Point3D(0, H2, -FW + W2), CurveOrientationType.Clockwise));
            }
        }

        // Closes the tip edge up to the outer corner. After the two-circle arc, which already ends
        // there, this segment has zero length.
        curves.Add(new Segment(new Point3D(curves.Last().EndPoint), new Point3D(0, H2, -FW + W2)));
        // Top face, running from the flange tip back to the web's right face at Z = W2.
        curves.Add(new Segment(0, H2, -FW + W2, 0, H2, W2));
        //Top Right Profile:

        //Web:
        curves.Add(new Segment(0, H2, W2, 0, -H2 + FT + WR, W2));

        //Start from the point if the parralel edge with the web and finish in the Fw -Wt
        curves.Add(new Arc(PlanarSurface.ZY,
            new Point3D(0, -H2 + FT + WR, W2 + WR),
            new Point3D(curves.Last().EndPoint),
            new Point3D(0, -H2 + FT, W2 + WR), CurveOrientationType.Trigonometric));
        // Bottom flange inner face at Y = −H2 + FT, mirrored through the origin so it reaches
        // toward positive Z.
        curves.Add(new Segment(0, -H2 + FT, W2 + WR, 0, -H2 + FT, FW - W2 - FT2));

        // Same choice as for the top flange, with Y and Z negated, so the centre must now lie
        // below the bottom face (Y < −H2).
        if (FR <= FT)
        {
            //Start from the point if the parralel edge with the web and finish in the Fw -Wt
            curves.Add(new Arc(PlanarSurface.ZY,
                new Point3D(0, -H2 + FT - FR, FW - W2 - FR),
                new Point3D(curves.Last().EndPoint),
                new Point3D(0, -H2 + FT - FR, FW - W2), CurveOrientationType.Clockwise));
        }
        else
        {
            //1: Create both circle centered in intermediate points:
            Circle center1 = new Circle(PlanarSurface.ZY,
                new Point3D(0, -H2 + FT, FW - W2 - FT2), FR);
            Circle center2 = new Circle(PlanarSurface.ZY,
                new Point3D(0, -H2, FW - W2), FR);

            Point3D first = null;
            Point3D second = null;
            if (center1.IntersectWith(center2, out first, out second) == CircleIntersectionType.TwoPoints)
            {
                 if ((first != null && first.Y < -H2) || (second != null && second.Y < -H2)) 
                            // Which intersection point is the correct one:
                {
                    if (first != null && first.Y < -H2)
                    {
                        curves.Add(new Arc(PlanarSurface.ZY,
                            first,
                            new Point3D(curves.Last().EndPoint),
                            new Point3D(0, -H2, FW - W2), CurveOrientationType.Clockwise));
                    }
                    else
                    {
                        curves.Add(new Arc(PlanarSurface.ZY,
                            second,
                            new Point3D(curves.Last().EndPoint),
                            new Point3D(0, -H2, FW - W2), CurveOrientationType.Clockwise));

                    }
                }
                else
                {
                    // Fallback centre at distance FT from the bottom outer corner, mirroring the
                    // top-flange fallback.
                    curves.Add(new Arc(PlanarSurface.ZY,
                        new Point3D(0, -H2, FW - FT - W2),
                        new Point3D(curves.Last().EndPoint),
                        new Point3D(0, -H2, FW - W2), CurveOrientationType.Clockwise));
                }
            }
            else
            {
                curves.Add(new Arc(PlanarSurface.ZY,
                    new Point3D(0, -H2, FW - FT - W2),
                    new Point3D(curves.Last().EndPoint),
                    new Point3D(0, -H2, FW - W2), CurveOrientationType.Clockwise));
            }
        }

        // Like the top tip, this segment is zero-length when the arc already ends at the corner.
        curves.Add(new Segment(new Point3D(curves.Last().EndPoint), new Point3D(0, -H2, FW - W2)));

        // Bottom face back to (−H2, −W2), the start point of the first web segment, which closes
        // the loop.
        curves.Add(new Segment(0, -H2, FW - W2, 0, -H2, -W2));

        Path path = new Path(curves);
        // Called with precision so that pieces such as the zero-length corner segments can be
        // pruned from the path.
        path.RemoveNullElements(precision);

        // A Z profile has no holes, so the list holds a single outer path.
        return new List<Path>() { path };
    }
}
