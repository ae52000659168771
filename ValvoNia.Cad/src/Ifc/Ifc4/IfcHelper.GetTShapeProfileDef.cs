/*
 * Converts xBIM IFC2x3 profile definitions and curves into the library's own profile and curve
 * objects. Each profile method throws ArgumentNullException on a null input, creates a new target
 * object and passes every copied dimension through ValvoNia.Base.Tools.Math.Round with the
 * caller's precision, which defaults to 1e-6. Optional IFC attributes are copied only when they
 * hold a value. GetCurve and GetBoundedCurve pick a converter by the runtime IFC type. GetCurve
 * hands bounded curves on to GetBoundedCurve, and a curve whose type matches no check comes back
 * as null.
 */
using System;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;

namespace ValvoNia.Cad.Ifc.Ifc4
{
    // https://standards.buildingsmart.org/IFC/RELEASE/IFC4/ADD2_TC1/HTML/schema/ifcprofileresource/lexical/ifctshapeprofiledef.htm
    internal partial class IfcHelper
    {
        /// <summary>
        /// FlangeWidth, WebThickness, Depth and FlangeThickness are read and rounded without any
        /// check for a value. The six remaining attributes are nullable and are assigned only when
        /// present.
        /// </summary>
        internal static
            TShapeProfileDef GetTShapeProfileDef(Xbim.Ifc2x3.ProfileResource.IfcTShapeProfileDef ifcProfile, double precision = 1e-6)
        {

            if (ifcProfile == null)
            {
                throw new ArgumentNullException(nameof(ifcProfile));
            }

            TShapeProfileDef profile = new TShapeProfileDef();
            profile.FlangeWidth = ValvoNia.Base.Tools.Math.Round(ifcProfile.FlangeWidth, precision);
            profile.WebThickness = ValvoNia.Base.Tools.Math.Round(ifcProfile.WebThickness, precision);
            var ifcFlangeEdgeRadius= ifcProfile.FlangeEdgeRadius; 
            profile.Depth = ValvoNia.Base.Tools.Math.Round(ifcProfile.Depth, precision);
            profile.FlangeThickness = ValvoNia.Base.Tools.Math.Round(ifcProfile.FlangeThickness, precision);
            // When the IFC radius is absent, the property is not assigned, so it keeps whatever
            // value a new TShapeProfileDef starts with instead of being set to zero.
            if (ifcFlangeEdgeRadius.HasValue)
                profile.FlangeEdgeRadius = ValvoNia.Base.Tools.Math.Round(ifcFlangeEdgeRadius.Value, precision);
            var ifcFilletRadius = ifcProfile.FilletRadius;
            if (ifcFilletRadius.HasValue)
                profile.FilletRadius = ValvoNia.Base.Tools.Math.Round(ifcFilletRadius.Value, precision);
            var ifcWebEdgeRadius = ifcProfile.WebEdgeRadius;
            if (ifcWebEdgeRadius.HasValue)
                profile.WebEdgeRadius = ValvoNia.Base.Tools.Math.Round(ifcWebEdgeRadius.Value, precision);
            // Both slopes go through the same Round call and precision as the length dimensions;
            // no separate angular precision is used.
            var ifcFlangeSlope = ifcProfile.FlangeSlope;
            if (ifcFlangeSlope.HasValue)
                profile.FlangeSlope = ValvoNia.Base.Tools.Math.Round(ifcFlangeSlope.Value, precision);
            var ifcWebSlope = ifcProfile.WebSlope;
            if (ifcWebSlope.HasValue)
                profile.WebSlope = ValvoNia.Base.Tools.Math.Round(ifcWebSlope.Value, precision);
            // The centre of gravity follows the same pattern: it is copied only when the IFC model
            // supplies it.
            var ifcCentreOfGravityInY = ifcProfile.CentreOfGravityInY;
            if (ifcCentreOfGravityInY.HasValue)
                profile.CentreOfGravityInY = ValvoNia.Base.Tools.Math.Round(ifcCentreOfGravityInY.Value, precision);
            return profile;
        }

        /// <summary>
        /// Only the radius is read from the IFC circle; no other attribute of the source profile is
        /// copied here.
        /// </summary>
        internal static
            CircleProfileDef GetCircleProfileDef(Xbim.Ifc2x3.ProfileResource.IfcCircleProfileDef ifcProfile,
                double precision = 1e-6)
        {
            if (ifcProfile == null)
            {
                throw new ArgumentNullException(nameof(ifcProfile));
            }

            CircleProfileDef profile = new CircleProfileDef();
            profile.Radius = ValvoNia.Base.Tools.Math.Round(ifcProfile.Radius, precision);
            return profile;
        }

        /// <summary>
        /// Radius and wall thickness are both read as plain required values, so there is no
        /// HasValue branch in this method.
        /// </summary>
        internal static
            CircleHollowProfileDef GetCircleHollowProfileDef(Xbim.Ifc2x3.ProfileResource.IfcCircleHollowProfileDef ifcProfile,
                double precision = 1e-6)
        {

            if (ifcProfile == null)
            {
                throw new ArgumentNullException(nameof(ifcProfile));
            }

            CircleHollowProfileDef profile = new CircleHollowProfileDef();
            profile.Radius = ValvoNia.Base.Tools.Math.Round(ifcProfile.Radius, precision);
            profile.WallThickness = ValvoNia.Base.Tools.Math.Round(ifcProfile.WallThickness, precision);
            return profile;
        }

