/*
 * Converts xbim IFC 2x3 profile definitions for asymmetric I, I, L, U, C and Z sections into the
 * program's own profile objects of the same shape. Each method follows the same path: it rejects a
 * null input, creates a new target object, passes every required dimension through the project's
 * Math.Round with the caller's precision, and copies each optional attribute only when the source
 * has a value. The methods share no state and do not call one another, so they can be called in
 * any order and each call returns a new, independent object.
 */
using Xbim.Ifc2x3.ProfileResource;
using System;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;
using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Ifc.Ifc4
{
    /// <summary>
    /// Class with static methods for helping to convert IFC objects to GEOS objects
    /// </summary>
    internal partial class IfcHelper
    {
        /// <summary>
        /// Method that converts IfcAsymmetricIShapeProfileDef to GEOS AsymmetricIShapeProfileDef
        /// </summary>
        /// <param name="ifcProfile">The IfcAsymmetricIShapeProfileDef to convert</param>
        /// <param name="precision">Precision for roundings</param>
        /// <returns>GEOS object with profile parameters</returns>
        internal static AsymmetricIShapeProfileDef GetAsymmetricIShapeProfileDef(IfcAsymmetricIShapeProfileDef ifcProfile, double precision = 0.000001)
        {
            // A null profile is rejected before any object is built, so callers never receive a
            // partly filled result.
            if (ifcProfile == null)
            {
                throw new ArgumentNullException();
            }

            // Required attributes are copied first; no null check is made on them, so they are
            // read and assigned unconditionally.
            AsymmetricIShapeProfileDef profileDef = new AsymmetricIShapeProfileDef();
            // Math here is the aliased ValvoNia.Base.Tools.Math, not System.Math, and it takes a
            // precision step rather than a digit count. With the default of 0.000001 every
            // dimension is rounded at that step, and the same precision and false flag are used
            // for every attribute in this class.
            profileDef.OverallDepth = Math.Round(ifcProfile.OverallDepth, precision, false);
            profileDef.WebThickness = Math.Round(ifcProfile.WebThickness, precision, false);
            profileDef.FlangeThickness = Math.Round(ifcProfile.FlangeThickness, precision, false);
            profileDef.OverallWidth = Math.Round(ifcProfile.OverallWidth, precision, false);
            profileDef.TopFlangeWidth = Math.Round(ifcProfile.TopFlangeWidth, precision, false);

            // Optional IFC attributes come through as nullable values. When one is absent the
            // matching property is not assigned and keeps whatever the freshly constructed object
            // holds, so absence is not turned into zero here.
            if (ifcProfile.FilletRadius != null)
            {
                profileDef.FilletRadius = Math.Round(ifcProfile.FilletRadius.Value, precision, false);
            }

            if (ifcProfile.TopFlangeThickness != null)
            {
                profileDef.TopFlangeThickness = Math.Round(ifcProfile.TopFlangeThickness.Value, precision, false);
            }

            if (ifcProfile.TopFlangeFilletRadius != null)
            {
                profileDef.TopFlangeFilletRadius = Math.Round(ifcProfile.TopFlangeFilletRadius.Value, precision, false);
            }

            if (ifcProfile.CentreOfGravityInY != null)
            {
                profileDef.CentreOfGravityInY = Math.Round(ifcProfile.CentreOfGravityInY.Value, precision, false);
            }

            // Only the copied and rounded values are carried over; nothing else from the source
            // profile, such as its name or position, is set on the result.
            return profileDef;
        }

        /// <summary>
        /// Method that converts IfcIShapeProfileDef to GEOS IShapeProfileDef
        /// </summary>
        /// <param name="ifcProfile">The IfcIShapeProfileDef to convert</param>
        /// <param name="precision">Precision for roundings</param>
        /// <returns>GEOS object with profile parameters</returns>
        internal static IShapeProfileDef GetIShapeProfileDef(IfcIShapeProfileDef ifcProfile, double precision = 0.000001)
        {
            // The same null guard as the asymmetric variant applies to the symmetric I-shape
            // conversion.
            if (ifcProfile == null)
            {
                throw new ArgumentNullException();
            }

            IShapeProfileDef profileDef = new IShapeProfileDef();
            profileDef.FlangeThickness = Math.Round(ifcProfile.FlangeThickness, precision, false);
            profileDef.WebThickness = Math.Round(ifcProfile.WebThickness, precision, false);
            profileDef.OverallDepth = Math.Round(ifcProfile.OverallDepth, precision, false);
            profileDef.OverallWidth = Math.Round(ifcProfile.OverallWidth, precision, false);

            // Only the fillet radius is optional here. It is rounded with the same precision as
            // the required dimensions.
            if (ifcProfile.FilletRadius != null)
            {
                profileDef.FilletRadius = Math.Round(ifcProfile.FilletRadius.Value, precision, false);
            }

            return profileDef;
        }

        /// <summary>
        /// Method that converts IfcLShapeProfileDef to GEOS LShapeProfileDef
        /// </summary>
        /// <param name="ifcProfile">The IfcLShapeProfileDef to convert</param>
        /// <param name="precision">Precision for roundings</param>
        /// <returns>GEOS object with profile parameters</returns>
        internal static LShapeProfileDef GetLShapeProfileDef(IfcLShapeProfileDef ifcProfile, double precision = 0.000001)
        {
            // A null L-shape profile is rejected with the same exception type as the other
            // conversions.
            if (ifcProfile == null)
            {
                throw new ArgumentNullException();
            }

            LShapeProfileDef profileDef = new LShapeProfileDef();
            // Only thickness and depth are required for the L shape; the width is handled as
            // optional below.
            profileDef.Thickness = Math.Round(ifcProfile.Thickness, precision, false);
            profileDef.Depth = Math.Round(ifcProfile.Depth, precision, false);

            // An absent width is left unset rather than copied from the depth, so any equal-leg
            // default must come from the target type or from a later consumer.
            if (ifcProfile.Width != null)
            {
                profileDef.Width = Math.Round(ifcProfile.Width.Value, precision, false);
            }

            if (ifcProfile.FilletRadius != null)
            {
                profileDef.FilletRadius = Math.Round(ifcProfile.FilletRadius.Value, precision, false);
            }

            if (ifcProfile.EdgeRadius != null)
            {
                profileDef.EdgeRadius = Math.Round(ifcProfile.EdgeRadius.Value, precision, false);
            }

            // The leg slope is an angle, yet it goes through the same Math.Round call and
            // precision as the length values.
            if (ifcProfile.LegSlope != null)
            {
                profileDef.LegSlope = Math.Round(ifcProfile.LegSlope.Value, precision, false);
            }

            if (ifcProfile.CentreOfGravityInX != null)
            {
                profileDef.CentreOfGravityInX = Math.Round(ifcProfile.CentreOfGravityInX.Value, precision, false);
            }

            if (ifcProfile.CentreOfGravityInY != null)
            {
                profileDef.CentreOfGravityInY = Math.Round(ifcProfile.CentreOfGravityInY.Value, precision, false);
            }

            return profileDef;
        }

        /// <summary>
        /// Method that converts IfcUShapeProfileDef to GEOS UShapeProfileDef
        /// </summary>
        /// <param name="ifcProfile">The IfcUShapeProfileDef to convert</param>
        /// <param name="precision">Precision for roundings</param>
        /// <returns>GEOS object with profile parameters</returns>
        internal static UShapeProfileDef GetUShapeProfileDef(IfcUShapeProfileDef ifcProfile, double precision = 0.000001)
        {
            // The U-shape conversion uses the same null guard before building its result.
            if (ifcProfile == null)
            {
                throw new ArgumentNullException();
            }

            // The U shape needs web and flange thickness, flange width and depth; the edge radius,
            // fillet radius, centre of gravity in X and flange slope are copied only when present.
            UShapeProfileDef profileDef = new UShapeProfileDef();
            profileDef.WebThickness = Math.Round(ifcProfile.WebThickness, precision, false);
            profileDef.FlangeThickness = Math.Round(ifcProfile.FlangeThickness, precision, false);
            profileDef.FlangeWidth = Math.Round(ifcProfile.FlangeWidth, precision, false);
            profileDef.Depth = Math.Round(ifcProfile.Depth, precision, false);

            if (ifcProfile.EdgeRadius != null)
            {
                profileDef.EdgeRadius = Math.Round(ifcProfile.EdgeRadius.Value, precision, false);
            }

            if (ifcProfile.FilletRadius != null)
            {
                profileDef.FilletRadius = Math.Round(ifcProfile.FilletRadius.Value, precision, false);
            }

            if (ifcProfile.CentreOfGravityInX != null)
            {
                profileDef.CentreOfGravityInX = Math.Round(ifcProfile.CentreOfGravityInX.Value, precision, false);
            }

            // The flange slope, like the L shape's leg slope, is an angle rounded with the same
            // length precision.
            if (ifcProfile.FlangeSlope != null)
            {
                profileDef.FlangeSlope = Math.Round(ifcProfile.FlangeSlope.Value, precision, false);
            }

            return profileDef;
        }

        /// <summary>
        /// Method that converts IfcCShapeProfileDef to GEOS CShapeProfileDef
        /// </summary>
        /// <param name="ifcProfile">The IfcCShapeProfileDef to convert</param>
        /// <param name="precision">Precision for roundings</param>
        /// <returns>GEOS object with profile parameters</returns>
        internal static CShapeProfileDef GetCShapeProfileDef(IfcCShapeProfileDef ifcProfile, double precision = 0.000001)
        {
            // The C-shape conversion rejects a null input in the same way as the other
            // conversions.
            if (ifcProfile == null)
            {
                throw new ArgumentNullException();
            }

            CShapeProfileDef profileDef = new CShapeProfileDef();
            // Girth, width, wall thickness and depth are all required for the C shape and are
            // rounded unconditionally.
            profileDef.Girth = Math.Round(ifcProfile.Girth, precision, false);
            profileDef.Width = Math.Round(ifcProfile.Width, precision, false);
            profileDef.WallThickness = Math.Round(ifcProfile.WallThickness, precision, false);
            profileDef.Depth = Math.Round(ifcProfile.Depth, precision, false);

            // Only the internal fillet radius and the centre of gravity in X are optional for the
            // C shape.
            if (ifcProfile.InternalFilletRadius != null)
            {
                profileDef.InternalFilletRadius = Math.Round(ifcProfile.InternalFilletRadius.Value, precision, false);
            }

            if (ifcProfile.CentreOfGravityInX != null)
            {
                profileDef.CentreOfGravityInX = Math.Round(ifcProfile.CentreOfGravityInX.Value, precision, false);
            }

            return profileDef;
        }

        /// <summary>
        /// Method that converts IfcZShapeProfileDef to GEOS ZShapeProfileDef
        /// </summary>
        /// <param name="ifcProfile">The IfcZShapeProfileDef to convert</param>
        /// <param name="precision">Precision for roundings</param>
        /// <returns>GEOS object with profile parameters</returns>
        internal static ZShapeProfileDef GetZShapeProfileDef(IfcZShapeProfileDef ifcProfile, double precision = 0.000001)
        {
            // A null Z-shape profile is rejected before any object is created.
            if (ifcProfile == null)
            {
                throw new ArgumentNullException();
            }

            // The Z shape copies four required dimensions. Its only optional attributes are the
            // edge radius and the fillet radius; it copies no centre of gravity.
            ZShapeProfileDef profileDef = new ZShapeProfileDef();
            profileDef.WebThickness = Math.Round(ifcProfile.WebThickness, precision, false);
            profileDef.FlangeWidth = Math.Round(ifcProfile.FlangeWidth, precision, false);
            profileDef.Depth = Math.Round(ifcProfile.Depth, precision, false);
            profileDef.FlangeThickness = Math.Round(ifcProfile.FlangeThickness, precision, false);

            // The edge and fillet radii are copied independently, so either one may be set without
            // the other.
            if (ifcProfile.EdgeRadius != null)
            {
                profileDef.EdgeRadius = Math.Round(ifcProfile.EdgeRadius.Value, precision, false);
            }

            if (ifcProfile.FilletRadius != null)
            {
                profileDef.FilletRadius = Math.Round(ifcProfile.FilletRadius.Value, precision, false);
            }

            return profileDef;
        }
    }
}
