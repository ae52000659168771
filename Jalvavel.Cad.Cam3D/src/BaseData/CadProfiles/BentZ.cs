/*
 * Defines four profile types that keep their sizes as numeric entries in the inherited dimensions
 * dictionary, keyed by CAD_PROPERTIES constants. Each property getter reads its entry through
 * TryGetDim and turns a null result into 0, and each setter overwrites or adds the entry.
 * HasValidDimensions gates contour building. GetContours then turns the rounded sizes into one
 * closed Path of segments and arcs in the plane where the first coordinate is 0, with the second
 * coordinate carrying the height and the third the width, centred on the origin. Clone goes
 * through each type's copy constructor, and the Cam3DItemJsonConverter attribute names the type
 * used for JSON.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Lib.Enums.Geometry;
using Jalvavel.Cad.Lib.Helpers;
using NormeLin.Lib.Enums;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    [System.Text.Json.Serialization.JsonConverter(typeof(Cam3DItemJsonConverter<BaseZ>))]
    public partial class BaseZ : Profile
    {
        #region public

        public override ProfileCategory? Category => ProfileCategory.BentZBeam;

        public double Height
        {
            get => TryGetDim(CAD_PROPERTIES.HEIGHT) ?? default;
            // The early return compares with the getter's value, which is 0 when TryGetDim yields
            // null, so assigning 0 to a dimension with no entry leaves the dictionary unchanged.
            // Every setter in this document behaves the same way.
            set
            {
                if (value == Height) return;
                if (dimensions.ContainsKey(CAD_PROPERTIES.HEIGHT))
                    dimensions[CAD_PROPERTIES.HEIGHT] = value;
                else
                    dimensions.Add(CAD_PROPERTIES.HEIGHT, value);
            }
        }

        /// <summary>
        /// Spans the whole flange including the web. In GetContours each flange runs from the far
        /// web face out to FlangeWidth minus half the web: FlangeWidth 60 and WebThickness 4 give a
        /// top flange from 2 to -58, which is 60 wide.
        /// </summary>
        public double FlangeWidth
        {
            get => TryGetDim(CAD_PROPERTIES.FLANGE_WIDTH) ?? default;
            set
            {
                if (value == FlangeWidth) return;
                if (dimensions.ContainsKey(CAD_PROPERTIES.FLANGE_WIDTH))
                    dimensions[CAD_PROPERTIES.FLANGE_WIDTH] = value;
                else
                    dimensions.Add(CAD_PROPERTIES.FLANGE_WIDTH, value);
            }
        }

        /// <summary>
        /// GetWidth subtracts this once from twice FlangeWidth because the two flanges overlap
        /// across the web. FlangeWidth 60 and WebThickness 4 give 116, the span from -58 to 58 that
        /// GetContours draws.
        /// </summary>
        public double WebThickness
        {
            get => TryGetDim(CAD_PROPERTIES.WEB_THICKNESS) ?? default;
            set
            {
                if (value == WebThickness) return;
                if (dimensions.ContainsKey(CAD_PROPERTIES.WEB_THICKNESS))
                    dimensions[CAD_PROPERTIES.WEB_THICKNESS] = value;
                else
                    dimensions.Add(CAD_PROPERTIES.WEB_THICKNESS, value);
            }
        }

        /// <summary>
        /// Used for both flanges in GetContours. GetTopFlangeThickness reads the same
        /// FLANGE_THICKNESS entry directly, so it returns null instead of 0 when the entry is
        /// missing.
        /// </summary>
        public double FlangeThickness
        {
            get => TryGetDim(CAD_PROPERTIES.FLANGE_THICKNESS) ?? default;
            set
            {
                if (value == FlangeThickness) return;
                if (dimensions.ContainsKey(CAD_PROPERTIES.FLANGE_THICKNESS))
                    dimensions[CAD_PROPERTIES.FLANGE_THICKNESS] = value;
                else
                    dimensions.Add(CAD_PROPERTIES.FLANGE_THICKNESS, value);
            }
        }

        //************************************
        // Method:    GetHeight
        // Returns:   System.Nullable<System.Double>
        // Brief:     Returns the height of the profile.
        //************************************
        public override double? GetHeight () => TryGetDim (CAD_PROPERTIES.HEIGHT);
        //************************************
        // Method:    GetWidth
        // Returns:   System.Nullable<System.Double>
        // Brief:     Returns the max external width of the profile.
        //************************************
        public override double? GetWidth () => 2.0 * FlangeWidth - WebThickness;
        //************************************
        // Method:    GetTopFlangeWidth
        // Returns:   System.Nullable<System.Double>
        // Brief:     Returns the width of the top flange.
        //************************************
        public override double? GetTopFlangeWidth () => TryGetDim (CAD_PROPERTIES.FLANGE_WIDTH_TOP);
        //************************************
        // Method:    GetBottomFlangeWidth
        // Returns:   System.Nullable<System.Double>
        // Brief:     Returns the width of the bottom flange.
        //************************************
        public override double? GetBottomFlangeWidth () => TryGetDim (CAD_PROPERTIES.FLANGE_WIDTH_BOTTOM);
        //************************************
        // Method:    GetTopFlangeThickness
        // Access:    public 
        // Returns:   System.Nullable<System.Double>
        // Parameter: bool includeRadius
        // Brief:     Returns the Thickness of the top flange (adding eventual radius)
        //************************************
        public override double? GetTopFlangeThickness (bool includeRadius = false)
        {
            double? flangeThickness = TryGetDim (CAD_PROPERTIES.FLANGE_THICKNESS);
            // The radius is added only when requested and only when both entries exist: thickness
            // 5 with radius 3 gives 8, a missing radius gives 5, and a missing thickness gives
            // null whatever includeRadius is.
            if (!includeRadius || flangeThickness == null)
                return flangeThickness;
            double? flangeRadius = TryGetDim (CAD_PROPERTIES.FLANGE_RADIUS);
            // GetMinFlangeThickness and GetMaxFlangeThickness call this and turn a null into 0
            // before comparing, so a missing thickness takes part as 0.
            return flangeRadius == null ? flangeThickness : flangeThickness + flangeRadius;
        }
        //************************************
        // Method:    GetMinFlangeThickness
        // Access:    public 
        // Returns:   System.Nullable<System.Double>
        // Parameter: bool includeRadius
        // Brief:     Returns the MIN Thickness BETWEEN TOP-FLANGE AND BOTTOM-FLANGE (KEEP INTO ACCOUNT RADIUS)
        //************************************
        public override double? GetMinFlangeThickness (bool includeRadius = false) => Math.Min (GetTopFlangeThickness (includeRadius) ?? default,
            GetBottomFlangeThickness (includeRadius) ?? default);
        //************************************
        // Method:    GetMaxFlangeThickness
        // Access:    public 
        // Returns:   System.Nullable<System.Double>
        // Parameter: bool includeRadius
        // Brief:     Returns the MAX Thickness BETWEEN TOP-FLANGE AND BOTTOM-FLANGE (KEEP INTO ACCOUNT RADIUS)
        //************************************
        public override double? GetMaxFlangeThickness (bool includeRadius = false) => Math.Max (GetTopFlangeThickness (includeRadius) ?? default,
            GetBottomFlangeThickness (includeRadius) ?? default);
        /// <summary>
        /// Builds one closed outline of eight straight segments with square corners. Each segment
        /// ends where the next starts, and the last returns to the first point, so the order of the
        /// Add calls is the order of the walk.
        /// </summary>
        public override List<Path> GetContours (bool useRealProfile, double precision = 10E-7)
        {
            // Invalid sizes stop here with InvalidProfileDimensionException, before any geometry
            // is made.
            if (!HasValidDimensions ()) 
                throw new InvalidProfileDimensionException ();

            List<ITrimmedCurve> wires = [];
            // With Height 200, FlangeWidth 60, WebThickness 4 and FlangeThickness 4, halfHeight is
            // 100 and webHalfWidth 2. The top flange then spans heights 96 to 100 and widths 2 to
            // -58, and the bottom flange spans heights -100 to -96 and widths -2 to 58.
            var halfHeight = MathHelper.Round (Height / 2, precision);
            var width = MathHelper.Round (FlangeWidth, precision);
            var webHalfWidth = MathHelper.Round (WebThickness / 2, precision);
            var flangeThickness = MathHelper.Round (FlangeThickness, precision);

            // The walk starts at the bottom of the left web face, goes up to the top flange, which
            // reaches out to -(width - webHalfWidth), and then comes down the right web face to the
            // bottom flange, which reaches out to width - webHalfWidth.
            wires.Add (new Segment (0, -halfHeight, -webHalfWidth, 0, halfHeight - flangeThickness, -webHalfWidth));
            wires.Add (new Segment (0, halfHeight - flangeThickness, -webHalfWidth, 0, halfHeight - flangeThickness, -width + webHalfWidth));
            wires.Add (new Segment (0, halfHeight - flangeThickness, -width + webHalfWidth, 0, halfHeight, -width + webHalfWidth));
            wires.Add (new Segment (0, halfHeight, -width + webHalfWidth, 0, halfHeight, webHalfWidth));
            wires.Add (new Segment (0, halfHeight, webHalfWidth, 0, -halfHeight + flangeThickness, webHalfWidth));
            wires.Add (new Segment (0, -halfHeight + flangeThickness, webHalfWidth, 0, -halfHeight + flangeThickness, width - webHalfWidth));
            wires.Add (new Segment (0, -halfHeight + flangeThickness, width - webHalfWidth, 0, -halfHeight, width - webHalfWidth));
            // Runs along the bottom face back to width -webHalfWidth at height -halfHeight, the
            // start of the first segment, which closes the walk.
            wires.Add (new Segment (0, -halfHeight, width - webHalfWidth, 0, -halfHeight, -webHalfWidth));
            var wire = new Path (wires);
            // RemoveNullElements gets the same precision the sizes were rounded with, and the
            // result is a list holding this one Path.
            wire.RemoveNullElements (precision);
            return [wire];
        }

        #endregion
        #region c'tors

        public BaseZ () : this (string.Empty)
        {
        }

        public BaseZ (BaseZ clone) : base (clone)
        {
        }
        /// <summary>
        /// Returns a new instance built by the copy constructor, typed as object to match the
        /// override.
        /// </summary>
        public override object Clone() => new BaseZ(this);
        #endregion
    }
    /// <summary>
    /// Extends BaseAngle with a bend radius and an angle. It overrides validity and cloning but
    /// does not build its own contour.
    /// </summary>
    [System.Text.Json.Serialization.JsonConverter(typeof(Cam3DItemJsonConverter<BentAngle>))]
    public sealed class BentAngle : BaseAngle
    {
        #region public

        public override ProfileCategory? Category => ProfileCategory.BentAngle;

        /// <summary>
        /// HasValidDimensions rejects a negative value; 0 passes.
        /// </summary>
        public double Radius
        {
            get => TryGetDim(CAD_PROPERTIES.BENT_RADIUS) ?? default;
            set
            {
                if (value == Radius) return;
                if (dimensions.ContainsKey(CAD_PROPERTIES.BENT_RADIUS))
                    dimensions[CAD_PROPERTIES.BENT_RADIUS] = value;
                else
                    dimensions.Add(CAD_PROPERTIES.BENT_RADIUS, value);
            }
        }

        //! [angle]
        public double Angle
        {
            get => TryGetDim (CAD_PROPERTIES.BENT_ANGLE) ?? default;
            set
            {
                if (value == Angle) return;
                if (dimensions.ContainsKey (CAD_PROPERTIES.BENT_ANGLE))
                    dimensions[CAD_PROPERTIES.BENT_ANGLE] = value;
                else
                    dimensions.Add (CAD_PROPERTIES.BENT_ANGLE, value);
            }
        }
        //! [angle]
        #endregion
        #region c'tors
        public BentAngle () : this (string.Empty)
        {
        }

        /// <summary>
        /// Radius = 0 changes nothing unless an entry with another value is already stored, while
        /// Angle = 90 stores 90 unless the entry already holds it. A new BentAngle therefore
        /// reports Radius 0 and Angle 90 either way.
        /// </summary>
        public BentAngle (string name) : base (name)
        {
            Radius = 0;
            Angle = 90;
        }

        public BentAngle (BentAngle clone) : base (clone)
        {
        }
        public override object Clone() => new BentAngle(this);
        #endregion
        //! [hasValidDimensions]
        public override bool HasValidDimensions() => base.HasValidDimensions() && Radius >= 0.0;
        //! [hasValidDimensions]
    }
    /// <summary>
    /// Extends BaseC with a bend radius. For the real profile with a nonzero radius it replaces the
    /// base outline with one that rounds eight of its corners.
    /// </summary>
    [System.Text.Json.Serialization.JsonConverter(typeof(Cam3DItemJsonConverter<BentCc>))]
    public sealed class BentCc : BaseC
    {
        #region public

        public override ProfileCategory? Category => ProfileCategory.CcBentChannel;

        /// <summary>
        /// Used for all eight bends in GetContours, inner and outer alike. A magnitude below
        /// precision makes GetContours fall back to the base outline.
        /// </summary>
        public double Radius
        {
            get => TryGetDim(CAD_PROPERTIES.BENT_RADIUS) ?? default;
            set
            {
                if (value == Radius) return;
                if (dimensions.ContainsKey(CAD_PROPERTIES.BENT_RADIUS))
                    dimensions[CAD_PROPERTIES.BENT_RADIUS] = value;
                else
                    dimensions.Add(CAD_PROPERTIES.BENT_RADIUS, value);
            }
        }
        #endregion
        #region c'tors

        public BentCc () : this (string.Empty)
        {
        }

        public BentCc (string name) : base (name)
        {
            // As in BentAngle, this leaves Radius reading 0 whether or not an entry is stored.
            Radius = 0;
        }

        public BentCc (BentCc clone) : base (clone)
        {
        }
        public override object Clone() => new BentCc(this);
        #endregion
        //! [hasValidDimensions]
        public override bool HasValidDimensions()
        {
            // Each size must be positive, the thickness must stay below the height and the width,
            // and the lips must stay under half the height. With Height 100, LipsHeight 50 is
            // rejected and 49.9 passes these first checks.
            if (Height <= 0.0) return false;
            if (Width <= 0.0) return false; ;
            if (Thickness <= 0.0) return false;
            if (LipsHeight <= 0.0) return false;
            if (Thickness >= Height) return false;
            if (Thickness >= Width) return false;
            if (LipsHeight >= Height / 2) return false;
            // The bend radius plus the thickness must fit inside both half sizes and the lips.
            // Otherwise the straight runs between arcs get negative length and the outline
            // crosses itself. For example, with Height 100, Width 50, LipsHeight 15 and
            // Thickness 3, Radius must not exceed 12.
            if (Radius + Thickness > Height / 2) return false;
            if (Radius + Thickness > Width / 2) return false;
            if (Radius + Thickness > LipsHeight) return false;
            return true;
        }
        //! [hasValidDimensions]
        public override List<Path> GetContours (bool useRealProfile, double precision = 10E-7)
        {
            // Validity is checked before the fallback below, so invalid sizes throw even when the
            // base outline would have been returned.
            if(!HasValidDimensions())
                throw new InvalidProfileDimensionException();
            // If not considering the real profile, or if the bending radius is zero return standard contours
            if (!useRealProfile || Math.Abs(Radius) < precision)
                return base.GetContours(false, precision);
            // The real outline is one closed walk of twenty pieces, twelve segments and eight
            // arcs. It starts on the outer face of the bottom lip, crosses that lip's tip, follows
            // the inner face round four inner bends, and crosses the top lip's tip. It then
            // returns along the outer face round four outer bends to the start.
            List<ITrimmedCurve> wires = new ();
            var halfHeight = MathHelper.Round (Height / 2, precision);
            var halfWidth = MathHelper.Round (Width / 2, precision);
            var profThickness = MathHelper.Round (Thickness, precision);
            var lipsHeight = MathHelper.Round (LipsHeight, precision);
            // With Height 100, Width 50, Thickness 3, LipsHeight 15 and Radius 5, halfHeight is 50
            // and halfWidth 25. The bottom lip's outer face runs from height -45 to -35 at width
            // -25, its tip reaches -22, and its inner face drops to -42, where the first inner
            // bend starts.
            var bendingRadius = MathHelper.Round (Radius, precision);

            wires.Add (new Segment (0, -halfHeight + bendingRadius, -halfWidth, 0, -halfHeight + lipsHeight, -halfWidth));
            wires.Add (new Segment (0, -halfHeight + lipsHeight, -halfWidth, 0, -halfHeight + lipsHeight, -halfWidth + profThickness));
            wires.Add (new Segment (0, -halfHeight + lipsHeight, -halfWidth + profThickness, 0, -halfHeight + profThickness + bendingRadius, -halfWidth + profThickness));
            // Each Arc takes the plane, then a centre one radius from each of the next two points,
            // which are the start and end in walk order, then the turn direction. Inner bends are
            // centred Thickness + Radius in from the outer edges and tagged Clockwise. Outer bends
            // are centred Radius in and tagged Trigonometric, because the walk turns opposite ways
            // around the two groups.
            wires.Add (new Arc (PlanarSurface.ZY, new Point3D (0, -halfHeight + profThickness + bendingRadius, -halfWidth + profThickness + bendingRadius), new Point3D (0, -halfHeight + profThickness + bendingRadius, -halfWidth + profThickness), new Point3D (0, -halfHeight + profThickness, -halfWidth + profThickness + bendingRadius), CurveOrientationType.Clockwise));
            wires.Add (new Segment (0, -halfHeight + profThickness, -halfWidth + profThickness + bendingRadius, 0, -halfHeight + profThickness, halfWidth - profThickness - bendingRadius));
            wires.Add (new Arc (PlanarSurface.ZY, new Point3D (0, -halfHeight + profThickness + bendingRadius, halfWidth - profThickness - bendingRadius), new Point3D (0, -halfHeight + profThickness, halfWidth - profThickness - bendingRadius), new Point3D (0, -halfHeight + profThickness + bendingRadius, halfWidth - profThickness), CurveOrientationType.Clockwise));
            wires.Add (new Segment (0, -halfHeight + profThickness + bendingRadius, halfWidth - profThickness, 0, halfHeight - profThickness - bendingRadius, halfWidth - profThickness));
            wires.Add (new Arc (PlanarSurface.ZY, new Point3D (0, halfHeight - profThickness - bendingRadius, halfWidth - profThickness - bendingRadius), new Point3D (0, halfHeight - profThickness - bendingRadius, halfWidth - profThickness), new Point3D (0, halfHeight - profThickness, halfWidth - profThickness - bendingRadius), CurveOrientationType.Clockwise));
            wires.Add (new Segment (0, halfHeight - profThickness, halfWidth - profThickness - bendingRadius, 0, halfHeight - profThickness, -halfWidth + profThickness + bendingRadius));
            wires.Add (new Arc (PlanarSurface.ZY, new Point3D (0, halfHeight - profThickness - bendingRadius, -halfWidth + profThickness + bendingRadius), new Point3D (0, halfHeight - profThickness, -halfWidth + profThickness + bendingRadius), new Point3D (0, halfHeight - profThickness - bendingRadius, -halfWidth + profThickness), CurveOrientationType.Clockwise));
            // This is the inner face of the top lip, mirroring the bottom one. It needs halfHeight
            // - Thickness - Radius to stay at or above halfHeight - LipsHeight, which the Radius +
            // Thickness <= LipsHeight check ensures.
            wires.Add (new Segment (0, halfHeight - profThickness - bendingRadius, -halfWidth + profThickness, 0, halfHeight - lipsHeight, -halfWidth + profThickness));
            wires.Add (new Segment (0, halfHeight - lipsHeight, -halfWidth + profThickness, 0, halfHeight - lipsHeight, -halfWidth));
            wires.Add (new Segment (0, halfHeight - lipsHeight, -halfWidth, 0, halfHeight - bendingRadius, -halfWidth));
            wires.Add (new Arc (PlanarSurface.ZY, new Point3D (0, halfHeight - bendingRadius, -halfWidth + bendingRadius), new Point3D (0, halfHeight - bendingRadius, -halfWidth), new Point3D (0, halfHeight, -halfWidth + bendingRadius), CurveOrientationType.Trigonometric));
            wires.Add (new Segment (0, halfHeight, -halfWidth + bendingRadius, 0, halfHeight, halfWidth - bendingRadius));
            wires.Add (new Arc (PlanarSurface.ZY, new Point3D (0, halfHeight - bendingRadius, halfWidth - bendingRadius), new Point3D (0, halfHeight, halfWidth - bendingRadius), new Point3D (0, halfHeight - bendingRadius, halfWidth), CurveOrientationType.Trigonometric));
            wires.Add (new Segment (0, halfHeight - bendingRadius, halfWidth, 0, -halfHeight + bendingRadius, halfWidth));
            wires.Add (new Arc (PlanarSurface.ZY, new Point3D (0, -halfHeight + bendingRadius, halfWidth - bendingRadius), new Point3D (0, -halfHeight + bendingRadius, halfWidth), new Point3D (0, -halfHeight, halfWidth - bendingRadius), CurveOrientationType.Trigonometric));
            wires.Add (new Segment (0, -halfHeight, halfWidth - bendingRadius, 0, -halfHeight, -halfWidth + bendingRadius));
            // The last outer bend ends at height -halfHeight + Radius and width -halfWidth, the
            // start of the first segment, which closes the walk.
            wires.Add (new Arc (PlanarSurface.ZY, new Point3D (0, -halfHeight + bendingRadius, -halfWidth + bendingRadius), new Point3D (0, -halfHeight, -halfWidth + bendingRadius), new Point3D (0, -halfHeight + bendingRadius, -halfWidth), CurveOrientationType.Trigonometric));

            // RemoveNullElements gets the same precision used for rounding, and the result is
            // returned as a one-element list.
            Path contour = new (wires);
            contour.RemoveNullElements (precision);
            return [contour];
        }
    }
    /// <summary>
    /// Extends BaseChannel with one shared thickness and a web radius. Among members it overrides
    /// only Category and Clone.
    /// </summary>
    [System.Text.Json.Serialization.JsonConverter(typeof(Cam3DItemJsonConverter<BentChannel>))]
    public sealed class BentChannel : BaseChannel
    {
        #region public

        public override ProfileCategory? Category => ProfileCategory.BentChannel;

        /// <summary>
        /// WebThickness and FlangeThickness have no setters and both return Thickness, so web and
        /// flanges always share the one stored value.
        /// </summary>
        public double WebThickness
        {
            get => Thickness;
        }

        public double FlangeThickness
        {
            get => Thickness;
        }


        /// <summary>
        /// Stored under the FLANGE_THICKNESS key, the same key BaseZ.FlangeThickness uses. Writing
        /// it changes what WebThickness and FlangeThickness report.
        /// </summary>
        public double Thickness
        {
            get => TryGetDim(CAD_PROPERTIES.FLANGE_THICKNESS) ?? default;
            set
            {
                if (value == Thickness) return;
                if (dimensions.ContainsKey(CAD_PROPERTIES.FLANGE_THICKNESS))
                    dimensions[CAD_PROPERTIES.FLANGE_THICKNESS] = value;
                else
                    dimensions.Add(CAD_PROPERTIES.FLANGE_THICKNESS, value);
            }
        }

        /// <summary>
        /// Kept under BENT_WEB_RADIUS, a key separate from the BENT_RADIUS key that Radius uses on
        /// BentAngle and BentCc.
        /// </summary>
        public double WebRadius
        {
            get => TryGetDim(CAD_PROPERTIES.BENT_WEB_RADIUS) ?? default;
            set
            {
                if (value == WebRadius) return;
                if (dimensions.ContainsKey(CAD_PROPERTIES.BENT_WEB_RADIUS))
                    dimensions[CAD_PROPERTIES.BENT_WEB_RADIUS] = value;
                else
                    dimensions.Add(CAD_PROPERTIES.BENT_WEB_RADIUS, value);
            }
        }
        #endregion
        #region c'tors

        public BentChannel () : this (string.Empty)
        {
        }

        public BentChannel (string name) : base (name)
        {
            // Both assignments leave their value reading 0, and they add no entry when none is
            // stored, because of the setters' early return.
            Thickness = 0;
            WebRadius = 0;
        }

        public BentChannel (BentChannel clone) : base (clone)
        {
        }
        public override object Clone() => new BentChannel(this);
        #endregion
    }
}
