/*
 * Converts xBIM IFC2x3 geometry entities into the library's own geometric and modeling types.
 * GetPoint3D and GetVector3D turn IFC points and directions into 3D values, padding 2D input with
 * a zero Z and rounding with the given precision. GetCoordinateSystem3D builds on both to turn an
 * axis placement into a coordinate system. GetPartShapeGeometry maps a beam, column, plate or
 * discrete accessory to a new element, copying its object type, its local placement with rounded
 * coordinates, and one shape representation. The same precision value is passed down through each
 * of these conversions, so their outputs are rounded alike.
 */
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.Ifc2x3.SharedBldgElements;
using Xbim.Ifc2x3.SharedComponentElements;
using System;
using System.Collections.Generic;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;
using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Ifc.Ifc4 {
    internal partial class IfcHelper {
        /// <summary>
        /// Builds a right-handed system from the placement, with Y taken as Z cross X. A null
        /// placement gives null. A missing RefDirection defaults to (1, 0, 0) and a missing Axis
        /// defaults to (0, 0, 1).
        /// </summary>
        internal static CoordinateSystem3D GetCoordinateSystem3D(IfcAxis2Placement3D placement3D,
            double precision = 1e-06) {
            Vector3D xAxis = default;
            Vector3D yAxis = default;
            // system stays null until the constructor call at the end succeeds, so a null
            // placement, or any exception raised while reading or combining the axes, returns
            // null.
            CoordinateSystem3D system = null;
            try {
                if (placement3D != null) {
                    // A RefDirection or Axis that is absent, or whose conversion yields null,
                    // falls back to the default unit vector.
                    xAxis = GetVector3D(placement3D.RefDirection, precision) ?? new Vector3D(1d, 0d, 0d);
                    Vector3D zAxis = GetVector3D(placement3D.Axis, precision) ?? new Vector3D(0d, 0d, 1d);
                    // Both axes are normalized in place before the cross product, whose length is
                    // the sine of the angle between them, so Y is a unit vector when X and Z are
                    // perpendicular.
                    xAxis.Normalize();
                    zAxis.Normalize();
                    // With the defaults, Z (0, 0, 1) crossed with X (1, 0, 0) gives Y (0, 1, 0).
                    yAxis = Vector3D.Cross(zAxis, xAxis);
                    // Only the location, X and Y are handed to the constructor; the location goes
                    // through GetPoint3D, so an absent Location arrives as null.
                    system = new CoordinateSystem3D(GetPoint3D(placement3D.Location, precision), xAxis, yAxis);
                }
            }
            catch {
            }

            return system;
        }

        /// <summary>
        /// Reads an IFC Cartesian point as a 3D point: a point whose Dim is 3 keeps its Z, and any
        /// other dimension gets Z = 0, so a 2D point (4, 5) becomes (4, 5, 0). Null input gives
        /// null.
        /// </summary>
        internal static Point3D GetPoint3D(IfcCartesianPoint point, double precision = 1e-06) {
            Point3D result = null;
            try {
                if (point != null) {
                    if (point.Dim == 3) {
                        result = new Point3D(point.X, point.Y, point.Z);
                    }
                    else {
                        result = new Point3D(point.X, point.Y, 0d);
                    }

                    // The point is rounded with the caller's precision, 1e-06 unless another value
                    // is given.
                    result.Round(precision);
                }
            }
            catch {
            }

            // Exceptions are caught rather than passed on; if reading the IFC point throws before
            // the point is made, null is returned.
            return result;
        }

        /// <summary>
        /// Applies the same rules to directions, so a 2D direction (0, 1) becomes (0, 1, 0). The
        /// vector is not normalized here; GetCoordinateSystem3D normalizes after calling it.
        /// </summary>
        internal static Vector3D GetVector3D(IfcDirection vector, double precision = 1e-06) {
            Vector3D result = null;
            try {
                if (vector != null) {
                    if (vector.Dim == 3) {
                        result = new Vector3D(vector.X, vector.Y, vector.Z);
                    }
                    else {
                        result = new Vector3D(vector.X, vector.Y, 0d);
                    }

                    result.Round(precision);
                }
            }
            catch {
            }

            return result;
        }

        /// <summary>
        /// Builds an element of the matching type from an IFC beam, column, plate or discrete
        /// accessory. A null part throws ArgumentNullException, while a part without a
        /// representation, or of any other IfcElement subtype, gives null. Placement and
        /// representation are copied only when present, so the returned element may have neither.
        /// </summary>
        internal static Element GetPartShapeGeometry(IfcElement ifcPart, double precision = 1e-06) {
            if (ifcPart == null) {
                throw new ArgumentNullException("Ifc Element is null!");
            }

            if (ifcPart.Representation != null) {
                Element element = null;
                // The type checks run in this order and the first match wins; any other subtype
                // leaves element null, and the method then returns null.
                if (ifcPart is IfcBeam) {
                    element = new Beam();
                }
                else if (ifcPart is IfcColumn) {
                    element = new Column();
                }
                else if (ifcPart is IfcPlate) {
                    element = new Plate();
                }
                else if (ifcPart is IfcDiscreteAccessory) {
                    element = new DiscreteAccessory();
                }

                if (element != null) {
                    // ObjectType is copied only when set; otherwise the element keeps its own
                    // default.
                    if (ifcPart.ObjectType.HasValue) {
                        element.ObjectType = ifcPart.ObjectType.Value;
                    }

                    if (ifcPart.ObjectPlacement != null) {
                        // Only IfcLocalPlacement is converted; any other placement type leaves the
                        // element's ObjectPlacement unset.
                        if (ifcPart.ObjectPlacement is IfcLocalPlacement) {
                            // PlacementRelTo is set to null, so the new placement is not linked to
                            // a parent; only the part's own relative placement is copied, not the
                            // chain it is relative to.
                            element.ObjectPlacement = new LocalPlacement();
                            ((LocalPlacement)element.ObjectPlacement).PlacementRelTo = null;

                            if ((
                                    (IfcLocalPlacement)ifcPart.ObjectPlacement).RelativePlacement !=
                                null) {
                                // 2D and 3D axis placements are handled in separate branches; any
                                // other RelativePlacement type leaves the new LocalPlacement
                                // without a RelativePlacement.
                                if (((IfcLocalPlacement)ifcPart.ObjectPlacement)
                                    .RelativePlacement is IfcAxis2Placement2D) {
                                    var placement =
                                        (IfcAxis2Placement2D)((IfcLocalPlacement)ifcPart.ObjectPlacement)
                                        .RelativePlacement;
                                    var axes2Placement2D = new Axis2Placement2D();
                                    ((LocalPlacement)element.ObjectPlacement).RelativePlacement = axes2Placement2D;
                                    if (placement.Location != null) {
                                        var location =
                                            new CartesianPoint();
                                        // X and Y are always added and Z only when the IFC point
                                        // has Dim 3, so Coordinates holds two or three values
                                        // matching the source, each rounded with the given
                                        // precision.
                                        location.Coordinates.Add(Math.Round(placement.Location.X, precision));
                                        location.Coordinates.Add(Math.Round(placement.Location.Y, precision));
                                        if (placement.Location.Dim == 3) {
                                            location.Coordinates.Add(Math.Round(placement.Location.Z, precision));
                                        }

                                        axes2Placement2D.Location =
                                            location;
                                    }

                                    // The direction ratios follow the same rule as the location,
                                    // two or three rounded values depending on Dim; nothing is
                                    // defaulted or normalized, so an absent RefDirection stays
                                    // unset.
                                    if (placement.RefDirection != null) {
                                        var refDirection = new Direction();
                                        refDirection.DirectionRatios.Add(Math.Round(placement.RefDirection.X, precision));
                                        refDirection.DirectionRatios.Add(Math.Round(placement.RefDirection.Y, precision));
                                        if (placement.RefDirection.Dim == 3) {
                                            refDirection.DirectionRatios.Add(Math.Round(placement.RefDirection.Z, precision));
                                        }

                                        axes2Placement2D.RefDirection = refDirection;
                                    }
                                }
                                else if (((IfcLocalPlacement)ifcPart.ObjectPlacement)
                                         .RelativePlacement is IfcAxis2Placement3D) {
                                    var placement =
                                        (IfcAxis2Placement3D)((IfcLocalPlacement)ifcPart.ObjectPlacement)
                                        .RelativePlacement;
                                    // The 3D branch repeats the 2D copying for Location and
                                    // RefDirection and adds Axis, each skipped on its own when the
                                    // IFC value is null.
                                    var axes2Placement3D = new Axis2Placement3D();
                                    ((LocalPlacement)element.ObjectPlacement).RelativePlacement = axes2Placement3D;
                                    if (placement.Location != null) {
                                        var location =
                                            new CartesianPoint();
                                        location.Coordinates.Add(Math.Round(placement.Location.X, precision));
                                        location.Coordinates.Add(Math.Round(placement.Location.Y, precision));
                                        if (placement.Location.Dim == 3) {
                                            location.Coordinates.Add(Math.Round(placement.Location.Z, precision));
                                        }

                                        axes2Placement3D.Location =
                                            location;
                                    }

                                    if (placement.RefDirection != null) {
                                        var refDirection = new Direction();
                                        refDirection.DirectionRatios.Add(Math.Round(placement.RefDirection.X, precision));
                                        refDirection.DirectionRatios.Add(Math.Round(placement.RefDirection.Y, precision));
                                        if (placement.RefDirection.Dim == 3) {
                                            refDirection.DirectionRatios.Add(Math.Round(placement.RefDirection.Z, precision));
                                        }

                                        axes2Placement3D.RefDirection = refDirection;
                                    }

                                    if (placement.Axis != null) {
                                        var axis =
                                            new Direction();
                                        axis.DirectionRatios.Add(Math.Round(placement.Axis.X, precision));
                                        axis.DirectionRatios.Add(Math.Round(placement.Axis.Y, precision));
                                        // As with the other vectors, Axis gets a third ratio only
                                        // when its Dim is 3.
                                        if (placement.Axis.Dim == 3) {
                                            axis.DirectionRatios.Add(Math.Round(placement.Axis.Z, precision));
                                        }

                                        axes2Placement3D.Axis = axis;
                                    }
                                }
                            }
                        }
                    }

                    // A representation of any type other than IfcProductDefinitionShape leaves the
                    // element's Representation unset, but the element is still returned.
                    if (ifcPart.Representation is IfcProductDefinitionShape) {
                        element.Representation = new ProductDefinitionShape();
                        if (ifcPart.Representation.Representations != null) {
                            // The Representations list is created only when the IFC list has
                            // entries, so an empty source leaves it as the new
                            // ProductDefinitionShape has it by default.
                            if (ifcPart.Representation.Representations.Count > 0) {
                                element.Representation.Representations = new List<Representation>();
                                // Non-shape representations are skipped, but the first
                                // IfcShapeRepresentation ends the loop either way: its converted
                                // form is added when GetShapeRepresentation returns one, and
                                // otherwise the list stays empty. Later shape representations are
                                // never examined.
                                foreach (IfcRepresentation representation in ifcPart.Representation.Representations) {
                                    if (representation is IfcShapeRepresentation) {
                                        var shapeRepresentation =
                                            GetShapeRepresentation((IfcShapeRepresentation)representation, precision);
                                        if (shapeRepresentation != null) {
                                            element.Representation.Representations.Add(shapeRepresentation);
                                            break;
                                        }
                                        else {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The element is returned even when no placement or representation could be
                    // copied onto it.
                    return element;
                }
            }

            return null;
        }
    }
}
