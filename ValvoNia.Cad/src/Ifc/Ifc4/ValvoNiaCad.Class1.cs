/*
 * Converts Xbim IFC2x3 swept-area solids, half-space solids and profile definitions into the
 * matching Geometry.Modeling.Cad.Ifc2x3 objects, passing every length, coordinate and direction
 * ratio through Base.Tools.Math.Round with the caller's precision. Each dispatch method tests the
 * IFC subtype in a fixed order and calls the matching converter. It then fills in the properties
 * shared by the base type: swept area and placement for swept solids, agreement flag and base
 * surface for half-spaces, and name and type for profiles. The same precision is passed down every
 * nested call, so profiles and surfaces inside a solid are rounded alike.
 */
using Xbim.Ifc2x3;
using Xbim.Ifc2x3.GeometricModelResource;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.MaterialResource;
using Xbim.Ifc2x3.MeasureResource;
using Xbim.Ifc2x3.ProfileResource;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.Ifc2x3.TopologyResource;
using System;

namespace ValvoNia.Cad.Ifc.Ifc4
{
   internal partial class IfcHelper
    {
        internal static Geometry.Modeling.Cad.Ifc2x3.SweptAreaSolid GetSweptAreaSolid(IfcSweptAreaSolid ifcSolid, double precision = 0.000001)
        {
            if (ifcSolid == null) throw new ArgumentNullException("ifcSolid");
            Geometry.Modeling.Cad.Ifc2x3.SweptAreaSolid solid = null;
            // The solid == null guards mean only the first branch that yields a result is used.
            // When no branch does, null is returned and none of the shared properties below are
            // filled in.
            if (solid == null && ifcSolid is IfcExtrudedAreaSolid)
                solid = GetExtrudedAreaSolid((IfcExtrudedAreaSolid)ifcSolid, precision);
            if (solid == null && ifcSolid is IfcRevolvedAreaSolid)
                solid = GetRevolvedAreaSolid((IfcRevolvedAreaSolid)ifcSolid, precision);
            if (solid == null && ifcSolid is IfcSurfaceCurveSweptAreaSolid)
                solid = GetSurfaceCurveSweptAreaSolid((IfcSurfaceCurveSweptAreaSolid)ifcSolid, precision);
            if (solid != null)
            {
                // The profile goes through GetProfileDef, which can return null. In that case
                // SweptArea is set to null rather than left untouched.
                if (ifcSolid.SweptArea != null)
                    solid.SweptArea = GetProfileDef(ifcSolid.SweptArea, precision);
                if (ifcSolid.Position != null)
                {
                    // The placement object is created and attached whenever the IFC solid has a
                    // Position. Location, RefDirection and Axis are each set only if present, so
                    // any of them may stay unset.
                    var axis2Placement3D = new Geometry.Modeling.Cad.Ifc2x3.Axis2Placement3D();
                    solid.Position = axis2Placement3D;
                    if (ifcSolid.Position.Location != null)
                    {
                        var cartesian3d = new Geometry.Modeling.Cad.Ifc2x3.CartesianPoint();
                        cartesian3d.Coordinates.Add(Base.Tools.Math.Round(ifcSolid.Position.Location.X, precision));
                        cartesian3d.Coordinates.Add(Base.Tools.Math.Round(ifcSolid.Position.Location.Y, precision));
                        // Z is added only for three-dimensional points, so a 2D location yields a
                        // Coordinates list of two values and a 3D one yields three.
                        if (ifcSolid.Position.Location.Dim == 3)
                            cartesian3d.Coordinates.Add(Base.Tools.Math.Round(ifcSolid.Position.Location.Z, precision));
                        axis2Placement3D.Location = cartesian3d;
                    }
                    if (ifcSolid.Position.RefDirection != null)
                    {
                        var refdirection = new Geometry.Modeling.Cad.Ifc2x3.Direction();
                        refdirection.DirectionRatios.Add(Base.Tools.Math.Round(ifcSolid.Position.RefDirection.X, precision));
                        refdirection.DirectionRatios.Add(Base.Tools.Math.Round(ifcSolid.Position.RefDirection.Y, precision));
                        // RefDirection follows the same rule: two or three ratios, depending on
                        // Dim.
                        if (ifcSolid.Position.RefDirection.Dim == 3)
                            refdirection.DirectionRatios.Add(Base.Tools.Math.Round(ifcSolid.Position.RefDirection.Z, precision));
                        axis2Placement3D.RefDirection = refdirection;
                    }
                    if (ifcSolid.Position.Axis != null)
                    {
                        var axis = new Geometry.Modeling.Cad.Ifc2x3.Direction();
                        axis.DirectionRatios.Add(Base.Tools.Math.Round(ifcSolid.Position.Axis.X, precision));
                        axis.DirectionRatios.Add(Base.Tools.Math.Round(ifcSolid.Position.Axis.Y, precision));
                        // Axis also gets a third ratio only when Dim is 3.
                        if (ifcSolid.Position.Axis.Dim == 3)
                            axis.DirectionRatios.Add(Base.Tools.Math.Round(ifcSolid.Position.Axis.Z, precision));
                        axis2Placement3D.Axis = axis;
                    }
                }
            }
            return solid;
        }

