/*
 * Converts an Xbim IFC2x3 mapped item into the project's own MappedItem model by copying its two
 * halves: the MappingSource, meaning the origin placement plus the shape it maps, and the
 * MappingTarget transformation operator. Length values, meaning point coordinates, pass through
 * ifc.ConvertLengthMeasure before rounding. Directions and scales are unitless and are only
 * rounded. The mapped shape is built by GetShapeRepresentation with the same ifc and precision, so
 * the whole result is rounded the same way. Each point or direction takes two or three values
 * depending on the source entity's Dim.
 */
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.RepresentationResource;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;
using ValvoNia.Cad.Ifc.Ifc2x3;
using System;
using ValvoNia.Base.Tools;
using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    internal partial class IfcHelper
    {
        /// <summary>
        /// Returns a new MappedItem that is never null. Any part missing from the source, or of a
        /// type not handled here, is simply left unset on the result. The precision argument is
        /// passed to every rounding call and to GetShapeRepresentation.
        /// </summary>
        internal static MappedItem GetMappedItem(IfcMappedItem ifcMappedItem, IfcData ifc, double precision = 0.000001)
        {
            // A null item is the only input that throws; a null source or target further down just
            // skips that part.
            if (ifcMappedItem == null)
                throw new ArgumentNullException(nameof(ifcMappedItem));

            var value = new MappedItem();
            // If the mapping source is null, value.MappingSource is never assigned, and the code
            // goes straight on to the target.
            if(ifcMappedItem.MappingSource != null)
            {
                // The RepresentationMap is created before its children are checked, so a source
                // with neither origin nor representation still produces an empty map.
                value.MappingSource = new RepresentationMap();
                if(ifcMappedItem.MappingSource.MappingOrigin != null)
                {
                    // Only the two placement kinds below are recognised; any other MappingOrigin
                    // type leaves the map's origin unset.
                    if (ifcMappedItem.MappingSource.MappingOrigin is IfcAxis2Placement2D ifcAxis2Placement2D)
                    {
                        var mappingOrigin = new Axis2Placement2D();
                        // The origin is attached to the map first and then filled in, so an origin
                        // whose Location and RefDirection are both null stays attached but empty.
                        value.MappingSource.MappingOrigin = mappingOrigin;


                        // CartesianPoint Location
                        if (ifcAxis2Placement2D.Location != null)
                        {
                            var location = new CartesianPoint();
                            // Coordinates are appended in X, Y, Z order, so the list index is the
                            // axis. A point of Dim 2 ends up with two entries and one of Dim 3
                            // with three.
                            location.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcAxis2Placement2D.Location.X),precision));
                            location.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcAxis2Placement2D.Location.Y),precision));
                            // Z is read only when the point reports three dimensions, so a 2D
                            // placement can still carry a 3D location if the source point has one.
                            if (ifcAxis2Placement2D.Location.Dim == 3)
                            {
                                location.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcAxis2Placement2D.Location.Z),precision));
                            }
                            mappingOrigin.Location = location;
                        }

                        // Direction RefDirection
                        if (ifcAxis2Placement2D.RefDirection != null)
                        {
                            var direction = new Direction();
                            // Direction ratios are not unit-converted because they only give
                            // orientation, not length; they are just rounded.
                            direction.DirectionRatios.Add(Math.Round(ifcAxis2Placement2D.RefDirection.X,precision));
                            direction.DirectionRatios.Add(Math.Round(ifcAxis2Placement2D.RefDirection.Y,precision));
                            if (ifcAxis2Placement2D.RefDirection.Dim == 3)
                            {
                                direction.DirectionRatios.Add(Math.Round(ifcAxis2Placement2D.RefDirection.Z,precision));
                            }
                            mappingOrigin.RefDirection = direction;
                        }
                    }
                    else if(ifcMappedItem.MappingSource.MappingOrigin is IfcAxis2Placement3D ifcAxis2Placement3D)
                    {
                        // This is the 3D counterpart of the branch above, with an extra Axis
                        // field; the same null and Dim rules apply to each member.
                        var mappingOrigin = new Axis2Placement3D();
                        value.MappingSource.MappingOrigin = mappingOrigin;

                        // CartesianPoint Location
                        if (ifcAxis2Placement3D.Location != null)
                        {
                            var location = new CartesianPoint();
                            location.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcAxis2Placement3D.Location.X),precision));
                            location.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcAxis2Placement3D.Location.Y),precision));
                            if (ifcAxis2Placement3D.Location.Dim == 3)
                            {
                                location.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcAxis2Placement3D.Location.Z),precision));
                            }
                            mappingOrigin.Location = location;
                        }

                        // Direction RefDirection
                        if (ifcAxis2Placement3D.RefDirection != null)
                        {
                            var direction = new Direction();
                            direction.DirectionRatios.Add(Math.Round(ifcAxis2Placement3D.RefDirection.X,precision));
                            direction.DirectionRatios.Add(Math.Round(ifcAxis2Placement3D.RefDirection.Y,precision));
                            if (ifcAxis2Placement3D.RefDirection.Dim == 3)
                            {
                                direction.DirectionRatios.Add(Math.Round(ifcAxis2Placement3D.RefDirection.Z,precision));
                            }
                            mappingOrigin.RefDirection = direction;
                        }

                        // Direction Axis
                        if (ifcAxis2Placement3D.Axis != null)
                        {
                            // With an Axis of Dim 3, for example (0, 0, 1), the DirectionRatios
                            // list becomes [0, 0, 1] after rounding with the given precision.
                            var direction2 = new Direction();
                            direction2.DirectionRatios.Add(Math.Round(ifcAxis2Placement3D.Axis.X,precision));
                            direction2.DirectionRatios.Add(Math.Round(ifcAxis2Placement3D.Axis.Y,precision));
                            if (ifcAxis2Placement3D.Axis.Dim == 3)
                            {
                                direction2.DirectionRatios.Add(Math.Round(ifcAxis2Placement3D.Axis.Z,precision));
                            }
                            mappingOrigin.Axis = direction2;
                        }
                    }
                }

                // MappingSource - MappedRepresentation    
                if(ifcMappedItem.MappingSource.MappedRepresentation != null)
                {
                    // ShapeRepresentation
                    if(ifcMappedItem.MappingSource.MappedRepresentation is IfcShapeRepresentation ifcShapeRepresentation)
                    {
                        // Only an IfcShapeRepresentation is converted; any other representation
                        // kind leaves MappedRepresentation unset.
                        var shapeRepresentation = GetShapeRepresentation(ifcShapeRepresentation, ifc, precision);
                        // A null result from GetShapeRepresentation is not assigned, so the map
                        // keeps whatever MappedRepresentation it had when it was created.
                        if(shapeRepresentation != null)
                            value.MappingSource.MappedRepresentation = shapeRepresentation;
                    }
                }
            }
            

            
            
            // MappedItem - MappingTarget
            if(ifcMappedItem.MappingTarget != null)
            {
                // The 2D operator test comes first; only if it fails is the 3D type tried. A
                // target matching neither leaves value.MappingTarget unset.
                if(ifcMappedItem.MappingTarget is IfcCartesianTransformationOperator2D ifcCartesianTransformationOperator2D)
                {
                    // The non-uniform subtype is checked inside the 2D branch so that the result
                    // is built as the matching model subtype. This lets Scale2 be set on it
                    // further down.
                    if(ifcMappedItem.MappingTarget is IfcCartesianTransformationOperator2DnonUniform ifcCartesianTransformationOperator2DnonUniform)
                    {
                        value.MappingTarget = new CartesianTransformationOperator2DnonUniform();
                    }
                    else
                    {
                        value.MappingTarget = new CartesianTransformationOperator2D();

                    }
                    // Scale
                    if(ifcMappedItem.MappingTarget.Scale.HasValue)
                    {
                        value.MappingTarget.Scale = Math.Round(ifcMappedItem.MappingTarget.Scale.Value,precision);
                    }

                    // CartesianPoint
                    if (ifcMappedItem.MappingTarget.LocalOrigin != null)
                    {
                        // LocalOrigin holds a position, so unlike the axes its coordinates go
                        // through the length conversion.
                        value.MappingTarget.LocalOrigin = new CartesianPoint();
                        value.MappingTarget.LocalOrigin.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcMappedItem.MappingTarget.LocalOrigin.X), precision));
                        value.MappingTarget.LocalOrigin.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcMappedItem.MappingTarget.LocalOrigin.Y), precision));
                        if(ifcMappedItem.MappingTarget.LocalOrigin.Dim == 3)
                        {
                            value.MappingTarget.LocalOrigin.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcMappedItem.MappingTarget.LocalOrigin.Z),precision));
                        }
                    }

                    // Direction Axis1
                    if (ifcMappedItem.MappingTarget.Axis1 != null)
                    {
                        // Axis1 and Axis2 are optional, and each is copied only when given, with
                        // two or three ratios following its Dim.
                        value.MappingTarget.Axis1 = new Direction();
                        value.MappingTarget.Axis1.DirectionRatios.Add(Math.Round(ifcMappedItem.MappingTarget.Axis1.X, precision));
                        value.MappingTarget.Axis1.DirectionRatios.Add(Math.Round(ifcMappedItem.MappingTarget.Axis1.Y, precision));
                        if (ifcMappedItem.MappingTarget.Axis1.Dim == 3)
                        {
                            value.MappingTarget.Axis1.DirectionRatios.Add(Math.Round(ifcMappedItem.MappingTarget.Axis1.Z, precision));
                        }
                    }

                    // Direction Axis2
                    if (ifcMappedItem.MappingTarget.Axis2 != null)
                    {
                        value.MappingTarget.Axis2 = new Direction();
                        value.MappingTarget.Axis2.DirectionRatios.Add(Math.Round(ifcMappedItem.MappingTarget.Axis2.X, precision));
                        value.MappingTarget.Axis2.DirectionRatios.Add(Math.Round(ifcMappedItem.MappingTarget.Axis2.Y, precision));
                        if (ifcMappedItem.MappingTarget.Axis2.Dim == 3)
                        {
                            value.MappingTarget.Axis2.DirectionRatios.Add(Math.Round(ifcMappedItem.MappingTarget.Axis2.Z, precision));
                        }
                    }

                    // This runs after the shared members are filled in and relies on the earlier
                    // choice of CartesianTransformationOperator2DnonUniform, so the cast on the
                    // model side matches the source type.
                    if (ifcMappedItem.MappingTarget is IfcCartesianTransformationOperator2DnonUniform)
                    {
                        ((CartesianTransformationOperator2DnonUniform)value.MappingTarget).Scale2 = Math.Round(((IfcCartesianTransformationOperator2DnonUniform)ifcMappedItem.MappingTarget).Scale2, precision);
                    }
                }
                else if (ifcMappedItem.MappingTarget is IfcCartesianTransformationOperator3D ifcCartesianTransformationOperator3D)
                {
                    // As in 2D, the non-uniform subtype decides which model class is built, so
                    // that Scale2 and Scale3 can be set on it at the end of this branch.
                    if (ifcMappedItem.MappingTarget is IfcCartesianTransformationOperator3DnonUniform ifcCartesianTransformationOperator3DnonUniform)
                    {
                        value.MappingTarget = new CartesianTransformationOperator3DnonUniform();
                    }
                    else
                    {
                        value.MappingTarget = new CartesianTransformationOperator3D();

                    }
                    
                    // Scale
                    if(ifcMappedItem.MappingTarget.Scale.HasValue)
                    {
                        // This is the same optional copy of Scale as in the 2D branch.
                        value.MappingTarget.Scale = Math.Round(ifcMappedItem.MappingTarget.Scale.Value,precision);
                    }

                    // CartesianPoint
                    if (ifcMappedItem.MappingTarget.LocalOrigin != null)
                    {
                        // The origin goes through the same steps as in the 2D branch: convert the
                        // length, round, and add Z only for Dim 3.
                        value.MappingTarget.LocalOrigin = new CartesianPoint();
                        value.MappingTarget.LocalOrigin.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcMappedItem.MappingTarget.LocalOrigin.X), precision));
                        value.MappingTarget.LocalOrigin.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcMappedItem.MappingTarget.LocalOrigin.Y), precision));
                        if (ifcMappedItem.MappingTarget.LocalOrigin.Dim == 3)
                        {
                            value.MappingTarget.LocalOrigin.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcMappedItem.MappingTarget.LocalOrigin.Z),precision));
                        }
                    }

                    // Direction Axis1
                    if (ifcMappedItem.MappingTarget.Axis1 != null)
                    {
                        // The first axis is copied only when present, rounded, and given two or
                        // three ratios by Dim, as in the 2D branch.
                        value.MappingTarget.Axis1 = new Direction();
                        value.MappingTarget.Axis1.DirectionRatios.Add(Math.Round(ifcMappedItem.MappingTarget.Axis1.X,precision));
                        value.MappingTarget.Axis1.DirectionRatios.Add(Math.Round(ifcMappedItem.MappingTarget.Axis1.Y,precision));
                        if (ifcMappedItem.MappingTarget.Axis1.Dim == 3)
                        {
                            value.MappingTarget.Axis1.DirectionRatios.Add(Math.Round(ifcMappedItem.MappingTarget.Axis1.Z,precision));
                        }
                    }

                    // Direction Axis2
                    if (ifcMappedItem.MappingTarget.Axis2 != null)
                    {
                        // The second axis follows the same null and Dim rules as Axis1 above.
                        value.MappingTarget.Axis2 = new Direction();
                        value.MappingTarget.Axis2.DirectionRatios.Add(Math.Round(ifcMappedItem.MappingTarget.Axis2.X,precision));
                        value.MappingTarget.Axis2.DirectionRatios.Add(Math.Round(ifcMappedItem.MappingTarget.Axis2.Y,precision));
                        if (ifcMappedItem.MappingTarget.Axis2.Dim == 3)
                        {
                            value.MappingTarget.Axis2.DirectionRatios.Add(Math.Round(ifcMappedItem.MappingTarget.Axis2.Z,precision));
                        }
                    }

                    // Direction Axis3
                    if (((IfcCartesianTransformationOperator3D)ifcMappedItem.MappingTarget).Axis3 != null)
                    {
                        ((CartesianTransformationOperator3D)value.MappingTarget).Axis3 = new Direction();
                        ((CartesianTransformationOperator3D)value.MappingTarget).Axis3.DirectionRatios.Add(Math.Round(((IfcCartesianTransformationOperator3D)ifcMappedItem.MappingTarget).Axis3.X,precision));
                        ((CartesianTransformationOperator3D)value.MappingTarget).Axis3.DirectionRatios.Add(Math.Round(((IfcCartesianTransformationOperator3D)ifcMappedItem.MappingTarget).Axis3.Y,precision));
                        // A third axis of Dim 2 still gets only two ratios; the code does not pad
                        // it to three.
                        if(((IfcCartesianTransformationOperator3D)ifcMappedItem.MappingTarget).Axis3.Dim == 3)
                        {
                            ((CartesianTransformationOperator3D)value.MappingTarget).Axis3.DirectionRatios.Add(Math.Round(((IfcCartesianTransformationOperator3D)ifcMappedItem.MappingTarget).Axis3.Z,precision));
                        }
                    }

                    // The non-uniform scales are copied last, after the cast target type has been
                    // fixed by the earlier subtype test.
                    if (ifcMappedItem.MappingTarget is IfcCartesianTransformationOperator3DnonUniform)
                    {
                        // Scale2 and Scale3 are each optional. If only Scale3 is given, only
                        // Scale3 is set, and Scale2 keeps the model default.
                        if (((IfcCartesianTransformationOperator3DnonUniform)ifcMappedItem.MappingTarget).Scale2.HasValue)
                        {
                            ((CartesianTransformationOperator3DnonUniform)value.MappingTarget).Scale2 = Math.Round(((IfcCartesianTransformationOperator3DnonUniform)ifcMappedItem.MappingTarget).Scale2.Value, precision);
                        }
                        if (((IfcCartesianTransformationOperator3DnonUniform)ifcMappedItem.MappingTarget).Scale3.HasValue)
                        {
                            ((CartesianTransformationOperator3DnonUniform)value.MappingTarget).Scale3 = Math.Round(((IfcCartesianTransformationOperator3DnonUniform)ifcMappedItem.MappingTarget).Scale3.Value, precision);
                        }
                    }

                }
            }

            // The same instance is returned whether it was filled fully, partly, or not at all, so
            // callers must check its MappingSource and MappingTarget for null themselves.
            return value;
        }
        
    }
}
