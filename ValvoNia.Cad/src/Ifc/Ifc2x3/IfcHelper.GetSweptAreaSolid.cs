/*
 * Converts xbim IFC2x3 geometry entities (swept area solids, half-space solids and profile
 * definitions) into the program's own Cad.Ifc2x3 model objects. Each dispatcher tests the runtime
 * subtype in a fixed order, hands the entity to that subtype's converter, and then copies the
 * attributes shared by the base type onto whatever came back. Lengths go through
 * ifc.ConvertLengthMeasure before rounding to precision, while direction ratios are only rounded,
 * since they carry no unit. Every method throws ArgumentNullException for a null entity, and a
 * converter that returns null makes its dispatcher return null, except for half spaces, which fall
 * back to a plain HalfSpaceSolid.
 */
using System;


using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
  internal partial class IfcHelper
  {
    #region Geometry

    #region Solid

    /// <summary>
    /// Picks a subtype converter by runtime type and, only if one returned an object, fills in the
    /// profile and placement that every swept area solid shares; a solid of any other subtype
    /// yields null.
    /// </summary>
    internal static Geometry.Modeling.Cad.Ifc2x3.SweptAreaSolid GetSweptAreaSolid(Xbim.Ifc2x3.GeometricModelResource.IfcSweptAreaSolid ifcSolid, IfcData ifc, double precision = 1e-06)
    {
      if (ifcSolid == null)
        throw new ArgumentNullException(nameof(ifcSolid));

      // Starting at null lets each following block run only while no earlier block has produced a
      // result, so the first matching subtype wins.
      Geometry.Modeling.Cad.Ifc2x3.SweptAreaSolid cad = null;

      if (cad == null)
        if (ifcSolid is Xbim.Ifc2x3.GeometricModelResource.IfcExtrudedAreaSolid)
          cad = GetExtrudedAreaSolid((Xbim.Ifc2x3.GeometricModelResource.IfcExtrudedAreaSolid)ifcSolid, ifc, precision);

      if (cad == null)
        if (ifcSolid is Xbim.Ifc2x3.GeometricModelResource.IfcRevolvedAreaSolid)
          cad = GetRevolvedAreaSolid((Xbim.Ifc2x3.GeometricModelResource.IfcRevolvedAreaSolid)ifcSolid, ifc, precision);

      if (cad == null)
        if (ifcSolid is Xbim.Ifc2x3.GeometricModelResource.IfcSurfaceCurveSweptAreaSolid)
          cad = GetSurfaceCurveSweptAreaSolid((Xbim.Ifc2x3.GeometricModelResource.IfcSurfaceCurveSweptAreaSolid)ifcSolid, ifc, precision);

      // Shared attributes are written only onto an object a subtype converter built; there is no
      // base-class fallback here.
      if (cad != null)
      {
        if (ifcSolid.SweptArea != null)
          cad.SweptArea = GetProfileDef(ifcSolid.SweptArea, ifc, precision);

        if (ifcSolid.Position != null)
        {
          Geometry.Modeling.Cad.Ifc2x3.Axis2Placement3D cad1 = new Geometry.Modeling.Cad.Ifc2x3.Axis2Placement3D();
          // The placement object is attached before its parts are filled, so a Position with no
          // Location, RefDirection or Axis still yields an empty Axis2Placement3D rather than
          // null.
          cad.Position = cad1;

          if (ifcSolid.Position.Location != null)
          {
            Geometry.Modeling.Cad.Ifc2x3.CartesianPoint cad2;

            cad2 = new Geometry.Modeling.Cad.Ifc2x3.CartesianPoint();
            // Math here is the ValvoNia.Base.Tools.Math alias, whose Round takes a double
            // precision; System.Math is not used for these calls.
            cad2.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcSolid.Position.Location.X), precision));
            cad2.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcSolid.Position.Location.Y), precision));
            // Z is appended only for three-dimensional points, so a 2D location gives two
            // coordinates and a 3D one gives three.
            if (ifcSolid.Position.Location.Dim == 3)
              cad2.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcSolid.Position.Location.Z), precision));
            cad1.Location = cad2;
          }

          if (ifcSolid.Position.RefDirection != null)
          {
            Geometry.Modeling.Cad.Ifc2x3.Direction cad2;

            cad2 = new Geometry.Modeling.Cad.Ifc2x3.Direction();
            // Direction ratios are unitless, so unlike the location they skip ConvertLengthMeasure
            // and are only rounded.
            cad2.DirectionRatios.Add(Math.Round(ifcSolid.Position.RefDirection.X, precision));
            cad2.DirectionRatios.Add(Math.Round(ifcSolid.Position.RefDirection.Y, precision));
            if (ifcSolid.Position.RefDirection.Dim == 3)
              cad2.DirectionRatios.Add(Math.Round(ifcSolid.Position.RefDirection.Z, precision));
            cad1.RefDirection = cad2;
          }
                    
          if (ifcSolid.Position.Axis != null)
          {
            Geometry.Modeling.Cad.Ifc2x3.Direction cad2;

            cad2 = new Geometry.Modeling.Cad.Ifc2x3.Direction();
            cad2.DirectionRatios.Add(Math.Round(ifcSolid.Position.Axis.X, precision));
            cad2.DirectionRatios.Add(Math.Round(ifcSolid.Position.Axis.Y, precision));
            if (ifcSolid.Position.Axis.Dim == 3)
              cad2.DirectionRatios.Add(Math.Round(ifcSolid.Position.Axis.Z, precision));
            cad1.Axis = cad2;
          }
        }
      }

      return cad;
    }

    /// <summary>
    /// Builds the extrusion from its depth, converted as a length, and its direction, then the
    /// profile and placement shared with other swept solids.
    /// </summary>
    internal static Geometry.Modeling.Cad.Ifc2x3.ExtrudedAreaSolid GetExtrudedAreaSolid(Xbim.Ifc2x3.GeometricModelResource.IfcExtrudedAreaSolid ifcSolid, IfcData ifc, double precision = 1e-06)
    {
      if (ifcSolid == null)
        throw new ArgumentNullException(nameof(ifcSolid));

      Geometry.Modeling.Cad.Ifc2x3.ExtrudedAreaSolid cad = new Geometry.Modeling.Cad.Ifc2x3.ExtrudedAreaSolid();

      cad.Depth = Math.Round(ifc.ConvertLengthMeasure(ifcSolid.Depth), precision);

      if (ifcSolid.ExtrudedDirection != null)
      {
        Geometry.Modeling.Cad.Ifc2x3.Direction cad1;

        cad1 = new Geometry.Modeling.Cad.Ifc2x3.Direction();
        // The extrusion direction always gets three ratios, with no Dim check as the placement
        // directions have.
        cad1.DirectionRatios.Add(Math.Round(ifcSolid.ExtrudedDirection.X, precision));
        cad1.DirectionRatios.Add(Math.Round(ifcSolid.ExtrudedDirection.Y, precision));
        cad1.DirectionRatios.Add(Math.Round(ifcSolid.ExtrudedDirection.Z, precision));
        cad.ExtrudedDirection = cad1;
      }

      // cad was constructed above, so this block always runs. When the call comes through
      // GetSweptAreaSolid, the dispatcher assigns SweptArea and Position again with objects it
      // builds itself, so a change to placement handling must be made in both methods to take
      // effect.
      if (cad != null)
      {
        if (ifcSolid.SweptArea != null)
          cad.SweptArea = GetProfileDef(ifcSolid.SweptArea, ifc, precision);

        if (ifcSolid.Position != null)
        {
          Geometry.Modeling.Cad.Ifc2x3.Axis2Placement3D cad1;

          cad1 = new Geometry.Modeling.Cad.Ifc2x3.Axis2Placement3D();
          cad.Position = cad1;

          if (ifcSolid.Position.Location != null)
          {
            Geometry.Modeling.Cad.Ifc2x3.CartesianPoint cad2;

            cad2 = new Geometry.Modeling.Cad.Ifc2x3.CartesianPoint();
            cad2.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcSolid.Position.Location.X), precision));
            cad2.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcSolid.Position.Location.Y), precision));
            // As in the dispatcher, a 2D location stores two coordinates and a 3D one stores
            // three.
            if (ifcSolid.Position.Location.Dim == 3)
              cad2.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcSolid.Position.Location.Z), precision));
            cad1.Location = cad2;
          }

          if (ifcSolid.Position.RefDirection != null)
          {
            Geometry.Modeling.Cad.Ifc2x3.Direction cad2;

            cad2 = new Geometry.Modeling.Cad.Ifc2x3.Direction();
            cad2.DirectionRatios.Add(Math.Round(ifcSolid.Position.RefDirection.X, precision));
            cad2.DirectionRatios.Add(Math.Round(ifcSolid.Position.RefDirection.Y, precision));
            if (ifcSolid.Position.RefDirection.Dim == 3)
              cad2.DirectionRatios.Add(Math.Round(ifcSolid.Position.RefDirection.Z, precision));
            cad1.RefDirection = cad2;
          }

          if (ifcSolid.Position.Axis != null)
          {
            Geometry.Modeling.Cad.Ifc2x3.Direction cad2;

            cad2 = new Geometry.Modeling.Cad.Ifc2x3.Direction();
            cad2.DirectionRatios.Add(Math.Round(ifcSolid.Position.Axis.X, precision));
            cad2.DirectionRatios.Add(Math.Round(ifcSolid.Position.Axis.Y, precision));
            if (ifcSolid.Position.Axis.Dim == 3)
              cad2.DirectionRatios.Add(Math.Round(ifcSolid.Position.Axis.Z, precision));
            cad1.Axis = cad2;
          }
        }
      }

      return cad;
    }

    internal static Geometry.Modeling.Cad.Ifc2x3.RevolvedAreaSolid GetRevolvedAreaSolid(Xbim.Ifc2x3.GeometricModelResource.IfcRevolvedAreaSolid ifcSolid, IfcData ifc, double precision = 1e-06)
    {
      if (ifcSolid == null)
        throw new ArgumentNullException(nameof(ifcSolid));

      return null;
    }

    internal static Geometry.Modeling.Cad.Ifc2x3.SurfaceCurveSweptAreaSolid GetSurfaceCurveSweptAreaSolid(Xbim.Ifc2x3.GeometricModelResource.IfcSurfaceCurveSweptAreaSolid ifcSolid, IfcData ifc, double precision = 1e-06)
    {
      if (ifcSolid == null)
        throw new ArgumentNullException(nameof(ifcSolid));

      return null;
    }

    internal static Geometry.Modeling.Cad.Ifc2x3.SweptDiskSolid GetSweptDiskSolid(Xbim.Ifc2x3.GeometricModelResource.IfcSweptDiskSolid ifcSolid, IfcData ifc, double precision = 1e-06)
    {
      if (ifcSolid == null)
        throw new ArgumentNullException(nameof(ifcSolid));

      return null;
    }

    #endregion

    #region HalfSpace

    /// <summary>
    /// Tries the boxed and polygonal-bounded converters first, then copies AgreementFlag and the
    /// base surface, which every half space carries, onto the result.
    /// </summary>
    internal static Geometry.Modeling.Cad.Ifc2x3.HalfSpaceSolid GetHalfSpaceSolid(Xbim.Ifc2x3.GeometricModelResource.IfcHalfSpaceSolid ifcSolid, IfcData ifc, double precision = 1e-06)
    {
      if (ifcSolid == null)
        throw new ArgumentNullException(nameof(ifcSolid));

      Geometry.Modeling.Cad.Ifc2x3.HalfSpaceSolid cad = null;

      if (cad == null)
        if (ifcSolid is Xbim.Ifc2x3.GeometricModelResource.IfcBoxedHalfSpace)
          cad = GetBoxedHalfSpace((Xbim.Ifc2x3.GeometricModelResource.IfcBoxedHalfSpace)ifcSolid, ifc, precision);

      if (cad == null)
        if (ifcSolid is Xbim.Ifc2x3.GeometricModelResource.IfcPolygonalBoundedHalfSpace)
          cad = GetPolygonalBoundedHalfSpace((Xbim.Ifc2x3.GeometricModelResource.IfcPolygonalBoundedHalfSpace)ifcSolid, ifc, precision);

      // Any half space without its own converted object, including a subtype whose converter
      // returned null, is kept as a plain HalfSpaceSolid, so this method never returns null.
      if (cad == null)
        cad = new Geometry.Modeling.Cad.Ifc2x3.HalfSpaceSolid();

      // Because of the fallback above, this condition always holds and the shared attributes are
      // always set.
      if (cad != null)
      {
        // The flag is copied as is; it tells which side of the base surface the solid occupies.
        cad.AgreementFlag = ifcSolid.AgreementFlag;

        if (ifcSolid.BaseSurface != null)
          cad.BaseSurface = GetSurface(ifcSolid.BaseSurface, ifc, precision);
      }

      return cad;
    }

    internal static Geometry.Modeling.Cad.Ifc2x3.BoxedHalfSpace GetBoxedHalfSpace(Xbim.Ifc2x3.GeometricModelResource.IfcBoxedHalfSpace ifcSolid, IfcData ifc, double precision = 1e-06)
    {
      if (ifcSolid == null)
        throw new ArgumentNullException(nameof(ifcSolid));

      return null;
    }

    internal static Geometry.Modeling.Cad.Ifc2x3.PolygonalBoundedHalfSpace GetPolygonalBoundedHalfSpace(Xbim.Ifc2x3.GeometricModelResource.IfcPolygonalBoundedHalfSpace ifcSolid, IfcData ifc, double precision = 1e-06)
    {
      if (ifcSolid == null)
        throw new ArgumentNullException(nameof(ifcSolid));

      return null;
    }

    #endregion

    #region CsgPrimitive3D

    internal static Geometry.Modeling.Cad.Ifc2x3.CsgPrimitive3D GetCsgPrimitive3D(Xbim.Ifc2x3.GeometricModelResource.IfcCsgPrimitive3D ifcSolid, IfcData ifc, double precision = 1e-06)
    {
      if (ifcSolid == null)
        throw new ArgumentNullException(nameof(ifcSolid));

      return null;
    }

    #endregion

    #endregion

    #region Profile

    /// <summary>
    /// Dispatches on the profile subtype. Order matters: in IFC2x3, IfcArbitraryProfileDefWithVoids
    /// derives from IfcArbitraryClosedProfileDef and IfcCenterLineProfileDef from
    /// IfcArbitraryOpenProfileDef, so each more specific type is tested before its base, or the
    /// base converter would take it first.
    /// </summary>
    internal static Geometry.Modeling.Cad.Ifc2x3.ProfileDef GetProfileDef(Xbim.Ifc2x3.ProfileResource.IfcProfileDef ifcProfile, IfcData ifc, double precision = 1e-06)
    {
      if (ifcProfile == null)
        throw new ArgumentNullException(nameof(ifcProfile));

      Geometry.Modeling.Cad.Ifc2x3.ProfileDef cad = null;

      if (cad == null)
        if (ifcProfile is Xbim.Ifc2x3.ProfileResource.IfcParameterizedProfileDef)
          cad = GetParameterizedProfileDef((Xbim.Ifc2x3.ProfileResource.IfcParameterizedProfileDef)ifcProfile, ifc, precision);

      if (cad == null)
        if (ifcProfile is Xbim.Ifc2x3.ProfileResource.IfcDerivedProfileDef)
          cad = GetDerivedProfileDef((Xbim.Ifc2x3.ProfileResource.IfcDerivedProfileDef)ifcProfile, ifc, precision);

      if (cad == null)
        if (ifcProfile is Xbim.Ifc2x3.ProfileResource.IfcCompositeProfileDef)
          cad = GetCompositeProfileDef((Xbim.Ifc2x3.ProfileResource.IfcCompositeProfileDef)ifcProfile, ifc, precision);

      // Tested before IfcArbitraryClosedProfileDef so a profile with voids reaches the converter
      // that handles its inner curves.
      if (cad == null)
        if (ifcProfile is Xbim.Ifc2x3.ProfileResource.IfcArbitraryProfileDefWithVoids)
          cad = GetArbitraryProfileDefWithVoids((Xbim.Ifc2x3.ProfileResource.IfcArbitraryProfileDefWithVoids)ifcProfile, ifc, precision);

      if (cad == null)
        if (ifcProfile is Xbim.Ifc2x3.ProfileResource.IfcArbitraryClosedProfileDef)
          cad = GetArbitraryClosedProfileDef((Xbim.Ifc2x3.ProfileResource.IfcArbitraryClosedProfileDef)ifcProfile, ifc, precision);

      // Tested before IfcArbitraryOpenProfileDef so a centre-line profile reaches the converter
      // that handles its thickness.
      if (cad == null)
        if (ifcProfile is Xbim.Ifc2x3.ProfileResource.IfcCenterLineProfileDef)
          cad = GetCenterLineProfileDef((Xbim.Ifc2x3.ProfileResource.IfcCenterLineProfileDef)ifcProfile, ifc, precision);

      if (cad == null)
        if (ifcProfile is Xbim.Ifc2x3.ProfileResource.IfcArbitraryOpenProfileDef)
          cad = GetArbitraryOpenProfileDef((Xbim.Ifc2x3.ProfileResource.IfcArbitraryOpenProfileDef)ifcProfile, ifc, precision);

      // Name and type are applied only when a subtype converter produced a profile; a profile of
      // any other subtype returns null.
      if (cad != null)
      {
        // An absent optional label becomes null; a present one is cast from the IFC label type to
        // string.
        cad.ProfileName = ifcProfile.ProfileName.HasValue ? (string)ifcProfile.ProfileName.Value : null;
        // The xbim enum name is upper-cased and parsed by name into ProfileType, so a value such
        // as CURVE must have a ProfileType member spelled CURVE, or Enum.Parse throws
        // ArgumentException. ToUpper follows the current culture.
        cad.ProfileType = (Geometry.Modeling.Cad.Ifc2x3.ProfileType)Enum.Parse(typeof(Geometry.Modeling.Cad.Ifc2x3.ProfileType), ifcProfile.ProfileType.ToString().ToUpper());
      }

      return cad;
    }

    #endregion
  }
}
