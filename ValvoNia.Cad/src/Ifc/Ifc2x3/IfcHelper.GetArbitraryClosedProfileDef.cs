/*
 * Converts Xbim IFC2x3 profile entities into the project's own profile definition objects. Each
 * method rejects a null source with ArgumentNullException, creates an empty target and fills it
 * from the source. Length attributes are passed through IfcData.ConvertLengthMeasure and then
 * through the project's Math.Round with the caller's precision. Optional attributes are copied
 * only when present, so an absent one leaves the target property at whatever its constructor sets.
 * The arbitrary closed profile differs: it holds a curve rather than numbers, so it hands the
 * outer curve to GetCurve with the same IfcData and precision. The methods are static and use only
 * their parameters, so they can be called in any order.
 */
using Xbim.Ifc2x3.ProfileResource;
using System;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;
using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    internal partial class IfcHelper
    {
        /// <summary>
        /// The result has a curve only when the source has an outer curve. When OuterCurve is null,
        /// the returned profile is left empty and ifc is never used.
        /// </summary>
        internal static ArbitraryClosedProfileDef GetArbitraryClosedProfileDef(IfcArbitraryClosedProfileDef ifcProfile, IfcData ifc, double precision = 1e-06)
        {
            // Checking first makes a null source fail with a clear argument exception rather than
            // a null dereference on OuterCurve.
            if (ifcProfile == null) { throw new ArgumentNullException(ResourceStrings.Get(14194)); }
            var profile = new ArbitraryClosedProfileDef();
            // GetCurve receives the same IfcData and precision, so the curve is converted with the
            // same unit conversion and rounding as the numeric profiles.
            if (ifcProfile.OuterCurve != null) { profile.OuterCurve = GetCurve(ifcProfile.OuterCurve, ifc, precision); }

            return profile;
        }

        /// <summary>
        /// The five required lengths are converted and rounded unconditionally, so ifc must be
        /// non-null whenever the source is. A null ifc fails on the first ConvertLengthMeasure
        /// call.
        /// </summary>
        internal static AsymmetricIShapeProfileDef GetAsymmetricIShapeProfileDef(IfcAsymmetricIShapeProfileDef ifcProfile, IfcData ifc, double precision = 1e-06)
        {
            if (ifcProfile == null) { throw new ArgumentNullException(ResourceStrings.Get(14011)); }
            var profile = new AsymmetricIShapeProfileDef();
            profile.OverallWidth = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.OverallWidth), precision);
            profile.TopFlangeWidth = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.TopFlangeWidth), precision);
            profile.WebThickness =Math.Round( ifc.ConvertLengthMeasure(ifcProfile.WebThickness), precision);
            profile.OverallDepth = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.OverallDepth), precision);
            profile.FlangeThickness =Math.Round( ifc.ConvertLengthMeasure(ifcProfile.FlangeThickness), precision);
            // Optional measures are nullable, and .Value is unwrapped only after the null test.
            // Skipping the test would throw on profiles that omit the fillet.
            if (ifcProfile.FilletRadius != null) { profile.FilletRadius = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.FilletRadius.Value), precision); }
            if (ifcProfile.TopFlangeThickness != null) { profile.TopFlangeThickness = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.TopFlangeThickness.Value), precision); }
            if (ifcProfile.TopFlangeFilletRadius != null) { profile.TopFlangeFilletRadius = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.TopFlangeFilletRadius.Value), precision); }
            if (ifcProfile.CentreOfGravityInY != null) { profile.CentreOfGravityInY = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.CentreOfGravityInY.Value), precision); }
            return profile;
        }

        /// <summary>
        /// This follows the same pattern as the asymmetric I-shape, with four required lengths and
        /// one optional fillet radius.
        /// </summary>
        internal static IShapeProfileDef GetIShapeProfileDef(IfcIShapeProfileDef ifcProfile, IfcData ifc, double precision = 1e-06)
        {
            if (ifcProfile == null) { throw new ArgumentNullException(ResourceStrings.Get(14056)); }
            var profile = new IShapeProfileDef();
            profile.OverallWidth = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.OverallWidth), precision);
            profile.WebThickness = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.WebThickness), precision);
            profile.FlangeThickness = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.FlangeThickness), precision);
            profile.OverallDepth = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.OverallDepth), precision);
            if (ifcProfile.FilletRadius != null) { profile.FilletRadius = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.FilletRadius.Value), precision); }
            return profile;
        }

        /// <summary>
        /// Depth and Thickness are required. Width and the optional radii and centroid offsets are
        /// copied only when set.
        /// </summary>
        internal static LShapeProfileDef GetLShapeProfileDef(IfcLShapeProfileDef ifcProfile, IfcData ifc, double precision = 1e-06)
        {
            if (ifcProfile == null) { throw new ArgumentNullException(ResourceStrings.Get(14051)); }
            var profile = new LShapeProfileDef();
            profile.Depth = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.Depth), precision);
            profile.Thickness = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.Thickness), precision);
            if (ifcProfile.Width != null) { profile.Width = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.Width.Value), precision); }
            if (ifcProfile.FilletRadius != null) { profile.FilletRadius = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.FilletRadius.Value), precision); }
            // The fully qualified name resolves to the same helper as the Math alias.
            if (ifcProfile.EdgeRadius != null) { profile.EdgeRadius = ValvoNia.Base.Tools.Math.Round(ifc.ConvertLengthMeasure(ifcProfile.EdgeRadius.Value), precision); }
            // The slope is cast straight to double and does not go through ConvertLengthMeasure,
            // so it is rounded but not scaled as a length.
            if (ifcProfile.LegSlope!=null) { profile.LegSlope = ValvoNia.Base.Tools.Math.Round((double)ifcProfile.LegSlope.Value, precision); }
            if (ifcProfile.CentreOfGravityInX != null) { profile.CentreOfGravityInX=ValvoNia.Base.Tools.Math.Round(ifc.ConvertLengthMeasure(ifcProfile.CentreOfGravityInX.Value), precision); }
            if (ifcProfile.CentreOfGravityInY != null) { profile.CentreOfGravityInY =ValvoNia.Base.Tools.Math.Round(ifc.ConvertLengthMeasure(ifcProfile.CentreOfGravityInY.Value), precision); }
            return profile;

        }

        /// <summary>
        /// The four required lengths are always set, followed by the optional radii, the X centroid
        /// and the flange slope.
        /// </summary>
        internal static UShapeProfileDef GetUShapeProfileDef(IfcUShapeProfileDef ifcProfile, IfcData ifc, double precision = 1e-06)
        {
            if (ifcProfile == null) { throw new ArgumentNullException(ResourceStrings.Get(13839)); }
            var profile = new UShapeProfileDef();
            profile.FlangeWidth = Math.Round(ifc.ConvertLengthMeasure( ifcProfile.FlangeWidth), precision);
            profile.WebThickness = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.WebThickness), precision);
            profile.FlangeThickness = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.FlangeThickness), precision);
            profile.Depth = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.Depth), precision);
            if (ifcProfile.EdgeRadius != null) { profile.EdgeRadius = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.EdgeRadius.Value), precision); }
            if (ifcProfile.FilletRadius != null) { profile.FilletRadius = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.FilletRadius.Value), precision); }
            if (ifcProfile.CentreOfGravityInX != null) { profile.CentreOfGravityInX = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.CentreOfGravityInX.Value), precision); }
            // As with LegSlope, the flange slope is only cast and rounded, with no length
            // conversion.
            if (ifcProfile.FlangeSlope != null) { profile.FlangeSlope= Math.Round((double)ifcProfile.FlangeSlope.Value, precision); }
            return profile;
        }

        /// <summary>
        /// WallThickness, Depth, Width and Girth are required and always converted. The fillet
        /// radius and the X centroid are copied only when present.
        /// </summary>
        internal static CShapeProfileDef GetCShapeProfileDef(IfcCShapeProfileDef ifcProfile, IfcData ifc, double precision = 1e-06)
        {
            if (ifcProfile == null) { throw new ArgumentNullException(ResourceStrings.Get(13850)); }
            var profile = new CShapeProfileDef();
            profile.WallThickness = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.WallThickness), precision);
            profile.Depth= Math.Round(ifc.ConvertLengthMeasure(ifcProfile.Depth), precision);
            profile.Width = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.Width), precision);
            profile.Girth = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.Girth), precision);
            if (ifcProfile.InternalFilletRadius != null) { profile.InternalFilletRadius = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.InternalFilletRadius.Value), precision); }
            if (ifcProfile.CentreOfGravityInX != null) { profile.CentreOfGravityInX = Math.Round(ifc.ConvertLengthMeasure(ifcProfile.CentreOfGravityInX.Value), precision); }
            return profile;
        }

    }
}