        /// <summary>
        /// The two semi-axes are copied in their IFC order, so SemiAxis1 and SemiAxis2 keep the
        /// same meaning on both sides.
        /// </summary>
        internal static
            EllipseProfileDef GetEllipseProfileDef(Xbim.Ifc2x3.ProfileResource.IfcEllipseProfileDef ifcProfile,
                double precision = 1e-6)
        {
            if (ifcProfile == null)
            {
                throw new ArgumentNullException(nameof(ifcProfile));
            }

            EllipseProfileDef profile = new EllipseProfileDef();
            profile.SemiAxis1 = ValvoNia.Base.Tools.Math.Round(ifcProfile.SemiAxis1, precision);
            profile.SemiAxis2 = ValvoNia.Base.Tools.Math.Round(ifcProfile.SemiAxis2, precision);
            return profile;
        }

        /// <summary>
        /// The wall thickness and both outer dimensions are always copied. The inner and outer
        /// fillet radii are optional and copied only when present.
        /// </summary>
        internal static
            RectangleHollowProfileDef GetRectangleHollowProfileDef(Xbim.Ifc2x3.ProfileResource.IfcRectangleHollowProfileDef ifcProfile,
                double precision = 1e-6)
        {
            if (ifcProfile == null)
            {
                throw new ArgumentNullException(nameof(ifcProfile));
            }

            RectangleHollowProfileDef profile = new RectangleHollowProfileDef();
            profile.WallThickness = ValvoNia.Base.Tools.Math.Round(ifcProfile.WallThickness, precision);
            profile.YDim = ValvoNia.Base.Tools.Math.Round(ifcProfile.YDim, precision);
            profile.XDim = ValvoNia.Base.Tools.Math.Round(ifcProfile.XDim, precision);
            // An absent fillet radius leaves the target property at its initial value, as in the
            // T-shape case.
            var ifcInnerFilletRadius = ifcProfile.InnerFilletRadius;
            if (ifcInnerFilletRadius.HasValue)
                profile.InnerFilletRadius = ValvoNia.Base.Tools.Math.Round(ifcInnerFilletRadius.Value, precision);
            var ifcOuterFilletRadius = ifcProfile.OuterFilletRadius;
            if (ifcOuterFilletRadius.HasValue)
                profile.OuterFilletRadius = ValvoNia.Base.Tools.Math.Round(ifcOuterFilletRadius.Value, precision);
            return profile;
        }

        /// <summary>
        /// All three dimensions are required here, so the rounding radius is copied without a
        /// HasValue check.
        /// </summary>
        internal static
            RoundedRectangleProfileDef GetRoundedRectangleProfileDef(Xbim.Ifc2x3.ProfileResource.IfcRoundedRectangleProfileDef ifcProfile,
                double precision = 1e-6)
        {
            if (ifcProfile == null)
            {
                throw new ArgumentNullException(nameof(ifcProfile));
            }

            RoundedRectangleProfileDef profile = new RoundedRectangleProfileDef();
            profile.XDim = ValvoNia.Base.Tools.Math.Round(ifcProfile.XDim, precision);
            profile.YDim = ValvoNia.Base.Tools.Math.Round(ifcProfile.YDim, precision);
            profile.RoundingRadius = ValvoNia.Base.Tools.Math.Round(ifcProfile.RoundingRadius, precision);
            return profile;
        }

        /// <summary>
        /// XDim and YDim are the only attributes copied; a plain rectangle profile has no optional
        /// attributes to handle.
        /// </summary>
        internal static
            RectangleProfileDef GetRectangleProfileDef(Xbim.Ifc2x3.ProfileResource.IfcRectangleProfileDef ifcProfile,
                double precision = 1e-6)
        {
            if (ifcProfile == null)
            {
                throw new ArgumentNullException(nameof(ifcProfile));
            }

            RectangleProfileDef profile = new RectangleProfileDef();
            profile.XDim = ValvoNia.Base.Tools.Math.Round(ifcProfile.XDim, precision);
            profile.YDim = ValvoNia.Base.Tools.Math.Round(ifcProfile.YDim, precision);
            return profile;
        }

        /// <summary>
        /// All four trapezium dimensions are required and copied. In IFC, TopXOffset places the top
        /// edge relative to the bottom edge.
        /// </summary>
        internal static
            TrapeziumProfileDef GetTrapeziumProfileDef(Xbim.Ifc2x3.ProfileResource.IfcTrapeziumProfileDef ifcProfile,
                double precision = 1e-6)
        {
            if (ifcProfile == null)
            {
                throw new ArgumentNullException(nameof(ifcProfile));
            }

            TrapeziumProfileDef profile = new TrapeziumProfileDef();
            profile.BottomXDim = ValvoNia.Base.Tools.Math.Round(ifcProfile.BottomXDim, precision);
            profile.TopXDim = ValvoNia.Base.Tools.Math.Round(ifcProfile.TopXDim, precision);
            profile.YDim = ValvoNia.Base.Tools.Math.Round(ifcProfile.YDim, precision);
            profile.TopXOffset = ValvoNia.Base.Tools.Math.Round(ifcProfile.TopXOffset, precision);
            return profile;
        }

