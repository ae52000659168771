/*
 * Turns Xbim IFC2x3 entities into this library's geometry and element objects. GetPoint3D and
 * GetVector3D turn IFC points and directions into Point3D/Vector3D values: lengths go through
 * IfcData's unit conversion, and results are rounded to a shared precision. GetCoordinateSystem3D
 * builds a frame from a 3D axis placement by calling those two helpers. GetPartShapeGeometry maps
 * an IfcElement onto a matching Ifc2x3 element class and copies its ObjectType, GlobalId, local
 * placement and shape representations. Shape representations go through GetShapeRepresentation.
 * The point and vector helpers return null on null input or on any exception, while
 * GetPartShapeGeometry throws on a null element.
 */
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.GeometricModelResource;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.Ifc2x3.SharedBldgElements;
using Xbim.Ifc2x3.SharedComponentElements;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling.Cad;
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Ifc;
using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    internal partial class IfcHelper
    {
        /// <summary>
        /// Builds a coordinate system from the placement's Location, RefDirection and the cross
        /// product of Axis with RefDirection. It returns null when the placement is null or any
        /// step throws.
        /// </summary>
        internal static CoordinateSystem3D GetCoordinateSystem3D(Xbim.Ifc2x3.GeometryResource.IfcAxis2Placement3D placement3D, IfcData ifc, double precision = 1e-06)
        {
            CoordinateSystem3D retVal = null;
            try
            {
                if (placement3D != null)
                {
                    // A missing direction is filled with the IFC default and written back onto the
                    // placement entity itself. The model is therefore changed, and a second call
                    // sees the stored value.
                    if (placement3D.RefDirection == null)
                    {
                        placement3D.RefDirection = new Xbim.Ifc2x3.GeometryResource.IfcDirection(1, 0, 0);
                    }
                    if (placement3D.Axis == null)
                    {
                        placement3D.Axis = new Xbim.Ifc2x3.GeometryResource.IfcDirection(0, 0, 1);
                    }
                    // Directions are unitless ratios, so GetVector3D rounds them but does not run
                    // them through the length unit conversion that Location gets.
                    ValvoNia.Cad.Geometry.Geometry3D.Vector3D refDirection = GetVector3D(placement3D.RefDirection, ifc, precision);
                    ValvoNia.Cad.Geometry.Geometry3D.Vector3D axis = GetVector3D(placement3D.Axis, ifc, precision);

                    // Normalizing scales the inputs to unit length, so a stored RefDirection of
                    // (2,0,0) becomes (1,0,0) before it is passed on and crossed.
                    refDirection.Normalize();
                    axis.Normalize();

                    // With the default directions Axis (0,0,1) and RefDirection (1,0,0), the cross
                    // product is (0,1,0). That result is the third constructor argument.
                    ValvoNia.Cad.Geometry.Geometry3D.Vector3D xAxis = Cad.Geometry.Geometry3D.Vector3D.Cross(axis, refDirection);

                    retVal = new Cad.Geometry.Geometry3D.CoordinateSystem3D(GetPoint3D(placement3D.Location, ifc, precision), refDirection, xAxis);
                }
            }
            catch (Exception) { }
            // Any exception inside the try, such as a null Location reaching GetPoint3D's caller
            // code or a null vector being normalized, leaves retVal null.
            return retVal;
        }

        /// <summary>
        /// Converts each coordinate with ifc.ConvertLengthMeasure, then rounds the point in place.
        /// A null point or any exception gives null.
        /// </summary>
        internal static Point3D GetPoint3D(Xbim.Ifc2x3.GeometryResource.IfcCartesianPoint point, IfcData ifc, double precision = 1e-06)
        {
            Point3D retVal = null;
            try
            {
                if (point != null)
                {
                    // A 2D point gets Z = 0, so (3,4) becomes (convert(3), convert(4), 0). Only
                    // Dim == 3 reads the Z coordinate.
                    if (point.Dim == 3)
                        retVal = new Cad.Geometry.Geometry3D.Point3D(ifc.ConvertLengthMeasure(point.X), ifc.ConvertLengthMeasure(point.Y), ifc.ConvertLengthMeasure(point.Z));
                    else
                        retVal = new Cad.Geometry.Geometry3D.Point3D(ifc.ConvertLengthMeasure(point.X), ifc.ConvertLengthMeasure(point.Y), 0);
                    // Rounding to the precision keeps near-equal coordinates from different
                    // conversions identical, for example values that differ only beyond the sixth
                    // decimal with the default 1e-06.
                    retVal.Round(precision);
                }
            }
            catch (Exception) { }
            return retVal;
        }

        /// <summary>
        /// Copies direction ratios as they are, with no unit conversion. 2D directions get Z = 0,
        /// and the result is rounded. Null input or an exception returns null.
        /// </summary>
        internal static Vector3D GetVector3D(Xbim.Ifc2x3.GeometryResource.IfcDirection vector, IfcData ifc, double precision = 1e-06)
        {
            Vector3D retVal = null;
            try
            {
                if (vector != null)
                {
                    if (vector.Dim == 3)
                        retVal = new Vector3D(vector.X, vector.Y, vector.Z);
                    else
                        retVal = new Vector3D(vector.X, vector.Y, 0);
                    retVal.Round(precision);
                }
            }
            catch (Exception) { }
            return retVal;
        }

        /// <summary>
        /// Creates the library element that matches the IFC type, then fills ObjectType, Guid, the
        /// local placement and the shape representations. It returns null when the element has no
        /// Representation or its type is not in the chain below.
        /// </summary>
        internal static Cad.Geometry.Modeling.Cad.Ifc2x3.Element GetPartShapeGeometry(Xbim.Ifc2x3.ProductExtension.IfcElement ifcPart, IfcData ifc, double precision = 1e-06)
        {
            // Unlike the other helpers in this class, a null element is an error and is thrown
            // rather than turned into a null result.
            if (ifcPart == null)
            {
                throw new ArgumentNullException("Wrong element");
            }
            if (ifcPart.Representation != null)
            {
                Cad.Geometry.Modeling.Cad.Ifc2x3.Element element = null;        
                // The first matching test wins, so order matters. In IFC2x3 IfcWallStandardCase is
                // a subtype of IfcWall, and it must be tested before IfcWall to get the more
                // specific class.
                if (ifcPart is IfcBeam)
                {
                    element = new Cad.Geometry.Modeling.Cad.Ifc2x3.Beam();
                }
                else if (ifcPart is IfcColumn)
                {
                    element = new Cad.Geometry.Modeling.Cad.Ifc2x3.Column();
                }
                else if (ifcPart is IfcPlate)
                {
                    element = new Cad.Geometry.Modeling.Cad.Ifc2x3.Plate();
                }
                else if (ifcPart is IfcWallStandardCase)
                {
                    element = new Cad.Geometry.Modeling.Cad.Ifc2x3.WallStandardCase();
                }
                else if (ifcPart is IfcWall)
                {
                    element = new Cad.Geometry.Modeling.Cad.Ifc2x3.Wall();
                }
                else if (ifcPart is IfcStairFlight)
                {
                    element = new Cad.Geometry.Modeling.Cad.Ifc2x3.StairFlight();
                }
                else if (ifcPart is IfcStair)
                {
                    element = new Cad.Geometry.Modeling.Cad.Ifc2x3.Stair();
                }
                else if (ifcPart is IfcSlab)
                {
                    element = new Cad.Geometry.Modeling.Cad.Ifc2x3.Slab();
                }
                else if (ifcPart is IfcRoof)
                {
                    element = new Cad.Geometry.Modeling.Cad.Ifc2x3.Roof();
                }
                else if (ifcPart is IfcRampFlight)
                {
                    element = new Cad.Geometry.Modeling.Cad.Ifc2x3.RampFlight();
                }
                else if (ifcPart is IfcRamp)
                {
                    element = new Cad.Geometry.Modeling.Cad.Ifc2x3.Ramp();
                }
                else if (ifcPart is IfcMember)
                {
                    element = new Cad.Geometry.Modeling.Cad.Ifc2x3.Member();
                }
                else if (ifcPart is IfcRailing)
                {
                    element = new Cad.Geometry.Modeling.Cad.Ifc2x3.Railing();
                }
                else if (ifcPart is IfcDoor)
                {
                    element = new Cad.Geometry.Modeling.Cad.Ifc2x3.Door();
                }
                else if (ifcPart is IfcCurtainWall)
                {
                    element = new Cad.Geometry.Modeling.Cad.Ifc2x3.CurtainWall();
                }
                else if (ifcPart is IfcWindow)
                {
                    element = new Cad.Geometry.Modeling.Cad.Ifc2x3.Window();
                }
                else if (ifcPart is IfcDiscreteAccessory)
                {
                    element = new Cad.Geometry.Modeling.Cad.Ifc2x3.DiscreteAccessory();
                }
                else if (ifcPart is IfcBuildingElementProxy)
                {
                    element = new Cad.Geometry.Modeling.Cad.Ifc2x3.BuildingElementProxy();
                }

                // Types outside the chain leave element null and fall through to the final return
                // null.
                if (element != null)
                {
                    if (ifcPart.ObjectType.HasValue)
                    {
                        element.ObjectType = ifcPart.ObjectType.Value;
                    }
                    if (ifcPart.GlobalId != null)
                    {
                        Guid guid = Guid.Empty;
                        // A GlobalId that parses as a Guid is stored in the standard hyphenated
                        // form Guid.ToString() gives. For example, a braced, upper-case value
                        // comes back lower-case without braces. A GlobalId that does not parse is
                        // kept as its raw string.
                        if (Guid.TryParse(ifcPart.GlobalId, out guid))
                        {
                            element.Guid = guid.ToString();
                        }
                        else
                        {
                            element.Guid = ifcPart.GlobalId.ToString();
                        }
                    }
                    if (ifcPart.ObjectPlacement != null)
                    {
                        // Only IfcLocalPlacement is copied. PlacementRelTo is set to null, so the
                        // parent placement chain is not carried over, and only the immediate
                        // relative placement is kept.
                        if (ifcPart.ObjectPlacement is Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement)
                        {
                            element.ObjectPlacement = new Cad.Geometry.Modeling.Cad.Ifc2x3.LocalPlacement();
                            ((Cad.Geometry.Modeling.Cad.Ifc2x3.LocalPlacement)element.ObjectPlacement).PlacementRelTo = null;

                            if ((((Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement)ifcPart.ObjectPlacement).RelativePlacement) != null)
                            {
                                // For a 2D placement only Location and RefDirection are copied.
                                // The target object is attached to the element before it is
                                // filled.
                                if (((Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement)ifcPart.ObjectPlacement).RelativePlacement is Xbim.Ifc2x3.GeometryResource.IfcAxis2Placement2D)
                                {
                                    var relativePlacement2D = (Xbim.Ifc2x3.GeometryResource.IfcAxis2Placement2D)((Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement)ifcPart.ObjectPlacement).RelativePlacement;
                                    var axis2Placement2D = new Cad.Geometry.Modeling.Cad.Ifc2x3.Axis2Placement2D();
                                    ((Cad.Geometry.Modeling.Cad.Ifc2x3.LocalPlacement)element.ObjectPlacement).RelativePlacement = axis2Placement2D;

                                    //Ubicacion de referencia                                            
                                    if (relativePlacement2D.Location != null)
                                    {
                                        var cartesianPoint = new Cad.Geometry.Modeling.Cad.Ifc2x3.CartesianPoint();
                                        // Coordinates get the same unit conversion as GetPoint3D,
                                        // then are rounded one at a time. The list holds two or
                                        // three entries depending on the source point's Dim.
                                        cartesianPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement2D.Location.X), precision));
                                        cartesianPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement2D.Location.Y), precision));
                                        if (relativePlacement2D.Location.Dim == 3)
                                        {
                                            cartesianPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement2D.Location.Z), precision));
                                        }
                                        axis2Placement2D.Location = cartesianPoint;
                                    }

                                    if (relativePlacement2D.RefDirection != null)
                                    {
                                        var elementDirection = new Cad.Geometry.Modeling.Cad.Ifc2x3.Direction();
                                        // Direction ratios are rounded but not unit-converted. The
                                        // list length follows the source direction's Dim, so a 2D
                                        // direction yields two ratios.
                                        elementDirection.DirectionRatios.Add(Math.Round(relativePlacement2D.RefDirection.X, precision));
                                        elementDirection.DirectionRatios.Add(Math.Round(relativePlacement2D.RefDirection.Y, precision));
                                        if (relativePlacement2D.RefDirection.Dim == 3)
                                        {
                                            elementDirection.DirectionRatios.Add(Math.Round(relativePlacement2D.RefDirection.Z, precision));
                                        }
                                        axis2Placement2D.RefDirection = elementDirection;
                                    }
                                }
                                // This is a separate test rather than an else-if. A placement
                                // object can be only one of the two types, so at most one branch
                                // fills RelativePlacement.
                                if (((Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement)ifcPart.ObjectPlacement).RelativePlacement is Xbim.Ifc2x3.GeometryResource.IfcAxis2Placement3D)
                                {
                                    var relativePlacement3D = (Xbim.Ifc2x3.GeometryResource.IfcAxis2Placement3D)((Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement)ifcPart.ObjectPlacement).RelativePlacement;
                                    var axis2Placement3D = new Cad.Geometry.Modeling.Cad.Ifc2x3.Axis2Placement3D();
                                    ((Cad.Geometry.Modeling.Cad.Ifc2x3.LocalPlacement)element.ObjectPlacement).RelativePlacement = axis2Placement3D;

                                    //Ubicacion de referencia                                            
                                    if (relativePlacement3D.Location != null)
                                    {
                                        var cartesianPoint = new Cad.Geometry.Modeling.Cad.Ifc2x3.CartesianPoint();
                                        cartesianPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement3D.Location.X), precision));
                                        cartesianPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement3D.Location.Y), precision));
                                        if (relativePlacement3D.Location.Dim == 3)
                                        {
                                            cartesianPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement3D.Location.Z), precision));
                                        }
                                        axis2Placement3D.Location = cartesianPoint;
                                    }

                                    // A missing RefDirection leaves the target's RefDirection
                                    // unset instead of defaulting it. GetCoordinateSystem3D, by
                                    // contrast, writes defaults back into the IFC entity.
                                    if (relativePlacement3D.RefDirection != null)
                                    {
                                        var elementDirection = new Cad.Geometry.Modeling.Cad.Ifc2x3.Direction();
                                        elementDirection.DirectionRatios.Add(Math.Round(relativePlacement3D.RefDirection.X, precision));
                                        elementDirection.DirectionRatios.Add(Math.Round(relativePlacement3D.RefDirection.Y, precision));
                                        if (relativePlacement3D.RefDirection.Dim == 3)
                                        {
                                            elementDirection.DirectionRatios.Add(Math.Round(relativePlacement3D.RefDirection.Z, precision));
                                        }
                                        axis2Placement3D.RefDirection = elementDirection;
                                    }
                                    // Axis is optional in the same way. When it is absent no
                                    // default is filled in, and consumers of Axis2Placement3D must
                                    // allow for an unset Axis.
                                    if (relativePlacement3D.Axis != null)
                                    {
                                        var elementaxis = new Cad.Geometry.Modeling.Cad.Ifc2x3.Direction();
                                        elementaxis.DirectionRatios.Add(Math.Round(relativePlacement3D.Axis.X, precision));
                                        elementaxis.DirectionRatios.Add(Math.Round(relativePlacement3D.Axis.Y, precision));
                                        if (relativePlacement3D.Axis.Dim == 3)
                                        {
                                            elementaxis.DirectionRatios.Add(Math.Round(relativePlacement3D.Axis.Z, precision));
                                        }
                                        axis2Placement3D.Axis = elementaxis;
                                    }
                                }
                            }
                        }
                    }

                    // Other representation types leave element.Representation unassigned, so the
                    // element is returned with placement and identity but no shape.
                    if (ifcPart.Representation is Xbim.Ifc2x3.RepresentationResource.IfcProductDefinitionShape)
                    {
                        element.Representation = new Cad.Geometry.Modeling.Cad.Ifc2x3.ProductDefinitionShape();
                        // The Representations list is created only when the source has at least
                        // one item. With zero items it keeps whatever ProductDefinitionShape
                        // starts with.
                        if (ifcPart.Representation.Representations != null && ifcPart.Representation.Representations.Count > 0)
                        {
                            element.Representation.Representations = new List<Cad.Geometry.Modeling.Cad.Ifc2x3.Representation>();
                            foreach (Xbim.Ifc2x3.RepresentationResource.IfcRepresentation item in ifcPart.Representation.Representations)
                            {
                                // Only IfcShapeRepresentation items are converted, and a null
                                // result from GetShapeRepresentation is dropped. The list can
                                // therefore end up empty even when the source had items.
                                if (item is Xbim.Ifc2x3.RepresentationResource.IfcShapeRepresentation)
                                {
                                    var shape = GetShapeRepresentation((Xbim.Ifc2x3.RepresentationResource.IfcShapeRepresentation)item, ifc, precision);
                                    if (shape != null)
                                    {
                                        element.Representation.Representations.Add(shape);
                                    }
                                }
                            }
                        }
                    }
                    // The element is returned even when placement or representation data was
                    // missing, as long as its type was recognized.
                    return element;
                }
            }
            // This is reached when ifcPart.Representation is null or the element type matched none
            // of the branches.
            return null;
        }
    }
}
