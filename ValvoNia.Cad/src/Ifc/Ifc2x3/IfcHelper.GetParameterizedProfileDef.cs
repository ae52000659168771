/*
 * Converts IFC2x3 profile definitions read through xbim into the CAD model's own profile classes.
 * Lengths go through IfcData.ConvertLengthMeasure, and every number is rounded with the caller's
 * precision. GetParameterizedProfileDef hands each standard shape to its own converter and then
 * copies the profile's 2D placement. Derived and composite profiles recurse through GetProfileDef
 * for their parent or member profiles. Open and closed arbitrary profiles hand their curves to
 * GetBoundedCurve or GetCurve with the same IfcData and precision.
 */
using Xbim.IO;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.MeasureResource;
using Xbim.Ifc2x3.ProfileResource;
using System;
using System.Collections.Generic;
using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    internal partial class IfcHelper
    {
        /// <summary>
        /// Returns null when no type check below matches, or when the matching converter returns
        /// null; in that case no placement is copied.
        /// </summary>
        internal static Cad.Geometry.Modeling.Cad.Ifc2x3.ParameterizedProfileDef GetParameterizedProfileDef(IfcParameterizedProfileDef ifcProfile, IfcData ifc, double precision = 0.000001)
        {
            if (ifcProfile == null)
            {
                throw new ArgumentNullException(nameof(ifcProfile));
            }
            Cad.Geometry.Modeling.Cad.Ifc2x3.ParameterizedProfileDef profile = null;
            if (profile == null && ifcProfile is IfcAsymmetricIShapeProfileDef)
            {
                profile = GetAsymmetricIShapeProfileDef((IfcAsymmetricIShapeProfileDef)ifcProfile, ifc, precision);
            }
            if (profile == null && ifcProfile is IfcIShapeProfileDef)
            {
                profile = GetIShapeProfileDef((IfcIShapeProfileDef)ifcProfile, ifc, precision);
            }
            if (profile == null && ifcProfile is IfcLShapeProfileDef)
            {
                profile = GetLShapeProfileDef((IfcLShapeProfileDef)ifcProfile, ifc, precision);
            }
            if (profile == null && ifcProfile is IfcUShapeProfileDef)
            {
                profile = GetUShapeProfileDef((IfcUShapeProfileDef)ifcProfile, ifc, precision);
            }
            if (profile == null && ifcProfile is IfcCShapeProfileDef)
            {
                profile = GetCShapeProfileDef((IfcCShapeProfileDef)ifcProfile, ifc, precision);
            }
            if (profile == null && ifcProfile is IfcZShapeProfileDef)
            {
                profile = GetZShapeProfileDef((IfcZShapeProfileDef)ifcProfile, ifc, precision);
            }
            if (profile == null && ifcProfile is IfcTShapeProfileDef)
            {
                profile = GetTShapeProfileDef((IfcTShapeProfileDef)ifcProfile, ifc, precision);
            }
            if (profile == null && ifcProfile is IfcCircleHollowProfileDef)
            {
                profile = GetCircleHollowProfileDef((IfcCircleHollowProfileDef)ifcProfile, ifc, precision);
            }
            if (profile == null && ifcProfile is IfcCircleProfileDef)
            {
                profile = GetCircleProfileDef((IfcCircleProfileDef)ifcProfile, ifc, precision);
            }
            if (profile == null && ifcProfile is IfcEllipseProfileDef)
            {
                profile = GetEllipseProfileDef((IfcEllipseProfileDef)ifcProfile, ifc, precision);
            }
            if (profile == null && ifcProfile is IfcRectangleHollowProfileDef)
            {
                profile = GetRectangleHollowProfileDef((IfcRectangleHollowProfileDef)ifcProfile, ifc, precision);
            }
            if (profile == null && ifcProfile is IfcRoundedRectangleProfileDef)
            {
                profile = GetRoundedRectangleProfileDef((IfcRoundedRectangleProfileDef)ifcProfile, ifc, precision);
            }
            if (profile == null && ifcProfile is IfcRectangleProfileDef)
            {
                profile = GetRectangleProfileDef((IfcRectangleProfileDef)ifcProfile, ifc, precision);
            }
            if (profile == null && ifcProfile is IfcTrapeziumProfileDef)
            {
                profile = GetTrapeziumProfileDef((IfcTrapeziumProfileDef)ifcProfile, ifc, precision);
            }
            // The placement is written onto the converted shape, so it only applies when a
            // converter produced one.
            if (profile != null)
            {
                if (ifcProfile.Position != null)
                {
                    // The placement object is attached before it is filled, so a source Position
                    // with no Location or RefDirection still gives a placement whose missing parts
                    // stay unset.
                    var pos = new Cad.Geometry.Modeling.Cad.Ifc2x3.Axis2Placement2D();
                    profile.Position = pos;

                    if (ifcProfile.Position.Location != null)
                    {
                        var loc = new Cad.Geometry.Modeling.Cad.Ifc2x3.CartesianPoint();
                        // Coordinates are converted into model length units before rounding, so
                        // the stored point and the shape dimensions use the same unit.
                        loc.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcProfile.Position.Location.X), precision));
                        loc.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcProfile.Position.Location.Y), precision));
                        // A two-dimensional point yields two coordinates and a three-dimensional
                        // one yields three; the Dim check keeps the list length equal to the
                        // source dimension.
                        if(ifcProfile.Position.Location.Dim == 3)
                        {
                            loc.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcProfile.Position.Location.Z), precision));

                        }
                        pos.Location = loc;
                    }
                    if (ifcProfile.Position.RefDirection != null)
                    {
                        var dir = new Cad.Geometry.Modeling.Cad.Ifc2x3.Direction();
                        // The direction ratios are unitless, so they are rounded without length
                        // conversion.
                        dir.DirectionRatios.Add(Math.Round(ifcProfile.Position.RefDirection.X, precision));
                        dir.DirectionRatios.Add(Math.Round(ifcProfile.Position.RefDirection.Y, precision));
                        // As with the location, a third ratio is added only when the source
                        // direction is three-dimensional.
                        if (ifcProfile.Position.RefDirection.Dim == 3)
                        {
                            dir.DirectionRatios.Add(Math.Round(ifcProfile.Position.RefDirection.Z, precision));

                        }
                        pos.RefDirection = dir;
                    }
                }
            }
            return profile;
        }
        /// <summary>
        /// Builds a new derived profile whose parent, operator and label are each copied only when
        /// present in the source. A null parent or operator leaves the matching property unset
        /// rather than failing.
        /// </summary>
        internal static Cad.Geometry.Modeling.Cad.Ifc2x3.DerivedProfileDef GetDerivedProfileDef(IfcDerivedProfileDef ifcProfile, IfcData ifc, double precision = 0.000001)
        {
            if (ifcProfile == null)
            {
                throw new ArgumentNullException(nameof(ifcProfile));
            }
            var profile = new Cad.Geometry.Modeling.Cad.Ifc2x3.DerivedProfileDef();
            if (ifcProfile.ParentProfile != null)
            {
                // The parent goes through the general GetProfileDef, so a parent of any profile
                // kind, including another derived profile, is converted recursively.
                profile.ParentProfile = GetProfileDef(ifcProfile.ParentProfile, ifc, precision);

            }
            if (ifcProfile.Operator != null)
            {
                // The non-uniform operator is an IFC subtype of the 2D operator, so it must be
                // tested first to keep its second scale factor.
                if (ifcProfile.Operator is IfcCartesianTransformationOperator2DnonUniform)
                {
                    profile.Operator = new Cad.Geometry.Modeling.Cad.Ifc2x3.CartesianTransformationOperator2DnonUniform();
                }
                else
                {
                    profile.Operator = new Cad.Geometry.Modeling.Cad.Ifc2x3.CartesianTransformationOperator2D();

                }
                // Scale is a ratio, so it is rounded but not length-converted; when absent, the
                // target's Scale keeps whatever value its class gives it.
                if(ifcProfile.Operator.Scale.HasValue)
                {
                    profile.Operator.Scale = Math.Round(ifcProfile.Operator.Scale.Value, precision);
                }
                if (ifcProfile.Operator.LocalOrigin != null)
                {
                    profile.Operator.LocalOrigin = new Cad.Geometry.Modeling.Cad.Ifc2x3.CartesianPoint();
                    // The local origin is a point, so, like the placement location, it is
                    // converted to model length units before rounding.
                    profile.Operator.LocalOrigin.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcProfile.Operator.LocalOrigin.X), precision));
                    profile.Operator.LocalOrigin.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcProfile.Operator.LocalOrigin.Y), precision));
                    if (ifcProfile.Operator.LocalOrigin.Dim==3)
                    {
                        profile.Operator.LocalOrigin.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcProfile.Operator.LocalOrigin.Z), precision));
                    }
                }
                if (ifcProfile.Operator.Axis1 != null)
                {
                    profile.Operator.Axis1 = new Cad.Geometry.Modeling.Cad.Ifc2x3.Direction();
                    // Axis ratios are unitless and only rounded; the Z ratio is added only for
                    // three-dimensional axes.
                    profile.Operator.Axis1.DirectionRatios.Add(Math.Round(ifcProfile.Operator.Axis1.X, precision));
                    profile.Operator.Axis1.DirectionRatios.Add(Math.Round(ifcProfile.Operator.Axis1.Y, precision));
                    if (ifcProfile.Operator.Axis1.Dim == 3)
                    {
                        profile.Operator.Axis1.DirectionRatios.Add(Math.Round(ifcProfile.Operator.Axis1.Z, precision));
                    }

                }
                if (ifcProfile.Operator.Axis2 != null)
                {
                    profile.Operator.Axis2 = new Cad.Geometry.Modeling.Cad.Ifc2x3.Direction();
                    profile.Operator.Axis2.DirectionRatios.Add(Math.Round(ifcProfile.Operator.Axis2.X, precision));
                    profile.Operator.Axis2.DirectionRatios.Add(Math.Round(ifcProfile.Operator.Axis2.Y, precision));
                    if (ifcProfile.Operator.Axis2.Dim == 3)
                    {
                        profile.Operator.Axis2.DirectionRatios.Add(Math.Round(ifcProfile.Operator.Axis2.Z, precision));
                    }

                }
                // Scale2 exists only on the non-uniform operator, so this second type check gates
                // it. The cast of profile.Operator matches the instance created under the same
                // condition above.
                if (ifcProfile.Operator is IfcCartesianTransformationOperator2DnonUniform)
                {
                    ((Cad.Geometry.Modeling.Cad.Ifc2x3.CartesianTransformationOperator2DnonUniform)profile.Operator).Scale2 = Math.Round(((IfcCartesianTransformationOperator2DnonUniform)ifcProfile.Operator).Scale2, precision) ;
                }
            }
            // The label is copied as a plain string, or null when the source has none.
            profile.Label= ifcProfile.Label.HasValue? (string)ifcProfile.Label.Value:null;
            return profile;
        }
        /// <summary>
        /// Builds a composite profile by converting each member profile through GetProfileDef,
        /// keeping the source order.
        /// </summary>
        internal static Cad.Geometry.Modeling.Cad.Ifc2x3.CompositeProfileDef GetCompositeProfileDef(IfcCompositeProfileDef ifcProfile, IfcData ifc, double precision = 0.000001)
        {
            if (ifcProfile == null)
            {
                throw new ArgumentNullException(nameof(ifcProfile));
            }
            var profile = new Cad.Geometry.Modeling.Cad.Ifc2x3.CompositeProfileDef();
            // A null member collection leaves Profiles unset, while an empty one gives an empty
            // list, so callers can tell the two cases apart.
            if (ifcProfile.Profiles != null)
            {
                profile.Profiles = new List<Cad.Geometry.Modeling.Cad.Ifc2x3.ProfileDef>();
                foreach (var pr in ifcProfile.Profiles)
                {
                    // Each member may itself be composite or derived, and GetProfileDef handles
                    // the recursion.
                    profile.Profiles.Add(GetProfileDef(pr, ifc, precision));
                }
            }
            profile.Label = ifcProfile.Label.HasValue ? (string)ifcProfile.Label.Value : null;
            return profile;
        }
        /// <summary>
        /// Thickness is converted to model units and rounded.
        /// </summary>
        internal static Cad.Geometry.Modeling.Cad.Ifc2x3.CenterLineProfileDef GetCenterLineProfileDef(IfcCenterLineProfileDef ifcProfile, IfcData ifc, double precision = 0.000001)
        {
            if (ifcProfile == null)
            {
                throw new ArgumentNullException(nameof(ifcProfile));
            }
            var profile = new Cad.Geometry.Modeling.Cad.Ifc2x3.CenterLineProfileDef();
            // The cast to double unwraps the IFC positive length measure before it is converted.
            profile.Thickness = Math.Round(ifc.ConvertLengthMeasure((double)ifcProfile.Thickness), precision);
            // A missing curve leaves Curve unset, while thickness is always copied.
            if (ifcProfile.Curve != null)
            {
                // The cast to the base open profile type reads the same Curve property that the
                // null check tested, and GetBoundedCurve converts it.
                profile.Curve = GetBoundedCurve(((IfcArbitraryOpenProfileDef)ifcProfile).Curve, ifc, precision);
            }
            return profile;
        }
        /// <summary>
        /// Builds an open profile whose only content is its bounded curve, converted with the same
        /// IfcData and precision.
        /// </summary>
        internal static Cad.Geometry.Modeling.Cad.Ifc2x3.ArbitraryOpenProfileDef GetArbitraryOpenProfileDef(IfcArbitraryOpenProfileDef ifcProfile, IfcData ifc, double precision = 0.000001)
        {
            if (ifcProfile == null)
            {
                throw new ArgumentNullException(nameof(ifcProfile));
            }
            var profile = new Cad.Geometry.Modeling.Cad.Ifc2x3.ArbitraryOpenProfileDef();
            // With no source curve the profile is returned with Curve unset.
            if (ifcProfile.Curve != null)
            {
                profile.Curve = GetBoundedCurve(ifcProfile.Curve, ifc, precision);
            }
            return profile;
        }
        /// <summary>
        /// Builds a closed profile with holes by converting the outer boundary and each inner
        /// boundary with GetCurve.
        /// </summary>
        internal static Cad.Geometry.Modeling.Cad.Ifc2x3.ArbitraryProfileDefWithVoids GetArbitraryProfileDefWithVoids(IfcArbitraryProfileDefWithVoids ifcProfile, IfcData ifc, double precision = 0.000001)
        {
            if (ifcProfile == null)
            {
                throw new ArgumentNullException(nameof(ifcProfile));
            }
            var profile = new Cad.Geometry.Modeling.Cad.Ifc2x3.ArbitraryProfileDefWithVoids();
            if (ifcProfile.OuterCurve != null)
            {
                // The cast to the base closed profile type reads the same OuterCurve property that
                // the null check tested.
                profile.OuterCurve = GetCurve(((IfcArbitraryClosedProfileDef)ifcProfile).OuterCurve, ifc, precision);
            }
            // A null inner collection leaves InnerCurves unset, while an empty one gives an empty
            // list.
            if (ifcProfile.InnerCurves != null)
            {
                profile.InnerCurves = new List<Cad.Geometry.Modeling.Cad.Ifc2x3.Curve>();
                foreach (var pr in ifcProfile.InnerCurves)
                {
                    // Inner curves are added in source order, one result per source curve.
                    profile.InnerCurves.Add(GetCurve(pr, ifc, precision));
                }
            }
            return profile;
        }
    }
}