        /// <summary>
        /// Dispatches on the runtime type of the IFC curve through a fixed chain of checks. Each
        /// check runs only while no result has been produced, so the first converter to return a
        /// non-null curve wins.
        /// </summary>
        internal static
            Curve GetCurve(Xbim.Ifc2x3.GeometryResource.IfcCurve ifcCurve, double precision = 1e-6)
        {
            if (ifcCurve == null)
            {
                throw new ArgumentNullException(nameof(ifcCurve));
            }

            // Starting from null lets every stage use the same curve == null guard. A stage whose
            // type matches but whose converter returns null hands control on to the later checks.
            Curve curve = null;
            if (curve == null)
            {
                // Bounded curves are tested first and delegated to GetBoundedCurve, which picks
                // the concrete subtype itself.
                if (ifcCurve is Xbim.Ifc2x3.GeometryResource.IfcBoundedCurve)
                {
                    curve = GetBoundedCurve(ifcCurve as Xbim.Ifc2x3.GeometryResource.IfcBoundedCurve, precision);
                }
            }

            if (curve == null)
            {
                // Conics are passed to GetConic together with the same precision, so rounding
                // stays consistent down the call chain.
                if (ifcCurve is Xbim.Ifc2x3.GeometryResource.IfcConic)
                {
                    curve = GetConic(ifcCurve as Xbim.Ifc2x3.GeometryResource.IfcConic, precision);
                }
            }

            if (curve == null)
            {
                if (ifcCurve is Xbim.Ifc2x3.GeometryResource.IfcLine)
                {
                    curve = GetLine(ifcCurve as Xbim.Ifc2x3.GeometryResource.IfcLine, precision);
                }
            }

            if (curve == null)
            {
                // The 2D and 3D offset curves are separate IFC types, so each has its own check
                // and converter.
                if (ifcCurve is Xbim.Ifc2x3.GeometryResource.IfcOffsetCurve2D)
                {
                    curve = GetOffsetCurve2D(ifcCurve as Xbim.Ifc2x3.GeometryResource.IfcOffsetCurve2D, precision);
                }
            }

            if (curve == null)
            {
                if (ifcCurve is Xbim.Ifc2x3.GeometryResource.IfcOffsetCurve3D)
                {
                    curve = GetOffsetCurve3D(ifcCurve as Xbim.Ifc2x3.GeometryResource.IfcOffsetCurve3D, precision);
                }
            }

            // Null is returned, not an exception, when no branch matches or every matching
            // converter returned null. Callers must therefore check the result.
            return curve;
        }

        /// <summary>
        /// Second dispatch level for bounded curves, using the same null-chained checks as
        /// GetCurve. The candidates are composite curve, polyline, trimmed curve and B-spline
        /// curve, tried in that order.
        /// </summary>
        internal static
            BoundedCurve
            GetBoundedCurve(Xbim.Ifc2x3.GeometryResource.IfcBoundedCurve ifcCurve, double precision = 1e-6)
        {
            if (ifcCurve == null)
            {
                throw new ArgumentNullException(nameof(ifcCurve));
            }

            // Holding the result as BoundedCurve means that every converter called below must
            // return a BoundedCurve or a subtype of it.
            BoundedCurve curve = null;
            if (curve == null)
            {
                if (ifcCurve is Xbim.Ifc2x3.GeometryResource.IfcCompositeCurve)
                {
                    curve = GetCompositeCurve(ifcCurve as Xbim.Ifc2x3.GeometryResource.IfcCompositeCurve, precision);
                }
            }

            if (curve == null)
            {
                // A polyline is tried only after the composite-curve check has produced no result.
                if (ifcCurve is Xbim.Ifc2x3.GeometryResource.IfcPolyline)
                {
                    curve = GetPolyLine(ifcCurve as Xbim.Ifc2x3.GeometryResource.IfcPolyline, precision);
                }
            }

            if (curve == null)
            {
                if (ifcCurve is Xbim.Ifc2x3.GeometryResource.IfcTrimmedCurve)
                {
                    curve = GetTrimmedCurve(ifcCurve as Xbim.Ifc2x3.GeometryResource.IfcTrimmedCurve, precision);
                }
            }

            if (curve == null)
            {
                // B-spline curves are checked last, so they are reached only when none of the
                // earlier types produced a curve.
                if (ifcCurve is Xbim.Ifc2x3.GeometryResource.IfcBSplineCurve)
                {
                    curve = GetBSplineCurve(ifcCurve as Xbim.Ifc2x3.GeometryResource.IfcBSplineCurve, precision);
                }
            }

            // As in GetCurve, an unrecognised bounded-curve subtype yields null, and GetCurve then
            // goes on to its remaining checks.
            return curve;
        }
        

    }

   
}