        internal static Geometry.Modeling.Cad.Ifc2x3.ExtrudedAreaSolid GetExtrudedAreaSolid(IfcExtrudedAreaSolid ifcSolid, double precision = 0.000001)
        {
            if (ifcSolid == null) throw new ArgumentNullException("ifcSolid");
            var solid = new Geometry.Modeling.Cad.Ifc2x3.ExtrudedAreaSolid();
            // Depth is an IFC measure type, so it is cast to double before rounding.
            solid.Depth = Base.Tools.Math.Round((double)ifcSolid.Depth, precision);
            if (ifcSolid.ExtrudedDirection != null)
            {
                var extrudedDirection = new Geometry.Modeling.Cad.Ifc2x3.Direction();
                extrudedDirection.DirectionRatios.Add(Base.Tools.Math.Round(ifcSolid.ExtrudedDirection.X, precision));
                extrudedDirection.DirectionRatios.Add(Base.Tools.Math.Round(ifcSolid.ExtrudedDirection.Y, precision));
                // Unlike the placement directions above, the extrusion direction always receives
                // three ratios, with no check on Dim.
                extrudedDirection.DirectionRatios.Add(Base.Tools.Math.Round(ifcSolid.ExtrudedDirection.Z, precision));
                solid.ExtrudedDirection = extrudedDirection;
            }
            return solid;
        }
        internal static Geometry.Modeling.Cad.Ifc2x3.RevolvedAreaSolid GetRevolvedAreaSolid(IfcRevolvedAreaSolid ifcSolid, double precision = 0.000001)
        {
            if (ifcSolid == null) throw new ArgumentNullException("ifcSolid");

            return null;
        }
        internal static Geometry.Modeling.Cad.Ifc2x3.SurfaceCurveSweptAreaSolid GetSurfaceCurveSweptAreaSolid(IfcSurfaceCurveSweptAreaSolid ifcSolid, double precision = 0.000001)
        {
            if (ifcSolid == null) throw new ArgumentNullException("ifcToro");

            return null;
        }
        internal static Geometry.Modeling.Cad.Ifc2x3.SweptDiskSolid GetSweptDiskSolid(IfcSweptDiskSolid ifcSolid, double precision = 0.000001)
        {
            if (ifcSolid == null) throw new ArgumentNullException("ifcSolid");

            return null;
        }

