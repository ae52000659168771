/*
 * Converts the openings that void an Xbim IFC2x3 element into a list of the program's own Ifc2x3
 * OpeningElement objects, carrying each opening's object type, GUID, local placement and shape
 * representations. The method walks the part's HasOpenings relations and keeps only those whose
 * relating element is the part and whose related element is an IfcOpeningElement, building one
 * output object for each match. Parent placements are resolved through the IfcData dictionaries
 * Placements, PlacesObjects and Objects, which must hold entries for the part and for both parents
 * before a parent placement can be written. Location coordinates pass through
 * ifc.ConvertLengthMeasure and then through the Math.Round of ValvoNia.Base.Tools, which the Math
 * alias selects instead of System.Math. Direction ratios are only rounded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

using ValvoNia.Base.Tools;


using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    internal partial class IfcHelper
    {
        /// <summary>
        /// Returns one OpeningElement for each qualifying opening of ifcPart, in a list typed by
        /// the base Element. The precision argument is handed to every rounding call and to
        /// GetShapeRepresentation. The result is null when HasOpenings is null and may be empty
        /// when no relation qualifies, so callers must handle both cases.
        /// </summary>
        internal static List<Geometry.Modeling.Cad.Ifc2x3.Element> GetPartFeatureGeometries(Xbim.Ifc2x3.ProductExtension.IfcElement ifcPart, IfcData ifc, double precision = 1e-6)
        {
            // A null part fails before any lookup, because every later step reads ifcPart.GlobalId
            // or its relations.
            if (ifcPart == null)
                throw new ArgumentNullException("Error: Ifc part not found, pass a valid ifc part.");
            // Only a null HasOpenings leads to the null return at the end. An empty collection
            // still yields an empty list.
            if (ifcPart.HasOpenings != null)
            {
                // Collects the converted openings in the order the relations are enumerated.
                List<Geometry.Modeling.Cad.Ifc2x3.Element> result = new List<Geometry.Modeling.Cad.Ifc2x3.Element>();
                // Each IfcRelVoidsElement links one building element to one subtracting feature.
                // Each relation is checked on its own, so a failed check skips only that one
                // opening and the loop continues with the next relation.
                foreach (Xbim.Ifc2x3.ProductExtension.IfcRelVoidsElement ifcOpeningElementRelation
                    in
                    ifcPart.HasOpenings)
                {
                    // A relation with no relating element is skipped rather than treated as
                    // belonging to the part.
                    if (ifcOpeningElementRelation.RelatingBuildingElement != null)
                    {
                        // Keeps only relations whose relating element carries the same GlobalId as
                        // the part, so a relation reached through HasOpenings that points at
                        // another element contributes nothing.
                        if (ifcOpeningElementRelation.RelatingBuildingElement.GlobalId == ifcPart.GlobalId)
                        {
                            // A relation without a related element produces no output object.
                            if (ifcOpeningElementRelation.RelatedOpeningElement != null)
                            {
                                // Only an IfcOpeningElement is converted. Any other subtraction
                                // feature on the relation is skipped and adds no entry to the
                                // result.
                                if (ifcOpeningElementRelation.RelatedOpeningElement is Xbim.Ifc2x3.ProductExtension.IfcOpeningElement)
                                {
                                    // The cast is guarded by the type test above.
                                    Xbim.Ifc2x3.ProductExtension.IfcOpeningElement ifcOpeningElement = (Xbim.Ifc2x3.ProductExtension.IfcOpeningElement)ifcOpeningElementRelation.RelatedOpeningElement;
                                    // Every field that is not set below keeps the default that the
                                    // OpeningElement constructor gives it.
                                    Geometry.Modeling.Cad.Ifc2x3.OpeningElement openingElement = new Geometry.Modeling.Cad.Ifc2x3.OpeningElement();
                                    // ObjectType is optional in IFC. When it is absent, the output
                                    // ObjectType is left untouched.
                                    if (ifcOpeningElement.ObjectType.HasValue)
                                        openingElement.ObjectType = ifcOpeningElement.ObjectType.Value;
                                    // With no GlobalId, the Guid property is left at its default.
                                    if (ifcOpeningElement.GlobalId != null)
                                    {
                                        // Guid.Empty is overwritten by TryParse, which assigns the
                                        // out value on both success and failure.
                                        Guid parsedGuid = Guid.Empty;
                                        // A GlobalId that parses as a .NET Guid is stored in the
                                        // standard lowercase, hyphenated form, so a braced or
                                        // uppercase input is normalised. A standard 22-character
                                        // IFC compressed GlobalId does not parse as a Guid and is
                                        // stored exactly as it was read, so the Guid property can
                                        // hold either format.
                                        if (Guid.TryParse(ifcOpeningElement.GlobalId, out parsedGuid))
                                            openingElement.Guid = parsedGuid.ToString();
                                        else
                                            openingElement.Guid = ifcOpeningElement.GlobalId.ToString();
                                    }
                                    // Only an IfcLocalPlacement is converted. A missing placement,
                                    // or another kind such as IfcGridPlacement, leaves
                                    // ObjectPlacement unset, and the opening is still added to the
                                    // result.
                                    if (ifcOpeningElement.ObjectPlacement != null)
                                        if (ifcOpeningElement.ObjectPlacement is Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement)
                                        {
                                            // PlacementRelTo starts as null and stays null unless
                                            // one of the two parent-matching branches below
                                            // succeeds. A null parent therefore means the
                                            // opening's relative placement is written without any
                                            // parent placement.
                                            openingElement.ObjectPlacement = new Geometry.Modeling.Cad.Ifc2x3.LocalPlacement();
                                            ((Geometry.Modeling.Cad.Ifc2x3.LocalPlacement)openingElement.ObjectPlacement).PlacementRelTo = null;
                                            // The parent search starts from the opening's own
                                            // PlacementRelTo. Without one, only the opening's
                                            // relative placement further down is copied.
                                            if (((Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement)ifcOpeningElement.ObjectPlacement).PlacementRelTo != null)
                                            {
                                                // The parent placement must place an object before
                                                // the label lookups are attempted.
                                                if (((Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement)ifcOpeningElement.ObjectPlacement).PlacementRelTo.PlacesObject != null)
                                                {
                                                    // ifc.PlacesObjects is keyed by a placement's
                                                    // EntityLabel and maps to a list whose first entry
                                                    // is a key into ifc.Objects. The object that the
                                                    // opening's parent placement places is found through
                                                    // that first entry. A label that was never recorded
                                                    // ends the search and leaves PlacementRelTo null.
                                                    if (ifc.PlacesObjects.ContainsKey(((Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement)ifcOpeningElement.ObjectPlacement).PlacementRelTo.EntityLabel))
                                                    {
                                                        // The object key found for the opening's parent
                                                        // placement must be present in ifc.Objects.
                                                        if (ifc.Objects.ContainsKey(ifc.PlacesObjects[((Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement)ifcOpeningElement.ObjectPlacement).PlacementRelTo.EntityLabel][0]))
                                                        {
                                                            // Only an IfcProduct continues the parent search.
                                                            // Any other object leaves PlacementRelTo null.
                                                            if (ifc.Objects[ifc.PlacesObjects[((Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement)ifcOpeningElement.ObjectPlacement).PlacementRelTo.EntityLabel][0]]
                                                                is Xbim.Ifc2x3.Kernel.IfcProduct)
                                                            {
                                                                // ifcProduct is the element the opening is placed
                                                                // relative to, taken from the same first entry that
                                                                // the checks above used.
                                                                Xbim.Ifc2x3.Kernel.IfcProduct ifcProduct =
                                                                    (Xbim.Ifc2x3.Kernel.IfcProduct)ifc.Objects[ifc.PlacesObjects[((Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement)ifcOpeningElement.ObjectPlacement).PlacementRelTo.EntityLabel][0]];
                                                                // When the opening is placed relative to the part
                                                                // itself, no parent is written and PlacementRelTo
                                                                // stays null. The rewrite below applies only when
                                                                // the opening's parent is some other product, and
                                                                // only if the part is placed in that same product.
                                                                if (ifcProduct.GlobalId != ifcPart.GlobalId)
                                                                {
                                                                    // First case: the opening's parent is an element
                                                                    // assembly. The part's own parent is then looked up
                                                                    // and must turn out to be that same assembly.
                                                                    if (ifcProduct is Xbim.Ifc2x3.ProductExtension.IfcElementAssembly)
                                                                    {
                                                                        // An empty ifc.Placements, or one without the part's
                                                                        // GlobalId, skips the rewrite and leaves
                                                                        // PlacementRelTo null.
                                                                        if (ifc.Placements.Count > 0)
                                                                        {
                                                                            // ifc.Placements maps a product's GlobalId to the
                                                                            // IfcLocalPlacement recorded for that product.
                                                                            if (ifc.Placements.ContainsKey(ifcPart.GlobalId))
                                                                            {
                                                                                // The part's placement is read from ifc.Placements
                                                                                // rather than from ifcPart.ObjectPlacement. Its
                                                                                // parent and relative placement are therefore
                                                                                // whatever that dictionary recorded under the part's
                                                                                // GlobalId.
                                                                                Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement _ifcPartPlacement =
                                                                                    ifc.Placements[ifcPart.GlobalId];
                                                                                // A null entry stored under the part's GlobalId ends
                                                                                // the search in the same way as a missing entry.
                                                                                if (_ifcPartPlacement != null)
                                                                                {
                                                                                    // A part with no parent placement has nothing to
                                                                                    // compare with the opening's parent, so nothing is
                                                                                    // rewritten.
                                                                                    if (_ifcPartPlacement.PlacementRelTo != null)
                                                                                    {
                                                                                        // The part's parent must be a local placement, so
                                                                                        // that its EntityLabel can be looked up in
                                                                                        // ifc.PlacesObjects.
                                                                                        if (_ifcPartPlacement.PlacementRelTo is Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement)
                                                                                        {
                                                                                            // localPlacement is the part's parent placement. Its
                                                                                            // placed object is resolved in the same way as the
                                                                                            // opening's parent above.
                                                                                            Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement localPlacement =
                                                                                                (Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement)_ifcPartPlacement.PlacementRelTo;
                                                                                            if (localPlacement.PlacesObject != null)
                                                                                            {
                                                                                                // A part parent whose label was never recorded in
                                                                                                // ifc.PlacesObjects ends the search with
                                                                                                // PlacementRelTo null.
                                                                                                if (ifc.PlacesObjects.ContainsKey(localPlacement.EntityLabel))
                                                                                                {
                                                                                                    // The Count guard ensures that the first-entry reads
                                                                                                    // below have an element to read.
                                                                                                    if (ifc.PlacesObjects[localPlacement.EntityLabel].Count > 0)
                                                                                                    {
                                                                                                        // The key from the part's parent must resolve in
                                                                                                        // ifc.Objects, as it must for the opening's parent.
                                                                                                        if (ifc.Objects.ContainsKey(ifc.PlacesObjects[localPlacement.EntityLabel][0]))
                                                                                                        {
                                                                                                            // A non-product at the part's parent ends the search
                                                                                                            // with PlacementRelTo null.
                                                                                                            if (ifc.Objects[ifc.PlacesObjects[localPlacement.EntityLabel][0]] is Xbim.Ifc2x3.Kernel.IfcProduct)
                                                                                                            {
                                                                                                                // Ifc2x3Product is the element the part is placed
                                                                                                                // relative to.
                                                                                                                Xbim.Ifc2x3.Kernel.IfcProduct Ifc2x3Product =
                                                                                                                    (Xbim.Ifc2x3.Kernel.IfcProduct)ifc.Objects[ifc.PlacesObjects[localPlacement.EntityLabel][0]];
                                                                                                                // Both the opening's parent and the part's parent
                                                                                                                // must be element assemblies for this branch to
                                                                                                                // write anything.
                                                                                                                if (Ifc2x3Product is Xbim.Ifc2x3.ProductExtension.IfcElementAssembly)
                                                                                                                {
                                                                                                                    // Matching GlobalIds mean the opening and the part
                                                                                                                    // share the same assembly as their parent. The
                                                                                                                    // opening's output parent is then built from the
                                                                                                                    // part's own relative placement. For example, if
                                                                                                                    // assembly A places part P and opening O, then O's
                                                                                                                    // PlacementRelTo becomes P's placement relative to
                                                                                                                    // A, and O's own RelativePlacement is added further
                                                                                                                    // down.
                                                                                                                    if (Ifc2x3Product.GlobalId == ifcProduct.GlobalId)
                                                                                                                    {
                                                                                                                        ((Geometry.Modeling.Cad.Ifc2x3.LocalPlacement)openingElement.ObjectPlacement).PlacementRelTo = new Geometry.Modeling.Cad.Ifc2x3.LocalPlacement();
                                                                                                                        // The copied parent follows the type of the part's
                                                                                                                        // relative placement. If it is neither 2D nor 3D,
                                                                                                                        // the new PlacementRelTo is left without a
                                                                                                                        // RelativePlacement. The new LocalPlacement's own
                                                                                                                        // PlacementRelTo is not set here, so the written
                                                                                                                        // chain stops one level above the opening.
                                                                                                                        if (_ifcPartPlacement.RelativePlacement is Xbim.Ifc2x3.GeometryResource.IfcAxis2Placement2D)
                                                                                                                        {
                                                                                                                            Xbim.Ifc2x3.GeometryResource.IfcAxis2Placement2D relativePlacement =
                                                                                                                                (Xbim.Ifc2x3.GeometryResource.IfcAxis2Placement2D)_ifcPartPlacement.RelativePlacement;
                                                                                                                            // The 2D placement is attached before its fields are
                                                                                                                            // filled, so an empty placement stays attached even
                                                                                                                            // when Location and RefDirection are both null.
                                                                                                                            Geometry.Modeling.Cad.Ifc2x3.Axis2Placement2D axis2Placement2D = new Geometry.Modeling.Cad.Ifc2x3.Axis2Placement2D();
                                                                                                                            ((Geometry.Modeling.Cad.Ifc2x3.LocalPlacement)openingElement.ObjectPlacement).PlacementRelTo.RelativePlacement = axis2Placement2D;
                                                                                                                            // A null Location leaves the output Location unset
                                                                                                                            // instead of defaulting it to the origin.
                                                                                                                            if (relativePlacement.Location != null)
                                                                                                                            {
                                                                                                                                // Coordinates are filled in X, Y, Z order. Each
                                                                                                                                // value is converted by ifc.ConvertLengthMeasure
                                                                                                                                // before rounding, so the output is expressed in
                                                                                                                                // whatever unit that method converts to.
                                                                                                                                Geometry.Modeling.Cad.Ifc2x3.CartesianPoint cartesionPoint = new Geometry.Modeling.Cad.Ifc2x3.CartesianPoint();
                                                                                                                                // Converting first and rounding second makes the
                                                                                                                                // rounding apply to the converted value. Swapping
                                                                                                                                // the two steps would round in the file's own length
                                                                                                                                // unit instead.
                                                                                                                                cartesionPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement.Location.X), precision, false));
                                                                                                                                cartesionPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement.Location.Y), precision, false));
                                                                                                                                // Z is appended only for a three-dimensional point,
                                                                                                                                // so Dim 2 gives [X, Y] and Dim 3 gives [X, Y, Z]. A
                                                                                                                                // 2D axis placement whose point has three
                                                                                                                                // coordinates therefore still gets three.
                                                                                                                                if (relativePlacement.Location.Dim == 3)
                                                                                                                                    cartesionPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement.Location.Z), precision, false));
                                                                                                                                // The point is assigned only after all of its
                                                                                                                                // coordinates have been added.
                                                                                                                                axis2Placement2D.Location = cartesionPoint;
                                                                                                                            }
                                                                                                                            // RefDirection is optional. When it is null, the
                                                                                                                            // output RefDirection is left unset.
                                                                                                                            if (relativePlacement.RefDirection != null)
                                                                                                                            {
                                                                                                                                // Direction ratios have no length unit, so they are
                                                                                                                                // rounded with precision but not passed through
                                                                                                                                // ConvertLengthMeasure.
                                                                                                                                Geometry.Modeling.Cad.Ifc2x3.Direction direction = new Geometry.Modeling.Cad.Ifc2x3.Direction();
                                                                                                                                direction.DirectionRatios.Add(Math.Round(relativePlacement.RefDirection.X, precision, false));
                                                                                                                                direction.DirectionRatios.Add(Math.Round(relativePlacement.RefDirection.Y, precision, false));
                                                                                                                                // As with the location, the Z ratio is added only
                                                                                                                                // when the direction has three dimensions.
                                                                                                                                if (relativePlacement.RefDirection.Dim == 3)
                                                                                                                                    direction.DirectionRatios.Add(Math.Round(relativePlacement.RefDirection.Z, precision, false));
                                                                                                                                // This assignment goes to the part-derived parent
                                                                                                                                // placement, not to the opening's own placement.
                                                                                                                                axis2Placement2D.RefDirection = direction;
                                                                                                                            }
                                                                                                                        }
                                                                                                                        else if (_ifcPartPlacement.RelativePlacement is Xbim.Ifc2x3.GeometryResource.IfcAxis2Placement3D)
                                                                                                                        {
                                                                                                                            // The 3D case copies Location and RefDirection in
                                                                                                                            // the same way as the 2D case and also copies Axis,
                                                                                                                            // the local Z direction of an IFC axis placement.
                                                                                                                            Xbim.Ifc2x3.GeometryResource.IfcAxis2Placement3D relativePlacement =
                                                                                                                                (Xbim.Ifc2x3.GeometryResource.IfcAxis2Placement3D)_ifcPartPlacement.RelativePlacement;
                                                                                                                            // As in the 2D case, the placement object is
                                                                                                                            // attached first and filled afterwards.
                                                                                                                            Geometry.Modeling.Cad.Ifc2x3.Axis2Placement3D axis2Placement3D = new Geometry.Modeling.Cad.Ifc2x3.Axis2Placement3D();
                                                                                                                            ((Geometry.Modeling.Cad.Ifc2x3.LocalPlacement)openingElement.ObjectPlacement).PlacementRelTo.RelativePlacement = axis2Placement3D;
                                                                                                                            if (relativePlacement.Location != null)
                                                                                                                            {
                                                                                                                                Geometry.Modeling.Cad.Ifc2x3.CartesianPoint cartesionPoint = new Geometry.Modeling.Cad.Ifc2x3.CartesianPoint();
                                                                                                                                // Each coordinate is converted and then rounded, as
                                                                                                                                // in the 2D copy of the part's placement.
                                                                                                                                cartesionPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement.Location.X), precision, false));
                                                                                                                                cartesionPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement.Location.Y), precision, false));
                                                                                                                                if (relativePlacement.Location.Dim == 3)
                                                                                                                                    cartesionPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement.Location.Z), precision, false));
                                                                                                                                // The point is stored on the parent placement built
                                                                                                                                // from the part, not on the opening's own
                                                                                                                                // RelativePlacement.
                                                                                                                                axis2Placement3D.Location = cartesionPoint;
                                                                                                                            }
                                                                                                                            // RefDirection is the local X direction of the 3D
                                                                                                                            // placement. A null value leaves it unset.
                                                                                                                            if (relativePlacement.RefDirection != null)
                                                                                                                            {
                                                                                                                                Geometry.Modeling.Cad.Ifc2x3.Direction direction = new Geometry.Modeling.Cad.Ifc2x3.Direction();
                                                                                                                                direction.DirectionRatios.Add(Math.Round(relativePlacement.RefDirection.X, precision, false));
                                                                                                                                direction.DirectionRatios.Add(Math.Round(relativePlacement.RefDirection.Y, precision, false));
                                                                                                                                if (relativePlacement.RefDirection.Dim == 3)
                                                                                                                                    direction.DirectionRatios.Add(Math.Round(relativePlacement.RefDirection.Z, precision, false));
                                                                                                                                axis2Placement3D.RefDirection = direction;
                                                                                                                            }
                                                                                                                            // Axis is copied only when present. When it is null,
                                                                                                                            // the output Axis stays unset, so no default Z
                                                                                                                            // direction is written.
                                                                                                                            if (relativePlacement.Axis != null)
                                                                                                                            {
                                                                                                                                // This is a separate Direction instance from the
                                                                                                                                // RefDirection one, so the two never share a
                                                                                                                                // DirectionRatios list.
                                                                                                                                Geometry.Modeling.Cad.Ifc2x3.Direction direction = new Geometry.Modeling.Cad.Ifc2x3.Direction();
                                                                                                                                direction.DirectionRatios.Add(Math.Round(relativePlacement.Axis.X, precision, false));
                                                                                                                                direction.DirectionRatios.Add(Math.Round(relativePlacement.Axis.Y, precision, false));
                                                                                                                                if (relativePlacement.Axis.Dim == 3)
                                                                                                                                    direction.DirectionRatios.Add(Math.Round(relativePlacement.Axis.Z, precision, false));
                                                                                                                                // This completes the parent placement copied from
                                                                                                                                // the part. The opening's own placement is filled
                                                                                                                                // later from its IfcLocalPlacement.
                                                                                                                                axis2Placement3D.Axis = direction;
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // Second case: the opening's parent is a spatial
                                                                        // container, meaning a site, a storey or a building.
                                                                        // Any other parent product type leaves
                                                                        // PlacementRelTo null.
                                                                        if (ifcProduct is Xbim.Ifc2x3.ProductExtension.IfcSite ||
                                                                            ifcProduct is Xbim.Ifc2x3.ProductExtension.IfcBuildingStorey ||
                                                                            ifcProduct is Xbim.Ifc2x3.ProductExtension.IfcBuilding)
                                                                        {
                                                                            // From here the lookups repeat the assembly branch
                                                                            // step for step: first the part's placement from
                                                                            // ifc.Placements, then its parent placement, then
                                                                            // the object that parent places.
                                                                            if (ifc.Placements.Count > 0)
                                                                            {
                                                                                if (ifc.Placements.ContainsKey(ifcPart.GlobalId))
                                                                                {
                                                                                    Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement _ifcPartPlacement =
                                                                                        ifc.Placements[ifcPart.GlobalId];
                                                                                    if (_ifcPartPlacement != null)
                                                                                    {
                                                                                        // Without a parent for the part, the container match
                                                                                        // cannot be made and PlacementRelTo stays null.
                                                                                        if (_ifcPartPlacement.PlacementRelTo != null)
                                                                                        {
                                                                                            if (_ifcPartPlacement.PlacementRelTo is Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement)
                                                                                            {
                                                                                                Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement localPlacement =
                                                                                                    (Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement)_ifcPartPlacement.PlacementRelTo;
                                                                                                // The part's parent placement must place an object
                                                                                                // before the dictionary lookups are made.
                                                                                                if (localPlacement.PlacesObject != null)
                                                                                                {
                                                                                                    if (ifc.PlacesObjects.ContainsKey(localPlacement.EntityLabel))
                                                                                                    {
                                                                                                        // Guards the first-entry reads below, as in the
                                                                                                        // assembly branch.
                                                                                                        if (ifc.PlacesObjects[localPlacement.EntityLabel].Count > 0)
                                                                                                        {
                                                                                                            if (ifc.Objects.ContainsKey(ifc.PlacesObjects[localPlacement.EntityLabel][0]))
                                                                                                            {
                                                                                                                // The part's parent must be a product so that it can
                                                                                                                // be compared by kind and by GlobalId.
                                                                                                                if (ifc.Objects[ifc.PlacesObjects[localPlacement.EntityLabel][0]] is Xbim.Ifc2x3.Kernel.IfcProduct)
                                                                                                                {
                                                                                                                    // Ifc2x3Product is the container the part is placed
                                                                                                                    // relative to.
                                                                                                                    Xbim.Ifc2x3.Kernel.IfcProduct Ifc2x3Product =
                                                                                                                        (Xbim.Ifc2x3.Kernel.IfcProduct)ifc.Objects[ifc.PlacesObjects[localPlacement.EntityLabel][0]];
                                                                                                                    // The two parents must be the same kind of container
                                                                                                                    // before their GlobalIds are compared: site with
                                                                                                                    // site, building with building, or storey with
                                                                                                                    // storey.
                                                                                                                    if ((Ifc2x3Product is Xbim.Ifc2x3.ProductExtension.IfcSite && ifcProduct is Xbim.Ifc2x3.ProductExtension.IfcSite) ||
                                                                                                                        (Ifc2x3Product is Xbim.Ifc2x3.ProductExtension.IfcBuilding && ifcProduct is Xbim.Ifc2x3.ProductExtension.IfcBuilding) ||
                                                                                                                        (Ifc2x3Product is Xbim.Ifc2x3.ProductExtension.IfcBuildingStorey && ifcProduct is Xbim.Ifc2x3.ProductExtension.IfcBuildingStorey))
                                                                                                                    {
                                                                                                                        // Equal GlobalIds mean the opening and the part sit
                                                                                                                        // in the same container. The opening's parent is
                                                                                                                        // then rebuilt from the part's relative placement,
                                                                                                                        // exactly as in the assembly branch.
                                                                                                                        if (Ifc2x3Product.GlobalId == ifcProduct.GlobalId)
                                                                                                                        {
                                                                                                                            ((Geometry.Modeling.Cad.Ifc2x3.LocalPlacement)openingElement.ObjectPlacement).PlacementRelTo = new Geometry.Modeling.Cad.Ifc2x3.LocalPlacement();
                                                                                                                            // The copy follows the type of the part's relative
                                                                                                                            // placement. A type other than 2D or 3D leaves the
                                                                                                                            // new PlacementRelTo without a RelativePlacement.
                                                                                                                            if (_ifcPartPlacement.RelativePlacement is Xbim.Ifc2x3.GeometryResource.IfcAxis2Placement2D)
                                                                                                                            {
                                                                                                                                Xbim.Ifc2x3.GeometryResource.IfcAxis2Placement2D relativePlacement =
                                                                                                                                    (Xbim.Ifc2x3.GeometryResource.IfcAxis2Placement2D)_ifcPartPlacement.RelativePlacement;
                                                                                                                                // The placement is attached before it is filled, so
                                                                                                                                // an empty 2D placement remains when Location and
                                                                                                                                // RefDirection are both absent.
                                                                                                                                Geometry.Modeling.Cad.Ifc2x3.Axis2Placement2D axis2Placement2D = new Geometry.Modeling.Cad.Ifc2x3.Axis2Placement2D();
                                                                                                                                ((Geometry.Modeling.Cad.Ifc2x3.LocalPlacement)openingElement.ObjectPlacement).PlacementRelTo.RelativePlacement = axis2Placement2D;
                                                                                                                                if (relativePlacement.Location != null)
                                                                                                                                {
                                                                                                                                    // Length values are converted and then rounded,
                                                                                                                                    // producing two or three coordinates depending on
                                                                                                                                    // Dim.
                                                                                                                                    Geometry.Modeling.Cad.Ifc2x3.CartesianPoint cartesionPoint = new Geometry.Modeling.Cad.Ifc2x3.CartesianPoint();
                                                                                                                                    cartesionPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement.Location.X), precision, false));
                                                                                                                                    cartesionPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement.Location.Y), precision, false));
                                                                                                                                    if (relativePlacement.Location.Dim == 3)
                                                                                                                                        cartesionPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement.Location.Z), precision, false));
                                                                                                                                    // The point belongs to the container-derived parent
                                                                                                                                    // placement.
                                                                                                                                    axis2Placement2D.Location = cartesionPoint;
                                                                                                                                }
                                                                                                                                // Directions are only rounded, because they carry no
                                                                                                                                // length unit.
                                                                                                                                if (relativePlacement.RefDirection != null)
                                                                                                                                {
                                                                                                                                    Geometry.Modeling.Cad.Ifc2x3.Direction direction = new Geometry.Modeling.Cad.Ifc2x3.Direction();
                                                                                                                                    direction.DirectionRatios.Add(Math.Round(relativePlacement.RefDirection.X, precision, false));
                                                                                                                                    direction.DirectionRatios.Add(Math.Round(relativePlacement.RefDirection.Y, precision, false));
                                                                                                                                    if (relativePlacement.RefDirection.Dim == 3)
                                                                                                                                        direction.DirectionRatios.Add(Math.Round(relativePlacement.RefDirection.Z, precision, false));
                                                                                                                                    axis2Placement2D.RefDirection = direction;
                                                                                                                                }
                                                                                                                            }
                                                                                                                            else if (_ifcPartPlacement.RelativePlacement is Xbim.Ifc2x3.GeometryResource.IfcAxis2Placement3D)
                                                                                                                            {
                                                                                                                                // The 3D copy adds the Axis direction to the
                                                                                                                                // Location and RefDirection handled in the 2D case.
                                                                                                                                Xbim.Ifc2x3.GeometryResource.IfcAxis2Placement3D relativePlacement =
                                                                                                                                    (Xbim.Ifc2x3.GeometryResource.IfcAxis2Placement3D)_ifcPartPlacement.RelativePlacement;
                                                                                                                                Geometry.Modeling.Cad.Ifc2x3.Axis2Placement3D axis2Placement3D = new Geometry.Modeling.Cad.Ifc2x3.Axis2Placement3D();
                                                                                                                                ((Geometry.Modeling.Cad.Ifc2x3.LocalPlacement)openingElement.ObjectPlacement).PlacementRelTo.RelativePlacement = axis2Placement3D;
                                                                                                                                // A missing Location leaves this parent placement
                                                                                                                                // with no point.
                                                                                                                                if (relativePlacement.Location != null)
                                                                                                                                {
                                                                                                                                    Geometry.Modeling.Cad.Ifc2x3.CartesianPoint cartesionPoint = new Geometry.Modeling.Cad.Ifc2x3.CartesianPoint();
                                                                                                                                    cartesionPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement.Location.X), precision, false));
                                                                                                                                    cartesionPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement.Location.Y), precision, false));
                                                                                                                                    if (relativePlacement.Location.Dim == 3)
                                                                                                                                        cartesionPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement.Location.Z), precision, false));
                                                                                                                                    axis2Placement3D.Location = cartesionPoint;
                                                                                                                                }
                                                                                                                                if (relativePlacement.RefDirection != null)
                                                                                                                                {
                                                                                                                                    Geometry.Modeling.Cad.Ifc2x3.Direction direction = new Geometry.Modeling.Cad.Ifc2x3.Direction();
                                                                                                                                    direction.DirectionRatios.Add(Math.Round(relativePlacement.RefDirection.X, precision, false));
                                                                                                                                    direction.DirectionRatios.Add(Math.Round(relativePlacement.RefDirection.Y, precision, false));
                                                                                                                                    if (relativePlacement.RefDirection.Dim == 3)
                                                                                                                                        direction.DirectionRatios.Add(Math.Round(relativePlacement.RefDirection.Z, precision, false));
                                                                                                                                    axis2Placement3D.RefDirection = direction;
                                                                                                                                }
                                                                                                                                // Axis and RefDirection each get their own Direction
                                                                                                                                // object, and either one may be missing
                                                                                                                                // independently of the other.
                                                                                                                                if (relativePlacement.Axis != null)
                                                                                                                                {
                                                                                                                                    Geometry.Modeling.Cad.Ifc2x3.Direction direction = new Geometry.Modeling.Cad.Ifc2x3.Direction();
                                                                                                                                    direction.DirectionRatios.Add(Math.Round(relativePlacement.Axis.X, precision, false));
                                                                                                                                    direction.DirectionRatios.Add(Math.Round(relativePlacement.Axis.Y, precision, false));
                                                                                                                                    if (relativePlacement.Axis.Dim == 3)
                                                                                                                                        direction.DirectionRatios.Add(Math.Round(relativePlacement.Axis.Z, precision, false));
                                                                                                                                    // Completes the container-derived parent. The
                                                                                                                                    // opening's own relative placement follows after
                                                                                                                                    // both branches.
                                                                                                                                    axis2Placement3D.Axis = direction;
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // The opening's own relative placement is copied
                                            // whether or not a parent was written above. It is
                                            // read from the opening's IfcLocalPlacement, not from
                                            // ifc.Placements. If it is neither 2D nor 3D, the
                                            // output LocalPlacement keeps no RelativePlacement.
                                            if (((Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement)ifcOpeningElement.ObjectPlacement).RelativePlacement is Xbim.Ifc2x3.GeometryResource.IfcAxis2Placement2D)
                                            {
                                                Xbim.Ifc2x3.GeometryResource.IfcAxis2Placement2D relativePlacement =
                                                    (Xbim.Ifc2x3.GeometryResource.IfcAxis2Placement2D)((Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement)ifcOpeningElement.ObjectPlacement).RelativePlacement;
                                                // The placement is assigned to RelativePlacement of
                                                // the opening's LocalPlacement, not to
                                                // PlacementRelTo, so it never overwrites the parent
                                                // built above.
                                                Geometry.Modeling.Cad.Ifc2x3.Axis2Placement2D axis2Placement2D = new Geometry.Modeling.Cad.Ifc2x3.Axis2Placement2D();
                                                ((Geometry.Modeling.Cad.Ifc2x3.LocalPlacement)openingElement.ObjectPlacement).RelativePlacement = axis2Placement2D;
                                                // Without a Location, the placement keeps only its
                                                // RefDirection, if that is present.
                                                if (relativePlacement.Location != null)
                                                {
                                                    // The point is built in X, Y order, with Z added
                                                    // only for Dim 3. Each value is converted and then
                                                    // rounded with precision.
                                                    Geometry.Modeling.Cad.Ifc2x3.CartesianPoint cartesianPoint = new Geometry.Modeling.Cad.Ifc2x3.CartesianPoint();
                                                    cartesianPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement.Location.X), precision, false));
                                                    cartesianPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement.Location.Y), precision, false));
                                                    if (relativePlacement.Location.Dim == 3)
                                                        cartesianPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement.Location.Z), precision, false));
                                                    axis2Placement2D.Location = cartesianPoint;
                                                }
                                                // RefDirection is rounded but not converted.
                                                if (relativePlacement.RefDirection != null)
                                                {
                                                    Geometry.Modeling.Cad.Ifc2x3.Direction direction = new Geometry.Modeling.Cad.Ifc2x3.Direction();
                                                    direction.DirectionRatios.Add(Math.Round(relativePlacement.RefDirection.X, precision, false));
                                                    direction.DirectionRatios.Add(Math.Round(relativePlacement.RefDirection.Y, precision, false));
                                                    if (relativePlacement.RefDirection.Dim == 3)
                                                        direction.DirectionRatios.Add(Math.Round(relativePlacement.RefDirection.Z, precision, false));
                                                    // This direction belongs to the opening's own
                                                    // placement, not to its parent.
                                                    axis2Placement2D.RefDirection = direction;
                                                }
                                            }
                                            else if (((Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement)ifcOpeningElement.ObjectPlacement).RelativePlacement is Xbim.Ifc2x3.GeometryResource.IfcAxis2Placement3D)
                                            {
                                                // The 3D branch copies Location, RefDirection and
                                                // Axis. Each of them is optional and is left unset
                                                // when null.
                                                Xbim.Ifc2x3.GeometryResource.IfcAxis2Placement3D relativePlacement =
                                                    (Xbim.Ifc2x3.GeometryResource.IfcAxis2Placement3D)((Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement)ifcOpeningElement.ObjectPlacement).RelativePlacement;
                                                // The placement is written to the opening's own
                                                // RelativePlacement, alongside any parent kept in
                                                // PlacementRelTo.
                                                Geometry.Modeling.Cad.Ifc2x3.Axis2Placement3D axis2Placement3D = new Geometry.Modeling.Cad.Ifc2x3.Axis2Placement3D();
                                                ((Geometry.Modeling.Cad.Ifc2x3.LocalPlacement)openingElement.ObjectPlacement).RelativePlacement = axis2Placement3D;
                                                if (relativePlacement.Location != null)
                                                {
                                                    // Uses the same convert-then-round sequence as the
                                                    // 2D branch. Dim decides whether Z is present.
                                                    Geometry.Modeling.Cad.Ifc2x3.CartesianPoint cartesianPoint = new Geometry.Modeling.Cad.Ifc2x3.CartesianPoint();
                                                    cartesianPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement.Location.X), precision, false));
                                                    cartesianPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement.Location.Y), precision, false));
                                                    if (relativePlacement.Location.Dim == 3)
                                                        cartesianPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(relativePlacement.Location.Z), precision, false));
                                                    axis2Placement3D.Location = cartesianPoint;
                                                }
                                                // RefDirection copies the local X direction ratios
                                                // without unit conversion.
                                                if (relativePlacement.RefDirection != null)
                                                {
                                                    Geometry.Modeling.Cad.Ifc2x3.Direction direction = new Geometry.Modeling.Cad.Ifc2x3.Direction();
                                                    direction.DirectionRatios.Add(Math.Round(relativePlacement.RefDirection.X, precision, false));
                                                    direction.DirectionRatios.Add(Math.Round(relativePlacement.RefDirection.Y, precision, false));
                                                    if (relativePlacement.RefDirection.Dim == 3)
                                                        direction.DirectionRatios.Add(Math.Round(relativePlacement.RefDirection.Z, precision, false));
                                                    axis2Placement3D.RefDirection = direction;
                                                }
                                                // Axis gives the local Z direction. It has its own
                                                // Direction instance, separate from the one used for
                                                // RefDirection.
                                                if (relativePlacement.Axis != null)
                                                {
                                                    Geometry.Modeling.Cad.Ifc2x3.Direction direction = new Geometry.Modeling.Cad.Ifc2x3.Direction();
                                                    direction.DirectionRatios.Add(Math.Round(relativePlacement.Axis.X, precision, false));
                                                    direction.DirectionRatios.Add(Math.Round(relativePlacement.Axis.Y, precision, false));
                                                    if (relativePlacement.Axis.Dim == 3)
                                                        direction.DirectionRatios.Add(Math.Round(relativePlacement.Axis.Z, precision, false));
                                                    axis2Placement3D.Axis = direction;
                                                }
                                            }
                                        }
                                    // Only an IfcProductDefinitionShape representation is
                                    // converted. A missing representation, or one of another kind,
                                    // leaves openingElement.Representation unset.
                                    if (ifcOpeningElement.Representation != null)
                                        if (ifcOpeningElement.Representation is Xbim.Ifc2x3.RepresentationResource.IfcProductDefinitionShape)
                                        {
                                            // The shape container is created even if it ends up
                                            // holding no representations.
                                            openingElement.Representation = new Geometry.Modeling.Cad.Ifc2x3.ProductDefinitionShape();
                                            // A null or empty Representations collection leaves
                                            // the output Representations at its default, so no
                                            // list is created for it.
                                            if (ifcOpeningElement.Representation.Representations != null)
                                                if (ifcOpeningElement.Representation.Representations.Count > 0)
                                                {
                                                    // The list is created only when there is at least
                                                    // one source representation. It can still stay empty
                                                    // if none of them converts.
                                                    openingElement.Representation.Representations = new List<Geometry.Modeling.Cad.Ifc2x3.Representation>();
                                                    // Representations are converted in source order.
                                                    foreach (Xbim.Ifc2x3.RepresentationResource.IfcRepresentation ifcRepresentation in ifcOpeningElement.Representation.Representations)
                                                    {
                                                        // Only IfcShapeRepresentation entries are converted.
                                                        // Other representation kinds, such as topology
                                                        // representations, are skipped.
                                                        if (ifcRepresentation is Xbim.Ifc2x3.RepresentationResource.IfcShapeRepresentation)
                                                        {
                                                            // GetShapeRepresentation receives the same ifc and
                                                            // precision that were used for the placements above.
                                                            Geometry.Modeling.Cad.Ifc2x3.ShapeRepresentation shapeRepresentation = GetShapeRepresentation((Xbim.Ifc2x3.RepresentationResource.IfcShapeRepresentation)ifcRepresentation, ifc, precision);
                                                            // A null result from GetShapeRepresentation is
                                                            // dropped rather than stored as a null entry.
                                                            if (shapeRepresentation != null)
                                                                openingElement.Representation.Representations.Add(shapeRepresentation);
                                                        }
                                                    }
                                                }
                                        }
                                    // The opening is added once its relation checks pass, even if
                                    // it has no placement or representation.
                                    result.Add(openingElement);
                                }
                            }
                        }
                    }
                }
                // The list may be empty when HasOpenings holds no relation that passes the checks.
                return result;
            }
            // Reached only when HasOpenings is null. Callers must tell this null apart from an
            // empty list.
            return null;
        }
    }
}
