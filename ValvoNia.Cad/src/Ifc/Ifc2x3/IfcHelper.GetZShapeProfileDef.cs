/*
 * Converts IFC 2x3 profile and curve entities read through Xbim into this program's own profile
 * and curve objects. Each profile method rejects a null source, then passes each length through
 * IfcData.ConvertLengthMeasure and rounds it with the caller's precision. Optional IFC attributes
 * are copied only when present, so an absent one leaves the target property as the target type
 * initialises it. GetCurve and GetBoundedCurve pick a converter by runtime type and return null
 * when no branch yields a curve.
 */
using Xbim.Ifc2x3.GeometricModelResource;
using ValvoNia.Base;
using System;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;    
using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    internal partial class IfcHelper
    {
        #region Profile

        /// <summary>
        /// Builds a Z-shape profile from its four required dimensions, then adds the two optional
        /// radii. Each value is first converted with ifc and only then rounded, so precision
        /// applies to the converted figure. The ifc argument is dereferenced without a check, and
        /// the default precision is 1e-6.
        /// </summary>
        internal static ZShapeProfileDef GetZShapeProfileDef(Xbim.Ifc2x3.ProfileResource.IfcZShapeProfileDef ifcProfile, IfcData ifc,
            double precision = 1e-6)
        {
            // Only ifcProfile is checked. The same guard opens every converter in this class, so a
            // null source always fails with ArgumentNullException naming the parameter.
            if (ifcProfile == null)
            {
                throw new ArgumentNullException(nameof(ifcProfile));
            }

            ZShapeProfileDef zShapeProfile = new ZShapeProfileDef
            {
                WebThickness = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.WebThickness), precision),
                Depth = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.Depth), precision),
                FlangeThickness = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.FlangeThickness), precision),
                FlangeWidth = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.FlangeWidth), precision),
            };

            // EdgeRadius and FilletRadius are optional in IFC. Reading .Value without the HasValue
            // test would throw when the attribute is unset, so an absent radius is simply not
            // assigned.
            var edgeRadius = ifcProfile.EdgeRadius;
            if (edgeRadius.HasValue)
            {

                zShapeProfile.EdgeRadius = Math.Round(ifc.ConvertLengthMeasure(edgeRadius.Value), precision);
            }

            var filletRadius = ifcProfile.FilletRadius;
            if (filletRadius.HasValue)
            {
                zShapeProfile.FilletRadius = Math.Round(ifc.ConvertLengthMeasure(filletRadius.Value), precision);
            }

            return zShapeProfile;
        }

        /// <summary>
        /// Maps a T-shape profile. Its four required dimensions are set in the initializer. Three
        /// optional radii and the optional centre of gravity are converted as lengths, and the two
        /// optional slopes are only rounded. Each optional member is assigned independently, so any
        /// mix of present and absent attributes is accepted.
        /// </summary>
        internal static TShapeProfileDef GetTShapeProfileDef(Xbim.Ifc2x3.ProfileResource.IfcTShapeProfileDef ifcProfile, IfcData ifc,
            double precision = 1e-6)
        {
            if (ifcProfile == null)
            {
                throw new ArgumentNullException(nameof(ifcProfile));
            }

            TShapeProfileDef tShapeProfile = new TShapeProfileDef
            {
                WebThickness = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.WebThickness), precision),
                FlangeWidth = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.FlangeWidth), precision),
                FlangeThickness = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.FlangeThickness), precision),
                Depth = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.Depth), precision),
            };

            var flangeEdgeRadius = ifcProfile.FlangeEdgeRadius;

            if (flangeEdgeRadius.HasValue)
            {
                tShapeProfile.FlangeEdgeRadius = Math.Round(ifc.ConvertLengthMeasure(flangeEdgeRadius.Value), precision);
            }

            var filletRadius = ifcProfile.FilletRadius;

            if (filletRadius.HasValue)
            {
                tShapeProfile.FilletRadius = Math.Round(ifc.ConvertLengthMeasure(filletRadius.Value), precision);
            }

            var webEdgeRadius = ifcProfile.WebEdgeRadius;

            if (webEdgeRadius.HasValue)
            {
                tShapeProfile.WebEdgeRadius = Math.Round(ifc.ConvertLengthMeasure(webEdgeRadius.Value), precision);
            }

            // Both slopes are plane angles, so they are rounded but not converted as lengths.
            var flangeSlope = ifcProfile.FlangeSlope;

            if (flangeSlope.HasValue)
            {
                tShapeProfile.FlangeSlope = Math.Round(flangeSlope.Value, precision);
            }

            var webSlope = ifcProfile.WebSlope;

            if (webSlope.HasValue)
            {
                tShapeProfile.WebSlope = Math.Round(webSlope.Value, precision);
            }

            // CentreOfGravityInY is a length offset, so unlike the slopes it goes through
            // ConvertLengthMeasure before rounding.
            var centreOfGravityInY = ifcProfile.CentreOfGravityInY;

            if (centreOfGravityInY.HasValue)
            {
                tShapeProfile.CentreOfGravityInY = Math.Round(ifc.ConvertLengthMeasure(centreOfGravityInY.Value), precision);
            }

            return tShapeProfile;
        }

        /// <summary>
        /// Converts a circle profile with a single required value, the radius, which is converted
        /// and rounded the same way as the other lengths.
        /// </summary>
        internal static CircleProfileDef GetCircleProfileDef(Xbim.Ifc2x3.ProfileResource.IfcCircleProfileDef ifcProfile, IfcData ifc,
            double precision = 1e-6)
        {
            if (ifcProfile == null)
            {
                throw new ArgumentNullException(nameof(ifcProfile));
            }

            CircleProfileDef circleProfile = new CircleProfileDef
            {
                Radius = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.Radius), precision),
            };

            return circleProfile;
        }

        /// <summary>
        /// Sets both the outer radius and the wall thickness from required attributes. No relation
        /// between the two values is checked here, so a wall thicker than the radius passes through
        /// unchanged.
        /// </summary>
        internal static CircleHollowProfileDef GetCircleHollowProfileDef(Xbim.Ifc2x3.ProfileResource.IfcCircleHollowProfileDef ifcProfile,
            IfcData ifc, double precision = 1e-6)
        {
            if (ifcProfile == null)
            {
                throw new ArgumentNullException(nameof(ifcProfile));
            }

            CircleHollowProfileDef circleHollowProfile = new CircleHollowProfileDef
            {
                Radius = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.Radius), precision),
                WallThickness = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.WallThickness), precision),
            };

            return circleHollowProfile;
        }

        /// <summary>
        /// Copies both semi-axes as lengths. Their order is kept as given, so SemiAxis1 is not
        /// forced to be the larger one.
        /// </summary>
        internal static EllipseProfileDef GetEllipseProfileDef(Xbim.Ifc2x3.ProfileResource.IfcEllipseProfileDef ifcProfile, IfcData ifc,
            double precision = 1e-6)
        {
            if (ifcProfile == null)
            {
                throw new ArgumentNullException(nameof(ifcProfile));
            }

            EllipseProfileDef ellipseProfile = new EllipseProfileDef
            {
                SemiAxis1 = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.SemiAxis1), precision),
                SemiAxis2 = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.SemiAxis2), precision)
            };

            return ellipseProfile;
        }

        /// <summary>
        /// Reads the outer dimensions and wall thickness as required values. The inner and outer
        /// fillet radii are optional and are set separately, so a profile may carry either, both or
        /// neither.
        /// </summary>
        internal static RectangleHollowProfileDef GetRectangleHollowProfileDef(Xbim.Ifc2x3.ProfileResource.IfcRectangleHollowProfileDef ifcProfile, IfcData ifc,
            double precision = 1e-6)
        {
            if (ifcProfile == null)
            {
                throw new ArgumentNullException(nameof(ifcProfile));
            }

            RectangleHollowProfileDef profile = new RectangleHollowProfileDef
            {
                XDim = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.XDim), precision),
                YDim = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.YDim), precision),
                WallThickness = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.WallThickness), precision),
            };

            // The two fillet checks are independent. A source with only OuterFilletRadius still
            // gets that value, and InnerFilletRadius stays untouched.
            var innerFilletRadius = ifcProfile.InnerFilletRadius;
            if (innerFilletRadius.HasValue)
            {
                profile.InnerFilletRadius = Math.Round(ifc.ConvertLengthMeasure(innerFilletRadius.Value), precision);
            }

            var outerFilletRadius = ifcProfile.OuterFilletRadius;
            if (outerFilletRadius.HasValue)
            {
                profile.OuterFilletRadius = Math.Round(ifc.ConvertLengthMeasure(outerFilletRadius.Value), precision);
            }

            return profile;
        }

        /// <summary>
        /// All three values are required here, including RoundingRadius, so no HasValue checks are
        /// needed. Each one goes through conversion and then rounding.
        /// </summary>
        internal static RoundedRectangleProfileDef GetRoundedRectangleProfileDef(Xbim.Ifc2x3.ProfileResource.IfcRoundedRectangleProfileDef ifcProfile, IfcData ifc,
            double precision = 1e-6)
        {
            if (ifcProfile == null)
            {
                throw new ArgumentNullException(nameof(ifcProfile));
            }

            RoundedRectangleProfileDef profile = new RoundedRectangleProfileDef
            {
                XDim = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.XDim), precision),
                YDim = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.YDim), precision),
                RoundingRadius = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.RoundingRadius), precision)
            };

            return profile;
        }

        /// <summary>
        /// The simplest rectangle case, with only the two dimensions converted and rounded. No
        /// fillet or wall data is read.
        /// </summary>
        internal static RectangleProfileDef GetRectangleProfileDef(Xbim.Ifc2x3.ProfileResource.IfcRectangleProfileDef ifcProfile, IfcData ifc,
            double precision = 1e-6)
        {
            if (ifcProfile == null)
            {
                throw new ArgumentNullException(nameof(ifcProfile));
            }

            RectangleProfileDef profile = new RectangleProfileDef
            {
                XDim = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.XDim), precision),
                YDim = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.YDim), precision),
            };

            return profile;
        }

        /// <summary>
        /// Each of the four trapezium values is required and converted as a length. TopXOffset
        /// keeps its sign from the source through conversion and rounding.
        /// </summary>
        internal static TrapeziumProfileDef GetTrapeziumProfileDef(Xbim.Ifc2x3.ProfileResource.IfcTrapeziumProfileDef ifcProfile, IfcData ifc,
            double precision = 1e-6)
        {
            if (ifcProfile == null)
            {
                throw new ArgumentNullException(nameof(ifcProfile));
            }

            TrapeziumProfileDef profile = new TrapeziumProfileDef
            {
                BottomXDim = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.BottomXDim), precision),
                TopXDim = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.TopXDim), precision),
                YDim = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.YDim), precision),
                TopXOffset = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.TopXOffset), precision)
            };

            return profile;
        }

        #endregion


        #region Curves

        /// <summary>
        /// Dispatches a general IFC curve to the converter for its subtype. The checks run in this
        /// order: bounded, conic, line, 2D offset, 3D offset. The IFC schema makes these subtypes
        /// disjoint, so at most one type test matches. For example, an IfcPolyline matches
        /// IfcBoundedCurve, and GetBoundedCurve routes it to GetPolyLine. If that returns a curve,
        /// every later branch is skipped.
        /// </summary>
        internal static Curve GetCurve(Xbim.Ifc2x3.GeometryResource.IfcCurve ifcCurve, IfcData ifc,
    double precision = 1e-6)
        {
            if (ifcCurve == null)
            {
                throw new ArgumentNullException(nameof(ifcCurve));
            }

            Curve curve = null;

            // Each block runs only while no earlier branch has produced a curve. The null test is
            // repeated so that every branch has the same shape and a new subtype can be slotted in
            // anywhere.
            if (curve == null)
            {
                if (ifcCurve is Xbim.Ifc2x3.GeometryResource.IfcBoundedCurve ifcBoundedCurve)
                {
                    curve = GetBoundedCurve(ifcBoundedCurve, ifc, precision);
                }
            }

            if (curve == null)
            {
                if (ifcCurve is Xbim.Ifc2x3.GeometryResource.IfcConic ifcConic)
                {
                    curve = GetConic(ifcConic, ifc, precision);
                }
            }

            if (curve == null)
            {
                if (ifcCurve is Xbim.Ifc2x3.GeometryResource.IfcLine ifcLine)
                {
                    curve = GetLine(ifcLine, ifc, precision);
                }
            }

            if (curve == null)
            {
                if (ifcCurve is Xbim.Ifc2x3.GeometryResource.IfcOffsetCurve2D ifcOffsetCurve2D)
                {
                    curve = GetOffsetCurve2D(ifcOffsetCurve2D, ifc, precision);
                }
            }

            if (curve == null)
            {
                if (ifcCurve is Xbim.Ifc2x3.GeometryResource.IfcOffsetCurve3D ifcOffsetCurve3D)
                {
                    curve = GetOffsetCurve3D(ifcOffsetCurve3D, ifc, precision);
                }
            }

            // Returns null, not an exception, when ifcCurve is none of the handled subtypes or
            // when the chosen converter itself returns null. Callers must handle that case.
            return curve;
        }

        #endregion

        /// <summary>
        /// Second level of the curve dispatch, used by GetCurve for bounded curves. It tries
        /// composite, polyline, trimmed and B-spline curves in that order. An IfcTrimmedCurve, for
        /// instance, fails the first two type tests and reaches GetTrimmedCurve. Subtypes of
        /// IfcCompositeCurve or IfcBSplineCurve match their parent's branch through the is test.
        /// </summary>
        internal static BoundedCurve GetBoundedCurve(Xbim.Ifc2x3.GeometryResource.IfcBoundedCurve ifcCurve, IfcData ifc,
            double precision = 1e-6)
        {
            if (ifcCurve == null)
            {
                throw new ArgumentNullException(nameof(ifcCurve));
            }

            BoundedCurve curve = null;

            if (curve == null)
            {
                if (ifcCurve is Xbim.Ifc2x3.GeometryResource.IfcCompositeCurve ifcCompositeCurve)
                {
                    curve = GetCompositeCurve(ifcCompositeCurve, ifc, precision);
                }
            }

            if (curve == null)
            {
                if (ifcCurve is Xbim.Ifc2x3.GeometryResource.IfcPolyline ifcPolyline)
                {
                    curve = GetPolyLine(ifcPolyline, ifc, precision);
                }
            }

            if (curve == null)
            {
                if (ifcCurve is Xbim.Ifc2x3.GeometryResource.IfcTrimmedCurve ifcTrimmedCurve)
                {
                    curve = GetTrimmedCurve(ifcTrimmedCurve, ifc, precision);
                }
            }

            if (curve == null)
            {
                if (ifcCurve is Xbim.Ifc2x3.GeometryResource.IfcBSplineCurve ifcBSplineCurve)
                {
                    curve = GetBSplineCurve(ifcBSplineCurve, ifc, precision);
                }
            }

            // A bounded curve that none of the four branches handles comes back as null. GetCurve
            // then goes on testing its remaining, non-bounded branches.
            return curve;
        }
    }
}