        internal static Geometry.Modeling.Cad.Ifc2x3.HalfSpaceSolid GetHalfSpaceSolid(IfcHalfSpaceSolid ifcSolid, double precision = 0.000001)
        {
            if (ifcSolid == null) throw new ArgumentNullException("ifcSolid");
            Geometry.Modeling.Cad.Ifc2x3.HalfSpaceSolid solid = null;
            // Subtype converters are tried first, and the first non-null result wins.
            if (solid == null && ifcSolid is IfcBoxedHalfSpace)
                solid = GetBoxedHalfSpace((IfcBoxedHalfSpace)ifcSolid, precision);
            if (solid == null && ifcSolid is IfcPolygonalBoundedHalfSpace)
                solid = GetPolygonalBoundedHalfSpace((IfcPolygonalBoundedHalfSpace)ifcSolid, precision);
            // If neither subtype converter gives a result, a plain HalfSpaceSolid is created, so
            // this method never returns null for non-null input.
            if (solid == null)
                solid = new Geometry.Modeling.Cad.Ifc2x3.HalfSpaceSolid();
            if (solid != null)
            {
                // The IFC boolean is cast to bool before it is stored.
                solid.AgreementFlag = (bool)ifcSolid.AgreementFlag;
                if (ifcSolid.BaseSurface != null)
                    solid.BaseSurface = GetSurface(ifcSolid.BaseSurface, precision);
            }
            return solid;
        }
        internal static Geometry.Modeling.Cad.Ifc2x3.BoxedHalfSpace GetBoxedHalfSpace(IfcBoxedHalfSpace ifcSolid, double precision = 0.000001)
        {
            if (ifcSolid == null) throw new ArgumentNullException("ifcSolid");
            return null;
        }
        internal static Geometry.Modeling.Cad.Ifc2x3.PolygonalBoundedHalfSpace GetPolygonalBoundedHalfSpace(IfcPolygonalBoundedHalfSpace ifcSolid, double precision = 0.000001)
        {
            if (ifcSolid == null) throw new ArgumentNullException("ifcSolid");
            return null;
        }
        internal static Geometry.Modeling.Cad.Ifc2x3.CsgPrimitive3D GetCsgPrimitive3D(IfcCsgPrimitive3D ifcSolid, double precision = 0.000001)
        {
            if (ifcSolid == null) throw new ArgumentNullException("ifcSolid");
            return null;
        }
        internal static Geometry.Modeling.Cad.Ifc2x3.ProfileDef GetProfileDef(IfcProfileDef ifcProfile, double precision = 0.000001)
        {
            if (ifcProfile == null) throw new ArgumentNullException("ifcProfile");
            Geometry.Modeling.Cad.Ifc2x3.ProfileDef p = null;
            // Profile subtypes are tried in order, and the first non-null result is kept. If none
            // match, null is returned without the name or type being set.
            if (p == null && ifcProfile is IfcParameterizedProfileDef)
                p = GetParameterizedProfileDef((IfcParameterizedProfileDef)ifcProfile, precision);
            if (p == null && ifcProfile is IfcDerivedProfileDef)
                p = GetDerivedProfileDef((IfcDerivedProfileDef)ifcProfile, precision);
            if (p == null && ifcProfile is IfcCompositeProfileDef)
                p = GetCompositeProfileDef((IfcCompositeProfileDef)ifcProfile, precision);
            // In the IFC schema, IfcArbitraryProfileDefWithVoids is a subtype of
            // IfcArbitraryClosedProfileDef. It has to be tested first, or the closed-profile
            // branch would catch profiles with voids.
            if (p == null && ifcProfile is IfcArbitraryProfileDefWithVoids)
                p = GetArbitraryProfileDefWithVoids((IfcArbitraryProfileDefWithVoids)ifcProfile, precision);
            if (p == null && ifcProfile is IfcArbitraryClosedProfileDef)
                p = GetArbitraryClosedProfileDef((IfcArbitraryClosedProfileDef)ifcProfile, precision);
            // IfcCenterLineProfileDef is a subtype of IfcArbitraryOpenProfileDef, so it is tested
            // before the open-profile branch for the same reason.
            if (p == null && ifcProfile is IfcCenterLineProfileDef)
                p = GetCenterLineProfileDef((IfcCenterLineProfileDef)ifcProfile, precision);
            if (p == null && ifcProfile is IfcArbitraryOpenProfileDef)
                p = GetArbitraryOpenProfileDef((IfcArbitraryOpenProfileDef)ifcProfile, precision);
            if (p != null)
            {
                // ProfileName is optional in IFC. A missing name becomes null rather than an empty
                // string.
                p.ProfileName = ifcProfile.ProfileName.HasValue ? (string)ifcProfile.ProfileName.Value : null;
                // The IFC enum value is turned into upper-case text and parsed by name into the
                // local ProfileType enum, so both enums must share member names. Enum.Parse throws
                // ArgumentException if the text matches no member.
                p.ProfileType = (Geometry.Modeling.Cad.Ifc2x3.ProfileType)Enum.Parse(typeof(Geometry.Modeling.Cad.Ifc2x3.ProfileType), ifcProfile.ProfileType.ToString().ToUpper());
            }
            return p;
        }
    }
    
}
