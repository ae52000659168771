/*
 * Converts an Xbim IFC2x3 shape representation into the library's ShapeRepresentation, keeping
 * only body and curve geometry from a geometric context whose type is MODEL.
 * GetShapeRepresentation checks the context and the representation's identifier and type. It then
 * sends each item by kind to GetPolyLine, GetGeometricRepresentation or GetMappedItem, passing the
 * IfcData and precision through unchanged. GetGeometricRepresentation handles boolean results and
 * solid models, and items that convert to null are skipped rather than added.
 */
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;
using System;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    internal partial class IfcHelper
    {

        internal static ShapeRepresentation GetShapeRepresentation(Xbim.Ifc2x3.RepresentationResource.IfcShapeRepresentation ifcRep, IfcData ifc, double precision = 1.0E-06)
        {
            // Both start as NULL; the TryParse calls below overwrite them, and a failed parse
            // leaves the enum's default value.
            RepresentationIdentifier identifier = RepresentationIdentifier.NULL;
            RepresentationType representationType = RepresentationType.NULL;
            if (ifcRep == null)
            {
                throw new ArgumentNullException("Ifc2x3.RepresentationResource.IfcRepresentation.ThrowArgNull");
            }
            // Only geometric representation contexts qualify; any other context, or none, falls
            // through to the null return at the end.
            if (ifcRep.ContextOfItems != null && ifcRep.ContextOfItems is Xbim.Ifc2x3.RepresentationResource.IfcGeometricRepresentationContext)
            {
                Xbim.Ifc2x3.RepresentationResource.IfcGeometricRepresentationContext contextOfItems = (Xbim.Ifc2x3.RepresentationResource.IfcGeometricRepresentationContext)ifcRep.ContextOfItems;
                string contextIdentifierText = contextOfItems.ContextIdentifier.HasValue ? (string)contextOfItems.ContextIdentifier.Value : null;
                string contextIdentifier = contextOfItems.ContextIdentifier.ToString().ToUpper();
                // Accepts a context with no identifier text, or one whose identifier is MODEL or
                // PLOT, but only when the context type is also MODEL.
                if ((string.IsNullOrEmpty(contextIdentifierText) || contextIdentifier == "MODEL" || contextIdentifier == "PLOT" || contextIdentifier == "MODEL") && contextOfItems.ContextType.ToString().ToUpper() == "MODEL")
                {
                    // Without both an identifier and a type, the method returns null rather than
                    // an empty representation.
                    if (ifcRep.RepresentationIdentifier.HasValue && ifcRep.RepresentationType.HasValue)
                    {
                        ShapeRepresentation shapeRepresentation = new ShapeRepresentation();
                        string representationIdentifier = ifcRep.RepresentationIdentifier.ToString().ToUpper();
                        // Identifier and type are upper-cased before parsing, so "Body" and
                        // "SweptSolid" become BODY and SWEPTSOLID. An empty type is allowed and
                        // leaves representationType as it was. If this check fails, the
                        // representation is still returned below, with no Items assigned here.
                        if (Enum.TryParse<RepresentationIdentifier>(representationIdentifier, out identifier)
                            && (string.IsNullOrEmpty(ifcRep.RepresentationType.Value.ToString()) || Enum.TryParse<RepresentationType>(ifcRep.RepresentationType.ToString().ToUpper(), out representationType))
                            && (string.IsNullOrEmpty(contextIdentifierText) || contextIdentifier == "MODEL" || representationIdentifier == contextIdentifier || representationIdentifier == "BODY"))
                        {
                            // An unset type, meaning the enum's default, counts as a solid body
                            // alongside the listed solid kinds.
                            bool isBody = identifier == RepresentationIdentifier.BODY
                                && (representationType == default(RepresentationType) || representationType == RepresentationType.SWEPTSOLID || representationType == RepresentationType.CLIPPING || representationType == RepresentationType.BREP || representationType == RepresentationType.MAPPEDREPRESENTATION || representationType == RepresentationType.CSG);
                            bool isCurve = (identifier == RepresentationIdentifier.BODY || identifier == RepresentationIdentifier.AXIS || identifier == RepresentationIdentifier.PATH)
                                && (representationType == RepresentationType.GEOMETRICCURVESET || representationType == RepresentationType.CURVE3D);
                            // Items are converted only for body or curve representations that have
                            // at least one item. Any other representation comes back with its
                            // identifier and type but without converted items.
                            if ((isBody || isCurve) && ifcRep.Items != null && ifcRep.Items.Count > 0)
                            {
                                shapeRepresentation.Items = new System.Collections.Generic.List<RepresentationItem>();
                                foreach (Xbim.Ifc2x3.GeometryResource.IfcRepresentationItem ifcRepItem in ifcRep.Items)
                                {
                                    // Polylines are handled first and the continue skips the
                                    // branches below, so they never reach
                                    // GetGeometricRepresentation.
                                    if (ifcRepItem is Xbim.Ifc2x3.GeometryResource.IfcPolyline
                                        && (identifier == RepresentationIdentifier.AXIS || identifier == RepresentationIdentifier.BODY || identifier == RepresentationIdentifier.PATH))
                                    {
                                        PolyLine polyLine = IfcHelper.GetPolyLine((Xbim.Ifc2x3.GeometryResource.IfcPolyline)ifcRepItem, ifc, precision);
                                        if (polyLine != null)
                                            shapeRepresentation.Items.Add(polyLine);
                                        continue;
                                    }
                                    // For AXIS representations, only polylines and mapped items
                                    // are kept; other geometric items are dropped.
                                    if (ifcRepItem is Xbim.Ifc2x3.GeometryResource.IfcGeometricRepresentationItem && identifier != RepresentationIdentifier.AXIS)
                                    {
                                        GeometricRepresentationItem representationItem = IfcHelper.GetGeometricRepresentation((Xbim.Ifc2x3.GeometryResource.IfcGeometricRepresentationItem)ifcRepItem, ifc, precision);
                                        if (representationItem != null)
                                            shapeRepresentation.Items.Add(representationItem);
                                    }
                                    else if (ifcRepItem is Xbim.Ifc2x3.GeometryResource.IfcMappedItem)
                                    {
                                        // In IFC2x3 a mapped item is not a geometric
                                        // representation item, so this branch is reached for any
                                        // identifier, AXIS included.
                                        MappedItem mappedItem = IfcHelper.GetMappedItem((Xbim.Ifc2x3.GeometryResource.IfcMappedItem)ifcRepItem, ifc, precision);
                                        if (mappedItem != null)
                                            shapeRepresentation.Items.Add(mappedItem);
                                    }
                                }
                            }
                        }
                        // Identifier and type are set even when no items were converted.
                        shapeRepresentation.RepresentationIdentifier = identifier;
                        shapeRepresentation.RepresentationType = representationType;
                        return shapeRepresentation;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null for geometry that is neither a boolean result nor a solid model. It also
        /// returns null when the matching converter returns null.
        /// </summary>
        internal static GeometricRepresentationItem GetGeometricRepresentation(Xbim.Ifc2x3.GeometryResource.IfcGeometricRepresentationItem ifcGeometry, IfcData ifc, double precision = 1.0E-06)
        {
            if (ifcGeometry == null)
            {
                throw new ArgumentNullException("Ifc2x3.GeometryResource.IfcGeometricRepresentationItem.ThrowArgNull");
            }
            GeometricRepresentationItem representationItem = null;
            if (representationItem == null && ifcGeometry is Xbim.Ifc2x3.GeometricModelResource.IfcBooleanResult)
            {
                // Boolean results are tried first; the solid-model check below runs only if this
                // produced nothing.
                representationItem = IfcHelper.GetBooleanResult((Xbim.Ifc2x3.GeometricModelResource.IfcBooleanResult)ifcGeometry, ifc, precision);
            }
            if (representationItem == null && ifcGeometry is Xbim.Ifc2x3.GeometricModelResource.IfcSolidModel)
            {
                representationItem = IfcHelper.GetSolidModel((Xbim.Ifc2x3.GeometricModelResource.IfcSolidModel)ifcGeometry, ifc, precision);
            }
            return representationItem;
        }
    }
}
