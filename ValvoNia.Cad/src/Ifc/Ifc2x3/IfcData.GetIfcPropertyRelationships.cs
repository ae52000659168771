/*
 * Sorts each IFC 2x3 element it is given into one of two kinds. An element that aggregates other
 * objects is a container, and its valid parts are collected. Any other element is treated as a
 * part of its own. Each collected part is recorded in dictionaries shared across the partial class
 * (parts, objects, errors, buildingParts, partsRelAggregates, assemblyParts, placements and
 * placesObjects), and then ReadProperties, Setmat, Settype, CollectElementProfile, Setlayer and
 * CollectElementCovering run for it, each inside its own try block. The errors dictionary is the
 * gate: a part's data is read only while its flag there is false. Because parts is never cleared
 * here, the first call that claims a GlobalId keeps it for the rest of the run, so calls for the
 * same element must not repeat.
 */
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.MaterialResource;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.ProfileResource;
using Xbim.Ifc2x3.SharedComponentElements;
using Xbim.Ifc2x3.GeometricModelResource;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.Ifc2x3.TopologyResource;
using Xbim.IO;
using Xbim.Ifc2x3.ActorResource;
using Xbim.Ifc2x3.QuantityResource;
using Xbim.Ifc2x3.SharedBldgElements;
using Xbim.Ifc2x3.UtilityResource;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    internal partial class IfcData : Ifc.IfcData
    {
        /// <summary>
        /// Gathers properties, placement, type data, shapes and coverings for one element and the
        /// valid parts it aggregates, and records the parent–child links in the shared
        /// dictionaries. Passing null runs the method once for every entry in assemblies. Nothing
        /// happens unless the model has a project. Errors go to log, not to the caller, so one bad
        /// element never stops the import.
        /// </summary>
        private void GetIfcPropertyRelationships(IfcElement element = null)
        {
            if (model.IfcProject != null)
            {

                // This outer try catches whatever the inner try blocks do not, such as an
                // exception while the relationship dictionaries are being written. It logs that
                // exception under the element being handled, and the call simply ends.
                try
                {
                    // The null call only fans out. It does no recording of its own, so assemblies
                    // must already be filled before it runs.
                    if (element == null)
                    {
                        foreach (IfcElement nelement in assemblies.Values)
                        {
                            // Each recursive call has its own outer try. An exception for one
                            // element is logged under that element's GlobalId, and the loop goes
                            // on to the next entry.
                            GetIfcPropertyRelationships(nelement);
                        }

                        // Returning here stops the null case from falling into the per-element
                        // code below, which dereferences element on almost every line.
                        return;
                    }

                    // An element that aggregates other objects takes the aggregation walk.
                    // Any other element is handled on its own in the else branch.
                    if (element.IsDecomposedBy != null && element.IsDecomposedBy.Any())
                    {
                        // IsDecomposedBy lists the aggregations in which this element is the
                        // whole. An element whose aggregations yield no collected parts still gets
                        // the "Found no related objects" log line.
                        if (element.IsDecomposedBy != null)
                        {

                            // found becomes true only when at least one part passes the errors
                            // gate and has its data read. Having members is not enough. For
                            // example, a container whose only members are two IfcFastener objects
                            // leaves found false, because fasteners fail IfcValidElement and are
                            // never claimed.
                            bool found = false;
                            foreach (IfcRelAggregates rel in element.IsDecomposedBy)
                            {
                                // A relationship with no relating object is skipped without a log
                                // line.
                                if (rel.RelatingObject != null)
                                {
                                    // Only relationships whose whole is this element, compared by
                                    // GlobalId rather than by reference, are walked. A
                                    // relationship whose relating object has a different GlobalId
                                    // contributes nothing.
                                    if (rel.RelatingObject.GlobalId == element.GlobalId)
                                    {
                                        // A relationship with a null or empty member list is
                                        // skipped, and it does not affect found.
                                        if (rel.RelatedObjects != null && rel.RelatedObjects.Count > 0)
                                        {
                                            foreach (IfcObject oo in rel.RelatedObjects)
                                            {
                                                // Objects that are not IfcElement skip the claim
                                                // step. They still reach the errors check further
                                                // down, where the missing entry sends them to the
                                                // branch that marks them as errors.
                                                if (oo is IfcElement)
                                                {
                                                    // Invalid members, such as element components and
                                                    // openings, are not claimed. With no errors entry,
                                                    // they fall through to the same error-marking branch
                                                    // below, unless they are an IfcFastener.
                                                    if (IfcValidElement((IfcElement)oo))
                                                    {

                                                        // parts acts as the claim registry. A part
                                                        // is linked to only the first container that reaches
                                                        // it, so the order of assemblies decides which parent
                                                        // wins when a part sits in two aggregations.
                                                        if (!parts.ContainsKey(oo.GlobalId))
                                                        {

                                                            // Only the first parent is kept for a part. Later
                                                            // containers never reach this point for it, because
                                                            // the parts check above turns them away.
                                                            if (!partsRelAggregates.ContainsKey(oo.GlobalId))
                                                            {
                                                                // Maps each part to its parent GlobalId. This is the
                                                                // reverse of assemblyParts, which lists the
                                                                // parts under each parent.
                                                                partsRelAggregates.Add(oo.GlobalId, element.GlobalId);
                                                            }
                                                            // The list for a container is created only when its
                                                            // first part is claimed. A container whose members
                                                            // are all invalid or already claimed gets no
                                                            // assemblyParts entry at all.
                                                            if (!assemblyParts.ContainsKey(element.GlobalId))
                                                            {
                                                                assemblyParts.Add(element.GlobalId, new List<IfcGloballyUniqueId>());
                                                            }
                                                            // The list lookup is a linear scan. It keeps a part
                                                            // from being listed twice under the same container
                                                            // when the container holds several relationships
                                                            // that name it.
                                                            if (!assemblyParts[element.GlobalId].Contains(oo.GlobalId))
                                                            {
                                                                assemblyParts[element.GlobalId].Add(oo.GlobalId);
                                                            }


                                                            // This adds the part to parts, the registry the
                                                            // claim check consults. From now on any other
                                                            // container, or a standalone call for the same
                                                            // GlobalId, is treated as a second aggregation.
                                                            if (!parts.ContainsKey(oo.GlobalId))
                                                            {
                                                                parts.Add(oo.GlobalId, (IfcElement)oo);
                                                            }

                                                            // objects holds the same instance as parts, typed as
                                                            // IfcObject, so that code needing only the object
                                                            // level can look it up there.
                                                            if (!objects.ContainsKey(oo.GlobalId))
                                                            {
                                                                objects.Add(oo.GlobalId, oo);
                                                            }

                                                            // A false flag clears the part for the data-reading
                                                            // block that follows in this same loop pass.
                                                            if (!errors.ContainsKey(oo.GlobalId))
                                                            {
                                                                errors.Add(oo.GlobalId, false);
                                                            }

                                                            // buildingParts is a subset of parts that holds only
                                                            // IfcBuildingElement subtypes. Other valid elements
                                                            // appear in parts and objects but not here.
                                                            if (oo is IfcBuildingElement)
                                                            {
                                                                if (!buildingParts.ContainsKey(oo.GlobalId))
                                                                {
                                                                    buildingParts.Add(oo.GlobalId, (IfcBuildingElement)oo);
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // This branch runs when an earlier container, an
                                                            // earlier standalone call, or an earlier call for
                                                            // this same container has already claimed the part.
                                                            // Processing one container twice therefore flags
                                                            // every one of its parts.
                                                            log += "'" + oo.GlobalId.ToString() + " *****Something is wrong, object is part of two aggregations'" + Environment.NewLine;

                                                            // The flag becomes true whether or not an entry
                                                            // exists. A part whose data was already read under
                                                            // its first container is still marked as an error
                                                            // from this point on.
                                                            if (!errors.ContainsKey(oo.GlobalId))
                                                            {
                                                                errors.Add(oo.GlobalId, true);
                                                            }
                                                            else
                                                            {
                                                                errors[oo.GlobalId] = true;
                                                            }
                                                        }
                                                    }
                                                }

                                                // Worked cases: a newly claimed part has errors
                                                // false and a parts entry, so its data is read. A
                                                // part flagged as in two aggregations stops at the
                                                // false check. An opening element has no errors
                                                // entry, so it goes to the else branch and is marked
                                                // true there.
                                                if (errors.ContainsKey(oo.GlobalId))
                                                {
                                                    if (errors[oo.GlobalId] == false)
                                                    {

                                                        if (parts.ContainsKey(oo.GlobalId))
                                                        {
                                                            // found is set before any read is attempted. A
                                                            // container whose only part throws in every step
                                                            // still counts as having found a related object.
                                                            found = true;
                                                            IfcElement elementPart = (IfcElement)oo;
                                                            try
                                                            {
                                                                // The guard checks only for null. An empty property
                                                                // collection still leads to a ReadProperties call.
                                                                if (((IfcObject)elementPart).IsDefinedByProperties != null)
                                                                {
                                                                    ReadProperties(elementPart);
                                                                }
                                                            }
                                                            catch (Exception ex)
                                                            {

                                                                log += "'" + elementPart.GlobalId.ToString() + " ERROR ReadProperties: '" + Environment.NewLine;
                                                                log += ex.GetType().ToString() + Environment.NewLine + ex.Message + Environment.NewLine;
                                                            }

                                                            try
                                                            {
                                                                // The placement data goes into two dictionaries.
                                                                // placements maps the part's GlobalId to its
                                                                // IfcLocalPlacement, or to null when there is no
                                                                // usable placement. placesObjects groups part
                                                                // GlobalIds under an entity label.
                                                                if (((IfcProduct)elementPart).ObjectPlacement != null)
                                                                {
                                                                    if (((IfcProduct)elementPart).ObjectPlacement is IfcLocalPlacement)
                                                                    {
                                                                        // If an entry already exists, it is kept. The
                                                                        // placement recorded first for a GlobalId stays in
                                                                        // place.
                                                                        if (!placements.ContainsKey(elementPart.GlobalId))
                                                                        {
                                                                            placements.Add(elementPart.GlobalId, (IfcLocalPlacement)((IfcProduct)elementPart).ObjectPlacement);
                                                                        }

                                                                        // placesObjects groups elements by the entity
                                                                        // label of the placement they share. Two parts that
                                                                        // reference the same placement object end up in one
                                                                        // list.
                                                                        if (!placesObjects.ContainsKey(((IfcProduct)elementPart).ObjectPlacement.EntityLabel))
                                                                        {
                                                                            // Example: parts P1 and P2 that both reference the
                                                                            // placement labelled 120 end up as
                                                                            // placesObjects[120] = [P1, P2], so they can be
                                                                            // handled as one group.
                                                                            placesObjects.Add(((IfcProduct)elementPart).ObjectPlacement.EntityLabel, new List<IfcGloballyUniqueId>());
                                                                        }

                                                                        if (!placesObjects[((IfcProduct)elementPart).ObjectPlacement.EntityLabel].Contains(elementPart.GlobalId))
                                                                        {
                                                                            placesObjects[((IfcProduct)elementPart).ObjectPlacement.EntityLabel].Add(elementPart.GlobalId);
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // A placement that is present but is not an
                                                                        // IfcLocalPlacement is recorded as null, exactly
                                                                        // like a missing placement. Code reading placements
                                                                        // cannot tell the two cases apart.
                                                                        if (!placements.ContainsKey(elementPart.GlobalId))
                                                                        {
                                                                            placements.Add(elementPart.GlobalId, null);
                                                                        }

                                                                        // Without a local placement, the part is grouped
                                                                        // under its own entity label. Entity labels are
                                                                        // unique within a model, so this gives it a group of
                                                                        // one that no shared placement can join.
                                                                        if (!placesObjects.ContainsKey(elementPart.EntityLabel))
                                                                        {
                                                                            placesObjects.Add(elementPart.EntityLabel, new List<IfcGloballyUniqueId>());
                                                                        }

                                                                        if (!placesObjects[elementPart.EntityLabel].Contains(elementPart.GlobalId))
                                                                        {
                                                                            placesObjects[elementPart.EntityLabel].Add(elementPart.GlobalId);
                                                                        }
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // Example: a part labelled 300 with no placement
                                                                    // gives placements[id] = null and placesObjects[300]
                                                                    // = [id].
                                                                    if (!placements.ContainsKey(elementPart.GlobalId))
                                                                    {
                                                                        placements.Add(elementPart.GlobalId, null);
                                                                    }

                                                                    if (!placesObjects.ContainsKey(elementPart.EntityLabel))
                                                                    {
                                                                        placesObjects.Add(elementPart.EntityLabel, new List<IfcGloballyUniqueId>());
                                                                    }

                                                                    if (!placesObjects[elementPart.EntityLabel].Contains(elementPart.GlobalId))
                                                                    {
                                                                        placesObjects[elementPart.EntityLabel].Add(elementPart.GlobalId);
                                                                    }
                                                                }
                                                            }
                                                            catch (Exception ex)
                                                            {

                                                                // This message reports the part's GlobalId, so a
                                                                // placement failure is attributed to the part
                                                                // itself.
                                                                log += "'" + elementPart.GlobalId.ToString() + " ERROR: ObjectPlacement '" + Environment.NewLine;
                                                                log += ex.GetType().ToString() + Environment.NewLine + ex.Message + Environment.NewLine;
                                                            }

                                                            try
                                                            {
                                                                // Setmat is gated on HasAssociations. Its failures
                                                                // are logged with the text
                                                                // GetPsetCustomBuiltInPropertys, so search the log
                                                                // for that text, not Setmat, to find material
                                                                // errors.
                                                                if (((IfcObjectDefinition)elementPart).HasAssociations != null)
                                                                {
                                                                    Setmat(elementPart);
                                                                }
                                                            }
                                                            catch (Exception ex)
                                                            {

                                                                log += "'" + elementPart.GlobalId.ToString() + " ERROR GetPsetCustomBuiltInPropertys: '" + Environment.NewLine;
                                                                log += ex.GetType().ToString() + Environment.NewLine + ex.Message + Environment.NewLine;
                                                            }

                                                            try
                                                            {
                                                                // Settype is gated only on IsDefinedBy being
                                                                // non-null. The check does not ensure that a type
                                                                // relationship is actually present.
                                                                if (((IfcObject)elementPart).IsDefinedBy != null)
                                                                {
                                                                    Settype(elementPart);
                                                                }
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                                log += "'" + elementPart.GlobalId.ToString() + " ERROR Settype: " + Environment.NewLine;
                                                                log += ex.GetType().ToString() + Environment.NewLine + ex.Message + Environment.NewLine;
                                                            }

                                                            try
                                                            {
                                                                if (((IfcProduct)elementPart).Representation != null)
                                                                {
                                                                    // CollectElementProfile and Setlayer are both called for
                                                                    // the same representation. Each is guarded on its
                                                                    // own, so one shape path failing does not stop the
                                                                    // other. Both log under the same label.
                                                                    CollectElementProfile(elementPart);
                                                                }
                                                            }
                                                            catch (Exception ex)
                                                            {

                                                                log += "'" + elementPart.GlobalId.ToString() + " ERROR TriangleSurface: " + Environment.NewLine;
                                                                log += ex.GetType().ToString() + Environment.NewLine + ex.Message + Environment.NewLine;
                                                            }

                                                            try
                                                            {
                                                                if (((IfcProduct)elementPart).Representation != null)
                                                                {
                                                                    Setlayer(elementPart);
                                                                }
                                                            }
                                                            catch (Exception ex)
                                                            {

                                                                log += "'" + elementPart.GlobalId.ToString() + " ERROR TriangleSurface: " + Environment.NewLine;
                                                                log += ex.GetType().ToString() + Environment.NewLine + ex.Message + Environment.NewLine;
                                                            }


                                                            try
                                                            {
                                                                // CollectElementCovering runs last, after the shape
                                                                // steps, and is guarded on HasCoverings being
                                                                // non-null.
                                                                if (elementPart.HasCoverings != null)
                                                                {
                                                                    CollectElementCovering(elementPart);
                                                                }
                                                            }
                                                            catch (Exception ex)
                                                            {

                                                                log += "'" + elementPart.GlobalId.ToString() + " ERROR when getting Coverings: " + Environment.NewLine;
                                                                log += ex.GetType().ToString() + Environment.NewLine + ex.Message + Environment.NewLine;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // This branch is reached when the errors flag is
                                                            // false but parts has no entry for the GlobalId.
                                                            bool writeWarning = true;

                                                            if (oo is IfcElementComponent)
                                                            {

                                                                // These are exact type comparisons. A subtype of
                                                                // IfcFastener other than the two listed still writes
                                                                // the warning.
                                                                if ((oo.GetType() == typeof(IfcFastener)) ||
                                                                    (oo.GetType() == typeof(IfcMechanicalFastener)))
                                                                {
                                                                    writeWarning = false;
                                                                }

                                                            }

                                                            if (writeWarning)
                                                            {
                                                                log += "'" + oo.GlobalId.ToString() + " *************WARNING: GUID NOT PARSED " +
                                                                        oo.GetType().ToString() + "'" + Environment.NewLine;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Members without an errors entry are marked true
                                                    // here, unless they are an IfcFastener, so fasteners
                                                    // leave no errors entry at all. Add throws if the
                                                    // key appeared meanwhile, and the outer catch then
                                                    // logs that exception under the container.
                                                    if (!(oo is IfcFastener))
                                                    {
                                                        errors.Add(oo.GlobalId, true);
                                                    }
                                                }

                                            }
                                        }
                                    }
                                }
                            }

                            // This line is written once per container, after all of its
                            // relationships have been walked.
                            if (found == false) log += "'" + element.GlobalId.ToString() + " Found no related objects: " + Environment.NewLine;
                        }
                    }
                    else
                    {
                        // A standalone element that fails IfcValidElement is not claimed and gets
                        // no errors entry from here.
                        if (IfcValidElement(element))
                        {

                            if (!parts.ContainsKey(element.GlobalId))
                            {

                                if (!partsRelAggregates.ContainsKey(element.GlobalId))
                                {
                                    // The parent of a standalone element is set to its own
                                    // GlobalId. Code reading partsRelAggregates cannot tell a
                                    // standalone element from a part just by seeing a missing
                                    // entry.
                                    partsRelAggregates.Add(element.GlobalId, element.GlobalId);
                                }

                                // The standalone element is listed as its own single part. Code
                                // that walks assemblyParts sees it as an assembly of one, just
                                // like a real container.
                                if (!assemblyParts.ContainsKey(element.GlobalId))
                                {
                                    assemblyParts.Add(element.GlobalId, new List<IfcGloballyUniqueId>());
                                }

                                if (!assemblyParts[element.GlobalId].Contains(element.GlobalId))
                                {
                                    assemblyParts[element.GlobalId].Add(element.GlobalId);
                                }

                                if (!parts.ContainsKey(element.GlobalId))
                                {
                                    parts.Add(element.GlobalId, element);
                                }

                                if (!objects.ContainsKey(element.GlobalId))
                                {
                                    objects.Add(element.GlobalId, element);
                                }

                                if (!errors.ContainsKey(element.GlobalId))
                                {
                                    errors.Add(element.GlobalId, false);
                                }

                                // As in the aggregation walk, only IfcBuildingElement subtypes
                                // enter buildingParts.
                                if (element is IfcBuildingElement)
                                {
                                    if (!buildingParts.ContainsKey(element.GlobalId))
                                    {
                                        buildingParts.Add(element.GlobalId, (IfcBuildingElement)element);
                                    }
                                }

                            }
                            else
                            {
                                // Example: assemblies holds container C and its member P, and P
                                // has no decomposition of its own. Whichever of the two is
                                // processed second finds P already in parts, so P ends with errors
                                // true either way.
                                log += "'" + element.GlobalId.ToString() + " *****Something is wrong, object is part of two aggregations'" + Environment.NewLine;

                                if (!errors.ContainsKey(element.GlobalId))
                                {
                                    errors.Add(element.GlobalId, true);
                                }
                                else
                                {
                                    errors[element.GlobalId] = true;
                                }
                            }
                        }

                        // A standalone element that has no errors entry makes this lookup throw.
                        // The outer catch then logs that exception under the element's GlobalId.
                        if (errors[element.GlobalId] == false)
                        {
                            if (parts.ContainsKey(element.GlobalId))
                            {
                                // From here on, the steps match the per-part steps of the
                                // aggregation walk, with the same guards and log texts. A change
                                // to one copy usually needs the same change in the other.
                                var elementPart = element;
                                try
                                {
                                    if (((IfcObject)elementPart).IsDefinedByProperties != null)
                                    {
                                        ReadProperties(elementPart);
                                    }
                                }
                                catch (Exception ex)
                                {

                                    log += "'" + elementPart.GlobalId.ToString() + " ERROR ReadProperties: '" + Environment.NewLine;
                                    log += ex.GetType().ToString() + Environment.NewLine + ex.Message + Environment.NewLine;
                                }

                                try
                                {
                                    // Placement follows the same rules as for aggregated parts: a
                                    // local placement groups the element under the placement's
                                    // label, and any other placement, or none, groups it under its
                                    // own label with a null placement.
                                    if (((IfcProduct)elementPart).ObjectPlacement != null)
                                    {
                                        if (((IfcProduct)elementPart).ObjectPlacement is IfcLocalPlacement)
                                        {
                                            if (!placements.ContainsKey(elementPart.GlobalId))
                                            {
                                                placements.Add(elementPart.GlobalId, (IfcLocalPlacement)((IfcProduct)elementPart).ObjectPlacement);
                                            }

                                            if (!placesObjects.ContainsKey(((IfcProduct)elementPart).ObjectPlacement.EntityLabel))
                                            {
                                                placesObjects.Add(((IfcProduct)elementPart).ObjectPlacement.EntityLabel, new List<IfcGloballyUniqueId>());
                                            }

                                            if (!placesObjects[((IfcProduct)elementPart).ObjectPlacement.EntityLabel].Contains(elementPart.GlobalId))
                                            {
                                                placesObjects[((IfcProduct)elementPart).ObjectPlacement.EntityLabel].Add(elementPart.GlobalId);
                                            }
                                        }
                                        else
                                        {
                                            if (!placements.ContainsKey(elementPart.GlobalId))
                                            {
                                                placements.Add(elementPart.GlobalId, null);
                                            }

                                            if (!placesObjects.ContainsKey(elementPart.EntityLabel))
                                            {
                                                placesObjects.Add(elementPart.EntityLabel, new List<IfcGloballyUniqueId>());
                                            }

                                            if (!placesObjects[elementPart.EntityLabel].Contains(elementPart.GlobalId))
                                            {
                                                placesObjects[elementPart.EntityLabel].Add(elementPart.GlobalId);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (!placements.ContainsKey(elementPart.GlobalId))
                                        {
                                            placements.Add(elementPart.GlobalId, null);
                                        }

                                        if (!placesObjects.ContainsKey(elementPart.EntityLabel))
                                        {
                                            placesObjects.Add(elementPart.EntityLabel, new List<IfcGloballyUniqueId>());
                                        }

                                        if (!placesObjects[elementPart.EntityLabel].Contains(elementPart.GlobalId))
                                        {
                                            placesObjects[elementPart.EntityLabel].Add(elementPart.GlobalId);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {

                                    log += "'" + element.GlobalId.ToString() + " ERROR: ObjectPlacement '" + Environment.NewLine;
                                    log += ex.GetType().ToString() + Environment.NewLine + ex.Message + Environment.NewLine;
                                }

                                try
                                {
                                    // The log label GetPsetCustomBuiltInPropertys again marks a
                                    // failure in Setmat.
                                    if (((IfcObjectDefinition)elementPart).HasAssociations != null)
                                    {
                                        Setmat(elementPart);
                                    }
                                }
                                catch (Exception ex)
                                {

                                    log += "'" + elementPart.GlobalId.ToString() + " ERROR GetPsetCustomBuiltInPropertys: '" + Environment.NewLine;
                                    log += ex.GetType().ToString() + Environment.NewLine + ex.Message + Environment.NewLine;
                                }

                                try
                                {
                                    if (((IfcObject)elementPart).IsDefinedBy != null)
                                    {
                                        Settype(elementPart);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    log += "'" + elementPart.GlobalId.ToString() + " ERROR Settype: " + Environment.NewLine;
                                    log += ex.GetType().ToString() + Environment.NewLine + ex.Message + Environment.NewLine;
                                }

                                try
                                {
                                    // CollectElementProfile and Setlayer each have their own guard
                                    // here as well, so a failure in one does not skip the other.
                                    if (((IfcProduct)elementPart).Representation != null)
                                    {
                                        CollectElementProfile(elementPart);
                                    }
                                }
                                catch (Exception ex)
                                {

                                    log += "'" + elementPart.GlobalId.ToString() + " ERROR TriangleSurface: " + Environment.NewLine;
                                    log += ex.GetType().ToString() + Environment.NewLine + ex.Message + Environment.NewLine;
                                }

                                try
                                {
                                    if (((IfcProduct)elementPart).Representation != null)
                                    {
                                        Setlayer(elementPart);
                                    }
                                }
                                catch (Exception ex)
                                {

                                    log += "'" + elementPart.GlobalId.ToString() + " ERROR TriangleSurface: " + Environment.NewLine;
                                    log += ex.GetType().ToString() + Environment.NewLine + ex.Message + Environment.NewLine;
                                }

                                try
                                {
                                    if (elementPart.HasCoverings != null)
                                    {
                                        CollectElementCovering(elementPart);
                                    }
                                }
                                catch (Exception ex)
                                {

                                    log += "'" + elementPart.GlobalId.ToString() + " ERROR when getting Coverings: " + Environment.NewLine;
                                    log += ex.GetType().ToString() + Environment.NewLine + ex.Message + Environment.NewLine;
                                }
                            }
                            else
                            {
                                // This warning path is reached only when the flag is false but
                                // parts has no entry for the element.
                                bool writeWarning = true;

                                if (element is IfcElementComponent)
                                {

                                    // Only these two exact types skip the warning. Other element
                                    // components still log it.
                                    if ((element.GetType() == typeof(IfcFastener)) ||
                                        (element.GetType() == typeof(IfcMechanicalFastener)))
                                    {
                                        writeWarning = false;
                                    }

                                }

                                if (writeWarning)
                                {
                                    log += "'" + element.GlobalId.ToString() + " *************WARNING: GUID NOT PARSED " +
                                            element.GetType().ToString() + "'" + Environment.NewLine;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {

                    // This logs any exception not caught by the inner blocks, including ones from
                    // the dictionary writes.
                    log += "'" + element.GlobalId.ToString() + " ERROR: GetIfcRelAggregatesPropertys '" + Environment.NewLine;
                    log += ex.GetType().ToString() + Environment.NewLine + ex.Message + Environment.NewLine;
                }
            }

        }

        /// <summary>
        /// The elements parsed as parts: element components (fasteners, accessories) and openings
        /// carry no part of their own and are not parsed.
        /// </summary>
        private bool IfcValidElement(IfcElement element)
        {
            // Because these are type tests, every subtype of IfcElementComponent and of
            // IfcFeatureElementSubtraction is also rejected. This is why fasteners never get a
            // parts entry and reach the fastener-specific branches above. A null element returns
            // false.
            return element != null
                && !(element is Xbim.Ifc2x3.SharedComponentElements.IfcElementComponent)
                && !(element is IfcFeatureElementSubtraction);
        }
    }
}
