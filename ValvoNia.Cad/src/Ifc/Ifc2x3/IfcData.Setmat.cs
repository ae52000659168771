/*
 * Fills three lookup maps keyed by an element's GlobalId: its single material, its element type
 * and the presentation layer of its shape. Each method starts from the element's relation or
 * representation collections, confirms that the relation or layer really lists the element or its
 * representation, and then stores the result. All three check the map before scanning and again
 * just before Add, so repeated calls on the same element keep the first stored value and never add
 * a key twice. The methods share only the materials, elementTypes and layers maps, and they can be
 * called in any order.
 */
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.MaterialResource;
using Xbim.Ifc2x3.PresentationOrganizationResource;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.ProfileResource;
using Xbim.Ifc2x3.QuantityResource;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.Ifc2x3.TopologyResource;
using Xbim.Ifc2x3.UtilityResource;
// Ifc2x3 only
using ifc = Xbim.Ifc2x3;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    internal partial class IfcData : Cad.Ifc.IfcData
    {
        /// <summary>
        /// Caches the material of e in materials, keyed by GlobalId. Only a relation whose
        /// RelatingMaterial is a single IfcMaterial is stored; layer sets and lists leave e without
        /// an entry, so a later call scans its associations again.
        /// </summary>
        private void Setmat(ifc.ProductExtension.IfcElement e)
        {
            if (e != null)
            {
                // A null element or a null association collection returns without touching
                // materials.
                if (e.HasAssociations != null)
                {
                    // An element already in materials is skipped, so only the first material found for
                    // it ever counts.
                    if (!materials.ContainsKey(e.GlobalId))
                    {
                        // Associations are visited in order, and the scan continues after a match.
                        // A later IfcRelAssociatesMaterial can therefore still supply an
                        // IfcMaterial when an earlier one held a layer set or list.
                        foreach (var ass in e.HasAssociations)
                        {
                            if (ass is ifc.ProductExtension.IfcRelAssociatesMaterial mat)
                            {
                                if (mat.RelatedObjects != null)
                                {
                                    if (mat.RelatedObjects.Count > 0)
                                    {
                                        if (mat.RelatingMaterial != null)
                                        {
                                            foreach (var o in mat.RelatedObjects)
                                            {
                                                // Matching is by GlobalId, not by reference, so the
                                                // relation must name this element. For example, a
                                                // relation listing walls A and B stores nothing for
                                                // wall C.
                                                if (o.GlobalId == e.GlobalId)
                                                {
                                                    if (mat.RelatingMaterial is ifc.MaterialResource.IfcMaterial m)
                                                    {
                                                        // The map is checked again because the outer loop
                                                        // keeps running after a store, and a second
                                                        // single-material relation would otherwise call Add
                                                        // with a key already present.
                                                        if (!materials.ContainsKey(e.GlobalId))
                                                        {
                                                            materials.Add(e.GlobalId, m);
                                                        }
                                                    }
                                                    // Ends the scan of this relation's objects once e is
                                                    // found, whether or not a material was stored.
                                                    break;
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
        /// <summary>
        /// Caches the element type of e in elementTypes from its first IfcRelDefinesByType relation that
        /// lists e.
        /// </summary>
        private void Settype(ifc.ProductExtension.IfcElement e)
        {
            if (e != null)
            {
                if (e.IsDefinedBy != null)
                {
                    // An element that already has a type is skipped, so its first matching
                    // relation decides the type.
                    if (!elementTypes.ContainsKey(e.GlobalId))
                    {
                        foreach (var ass in e.IsDefinedBy)
                        {
                            if (ass is ifc.Kernel.IfcRelDefinesByType ref2)
                            {
                                if (ref2.RelatedObjects != null)
                                {
                                    if (ref2.RelatedObjects.Count > 0)
                                    {
                                        if (ref2.RelatingType != null)
                                        {
                                            // The related objects are compared to e by GlobalId,
                                            // so a type relation that does not list e adds
                                            // nothing.
                                            foreach (var o in ref2.RelatedObjects)
                                            {
                                                if (o.GlobalId == e.GlobalId)
                                                {
                                                    // This second check keeps a later
                                                    // IfcRelDefinesByType that also lists e from calling
                                                    // Add on an existing key.
                                                    if (!elementTypes.ContainsKey(e.GlobalId))
                                                    {
                                                        // The cast requires RelatingType to be an
                                                        // IfcElementType. Any other type object makes it
                                                        // throw InvalidCastException, which leaves the map
                                                        // unchanged.
                                                        elementTypes.Add(e.GlobalId, (ifc.ProductExtension.IfcElementType)ref2.RelatingType);
                                                    }
                                                    break;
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

        /// <summary>
        /// Caches in layers the presentation layer that holds the first shape representation of e.
        /// </summary>
        private void Setlayer(ifc.ProductExtension.IfcElement e)
        {
            if (e != null)
            {
                if (e.Representation != null)
                {
                    // An element with a cached layer is skipped, so the first layer found for it
                    // stays.
                    if (!layers.ContainsKey(e.GlobalId))
                    {
                        if (e.Representation is IfcProductDefinitionShape pd)
                        {
                            if (pd.Representations != null)
                            {
                                // Only the first IfcShapeRepresentation is examined. A null
                                // LayerAssignments breaks out of the loop, and the return after
                                // its assignments ends the method even when no layer matched.
                                foreach (var r in pd.Representations)
                                {
                                    if (r is ifc.RepresentationResource.IfcShapeRepresentation rs)
                                    {
                                        if (rs.LayerAssignments == null)
                                        {
                                            break;
                                        }
                                        // The explicit type in this foreach casts each assignment
                                        // to IfcPresentationLayerAssignment.
                                        foreach (ifc.PresentationOrganizationResource.IfcPresentationLayerAssignment l in rs.LayerAssignments)
                                        {
                                            if (l.AssignedItems != null)
                                            {
                                                foreach (var item in l.AssignedItems)
                                                {
                                                    if (item is ifc.RepresentationResource.IfcShapeRepresentation ii)
                                                    {
                                                        // Entity labels identify instances within the model,
                                                        // so equal labels confirm that the assignment really
                                                        // lists this representation.
                                                        if (ii.EntityLabel == r.EntityLabel)
                                                        {
                                                            if (!layers.ContainsKey(e.GlobalId))
                                                            {
                                                                layers.Add(e.GlobalId, l);
                                                            }
                                                            // Stops scanning this assignment's items. Later
                                                            // assignments are still visited, but the ContainsKey
                                                            // check keeps the first layer stored.
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        return;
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
