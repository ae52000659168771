using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Lib.Helpers;
using Jalvavel.Cad.Lib.Enums.Geometry;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Surfaces;
using NormeLin.Lib.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    /// <summary>
    /// Represents a standard T-shaped beam profile, extending <see cref="BaseT"/>.
    /// This class adds properties for flange and web radii, and slope ratios.
    /// </summary>
    [JsonConverter(typeof(Cam3DItemJsonConverter<StandardTBeam>))]
    public sealed partial class StandardTBeam : BaseT
    {
        /// <summary>
        /// Gets the serializable category of the T-Beam profile.
        /// </summary>
        public override ProfileCategory? Category
        {
            // The category is fixed per type, so a serialized item always reports StandardT
            // whatever its dimensions are.
            get
            {
                return ProfileCategory.StandardTBeam;
            }
        }
        /// <summary>
        /// Gets or sets the radius of the web fillets.
        /// </summary>
        public double WebRadius
        {
            get => TryGetDim(nameof(WebRadius), 0);
            // The dimensions dictionary is written only when the value changes. A missing key is
            // added rather than indexed, so the first assignment creates the entry and later ones
            // overwrite it.
            set
            {
                if (value != WebRadius)
                {
                    if (dimensions.ContainsKey(nameof(WebRadius)))
                    {
                        dimensions[nameof(WebRadius)] = value;
                    }
                    else
                    {
                        dimensions.Add(nameof(WebRadius), value);
                    }
                }

            }
        }

        /// <summary>
        /// Gets or sets the radius of the flange fillets.
        /// </summary>
        public double FlangeRadius
        {
            get => TryGetDim(nameof(FlangeRadius), 0);
            set
            {
                if (value != FlangeRadius)
                {
                    if (dimensions.ContainsKey(nameof(FlangeRadius)))
                    {
                        dimensions[nameof(FlangeRadius)] = value;
                    }
                    else
                    {
                        dimensions.Add(nameof(FlangeRadius), value);
                    }
                }

            }
        }

        /// <summary>
        /// Gets or sets the radius of the bottom edge of the web.
        /// </summary>
        public double TopRadius
        {
            get => TryGetDim(nameof(TopRadius), 0);
            set
            {
                if (value != TopRadius)
                {
                    if (dimensions.ContainsKey(nameof(TopRadius)))
                    {
                        dimensions[nameof(TopRadius)] = value;
                    }
                    else
                    {
                        dimensions.Add(nameof(TopRadius), value);
                    }
                }

            }
        }

        /// <summary>
        /// Gets or sets the slope ratio of the web.
        /// </summary>
        public double WebSlopeRatio
        {
            get => TryGetDim(nameof(WebSlopeRatio), 0);
            set
            {
                if (value != WebSlopeRatio)
                {
                    if (dimensions.ContainsKey(nameof(WebSlopeRatio)))
                    {
                        dimensions[nameof(WebSlopeRatio)] = value;
                    }
                    else
                    {
                        dimensions.Add(nameof(WebSlopeRatio), value);
                    }
                }

            }
        }

        /// <summary>
        /// Gets or sets the slope ratio of the flanges.
        /// </summary>
        public double FlangeSlopeRatio
        {
            get => TryGetDim(nameof(FlangeSlopeRatio), 0);
            set
            {
                if (value != FlangeSlopeRatio)
                {
                    if (dimensions.ContainsKey(nameof(FlangeSlopeRatio)))
                    {
                        dimensions[nameof(FlangeSlopeRatio)] = value;
                    }
                    else
                    {
                        dimensions.Add(nameof(FlangeSlopeRatio), value);
                    }
                }

            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StandardTBeam"/> class with default values.
        /// </summary>
        public StandardTBeam() : this(string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StandardTBeam"/> class with the given name.
        /// </summary>
        public StandardTBeam(string name) : base(name)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StandardTBeam"/> class as a copy of an existing instance.
        /// </summary>
        /// <param name="clone">The standard T-Beam instance to copy.</param>
        public StandardTBeam(StandardTBeam clone) : base(clone)
        {
        }

        /// <summary>
        /// Creates a deep clone of the current instance.
        /// </summary>
        /// <returns>A new object that is a deep copy of this instance.</returns>
        public override object Clone()
        {
            return new StandardTBeam(this);
        }

        /// <summary>
        /// Computes the radius of the vertical flange.
        /// </summary>
        /// <returns></returns>
        public double GetFlangeRadius()
        {
            return FlangeRadius * (Math.Sqrt(1 + FlangeSlopeRatio / 100 * (FlangeSlopeRatio / 100)) - FlangeSlopeRatio / 100);
        }

        /// <summary>
        /// Computes the radius of the web on the flange side.
        /// </summary>
        /// <returns></returns>
        public double GetWebRadius()
        {
            return WebRadius * (Math.Sqrt(1 + FlangeSlopeRatio / 100 * (FlangeSlopeRatio / 100)) - FlangeSlopeRatio / 100);
        }

        /// <summary>
        /// Computes the curvature radius of the web on the free side.
        /// </summary>
        /// <returns></returns>
        public double GetTopRadius()
        {
            return TopRadius * (Math.Sqrt(1 + WebSlopeRatio / 100 * (WebSlopeRatio / 100)) - WebSlopeRatio / 100);
        }

        /// <summary>
        /// Gets the smallest thickness of the vertical flange.
        /// </summary>
        /// <param name="includeRadius"><see langword="true"/>  to consider the fillet radius; otherwise<see langword="false"/>.</param>
        /// <returns></returns>
        public override double? GetMinFlangeThickness(bool includeRadius = false)
        {
            double ret = FlangeThickness - FlangeSlopeRatio / 100 * Width / 4;
            if (!includeRadius)
            {
                ret = ret - GetFlangeRadius();
            }
            return ret;
        }

        /// <summary>
        /// Gets the greatest thickness of the vertical flange.
        /// </summary>
        /// <param name="includeRadius"><see langword="true"/>  to consider the fillet radius; otherwise<see langword="false"/>.</param>
        /// <returns></returns>
        public override double? GetMaxFlangeThickness(bool includeRadius = false)
        {
            double ret = FlangeThickness + FlangeSlopeRatio / 100 * (Width / 4 - WebThickness / 2);
            if (includeRadius)
            {
                ret = ret + GetWebRadius();
            }
            return ret;
        }

        /// <summary>
        /// Gets the smallest thickness of the horizontal flange.
        /// </summary>
        /// <param name="includeRadius"><see langword="true"/>  to consider the fillet radius; otherwise<see langword="false"/>.</param>
        /// <returns></returns>
        public double GetMinWebThickness(bool includeRadius = false)
        {
            double ret = WebThickness - WebSlopeRatio / 100 * Height / 2;
            if (!includeRadius)
            {
                ret = ret - GetTopRadius();
            }
            return ret;
        }

        /// <summary>
        /// Gets the greatest thickness of the horizontal flange.
        /// </summary>
        /// <param name="includeRadius"><see langword="true"/>  to consider the fillet radius; otherwise<see langword="false"/>.</param>
        /// <returns></returns>
        public double GetMaxWebThickness(bool includeRadius = false)
        {
            double ret = (WebThickness + WebSlopeRatio / 100 * (Height / 2 - FlangeThickness)
                - Width / 2 * (WebSlopeRatio / 100) * (FlangeSlopeRatio / 100))
                / (1 - (WebSlopeRatio / 100) * (FlangeSlopeRatio / 100));
            if (includeRadius)
            {
                ret = ret + GetWebRadius();
            }
            return ret;
        }

        /// <summary>
        /// Computes the profile's contours.
        /// </summary>
        /// <param name="useRealProfile">
        /// if <see langword="true"/> use the real profile, including fillets, <see langword="false"/> for a simplified profile.
        /// </param>
        /// <param name="precision">Precision for geometric calculations.</param>
        /// <returns>
        /// A List of <see cref="Path"/> containing the contours of the item.
        /// </returns>
        /// <exception cref="Exceptions.InvalidProfileDimensionException">if dimensions are not valid.</exception>
        public override List<Path> GetContours(bool useRealProfile, double precision = 1e-6)
        {
            if (!HasValidDimensions()) { throw new InvalidProfileDimensionException(); }

            // A web radius below precision has no fillet worth drawing, so the simplified contour
            // from the base class is returned.
            if (!useRealProfile || Math.Abs(WebRadius) < precision)
            {
                return base.GetContours(false, precision);
            }
            List<ITrimmedCurve> curves = [];

            // Half-height, half-width and half web thickness are used because the contour is
            // centred on the origin in the ZY plane.
            var h = MathHelper.Round(Height / 2, precision);
            var b = MathHelper.Round(Width / 2, precision);
            var s = MathHelper.Round(WebThickness / 2, precision);
            var t = MathHelper.Round(FlangeThickness, precision);
            var r = MathHelper.Round(WebRadius, precision);
            var ir = MathHelper.Round(FlangeRadius, precision);
            var tr = MathHelper.Round(TopRadius, precision);
            var a = WebSlopeRatio / 100;
            var ia = FlangeSlopeRatio / 100;

            double st = 0;
            double ts = 0;
            double wt = 0;
            double tw = 0;
            double aW = 0;
            double be = 0;
            double ats = 0;
            double irad = 0;
            double iw = 0;
            double irt = 0;
            double a1 = 0;

            // The "?? s" fallbacks apply only if an override returns null. The overrides in this
            // class always return a value.
            st = MathHelper.Round(GetMinFlangeThickness(true) ?? s, precision);
            ts = MathHelper.Round(GetMaxFlangeThickness() ?? s, precision);
            wt = MathHelper.Round(GetMinWebThickness(true), precision);
            tw = MathHelper.Round(GetMaxWebThickness(), precision);
            aW = MathHelper.Round(GetFlangeRadius(), precision);
            be = MathHelper.Round(GetWebRadius(), precision);
            ats = MathHelper.Round(GetTopRadius(), precision);

            // These are the cosine and sine of the slope angle for a ratio k, 1/√(1+k²) and
            // k/√(1+k²). They project a radius onto the sloped faces so each fillet meets its face
            // tangentially.
            irad = 1 / Math.Sqrt(1 + ia * ia);
            iw = ia / Math.Sqrt(1 + ia * ia);
            irt = 1 / Math.Sqrt(1 + a * a);
            a1 = a / Math.Sqrt(1 + a * a);

            // The contour starts at the top right corner (z = h, y = b) and runs down the right
            // flange tip. It then goes around the right fillets, down the web, across the web foot
            // and up the left side, and closes along the top edge. The order must stay continuous,
            // because each arc starts at the previous curve's end point.
            curves.Add(new Segment(0, h, b, 0, h - st + aW, b));
            curves.Add(new Arc(PlanarSurface.ZY, new Point3D(0, h - st + aW, b - ir), new Point3D(curves.Last().EndPoint), new Point3D(0, h - st - aW * iw, b - aW * irad), CurveOrientationType.Trigonometric));
            curves.Add(new Segment(0, h - st - aW * iw, b - aW * irad, 0, h - ts + be * iw, (tw + be * irad)));
            curves.Add(new Arc(PlanarSurface.ZY, new Point3D(0, h - ts - be, tw + r), new Point3D(curves.Last().EndPoint), new Point3D(0, h - ts - be, tw), CurveOrientationType.Clockwise));
            curves.Add(new Segment(0, h - ts - be, tw, 0, -h + ats * irt, wt + ats * a1));
            curves.Add(new Arc(PlanarSurface.ZY, new Point3D(0, -h + tr, wt - ats), new Point3D(curves.Last().EndPoint), new Point3D(0, -h, wt - ats), CurveOrientationType.Trigonometric));
            curves.Add(new Segment(0, -h, wt - ats, 0, -h, -wt + ats));
            curves.Add(new Arc(PlanarSurface.ZY, new Point3D(0, -h + tr, -wt + ats), new Point3D(curves.Last().EndPoint), new Point3D(0, -h + ats * irt, -wt - ats * a1), CurveOrientationType.Trigonometric));
            curves.Add(new Segment(0, -h + ats * irt, -wt - ats * a1, 0, h - ts - be, -tw));
            curves.Add(new Arc(PlanarSurface.ZY, new Point3D(0, h - ts - be, -tw - r), new Point3D(curves.Last().EndPoint), new Point3D(0, h - ts + be * iw, -tw - be * irad), CurveOrientationType.Clockwise));
            curves.Add(new Segment(0, h - ts + be * iw, -tw - be * irad, 0, h - st - aW * iw, -b + aW * irad));
            curves.Add(new Arc(PlanarSurface.ZY, new Point3D(0, h - st + aW, -b + ir), new Point3D(curves.Last().EndPoint), new Point3D(0, h - st + aW, -b), CurveOrientationType.Trigonometric));
            curves.Add(new Segment(0, h - st + aW, -b, 0, h, -b));
            curves.Add(new Segment(0, h, -b, 0, h, b));
            // Zero radii turn some arcs and segments into zero-length elements. RemoveNullElements
            // removes them within precision, so degenerate pieces are not left in the path.
            var path = new Path(curves);
            path.RemoveNullElements(precision);

            return [path];
        }
    }
}
