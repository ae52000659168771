/*
 * Walks the aggregation tree of an IFC 2x3 model depth-first, starting at the project, and
 * registers each child whose exact type is IfcSite, IfcBuilding, IfcBuildingStorey or IfcSpace.
 * Each registered child goes into a type-specific dictionary keyed by GlobalId, into the shared
 * objects dictionary, and into a map from the child to the GlobalId of its aggregating parent. For
 * each registered child the walk then reads its properties, records its local placement both by
 * product and by placement entity label, and recurses into the child's own decompositions. All
 * results go into fields of the partial class, so they accumulate across calls. Errors are
 * appended to the log string instead of being thrown.
 */
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.UtilityResource;
using System;
using System.Collections.Generic;


namespace ValvoNia.Cad.Ifc.Ifc2x3 {
    internal partial class IfcData : ValvoNia.Cad.Ifc.IfcData {
        /// <summary>
        /// Calling with no argument starts the walk at the project; each recursive call passes one
        /// registered child as the new parent.
        /// </summary>
        private void CollectDecomposition(IfcObject parent = null)
        {
            // With no project there is no root, so nothing is collected and the dictionaries keep
            // whatever they already held.
            if (model.IfcProject == null)
                return;

            try
            {
                if (parent == null)
                    parent = model.IfcProject;

                if (parent.IsDecomposedBy == null)
                    return;

                foreach (IfcRelDecomposes relation in parent.IsDecomposedBy)
                {
                    // Any decomposition that is not an IfcRelAggregates is skipped, so the rest
                    // of this parent's relations are still walked.
                    IfcRelAggregates aggregates = relation as IfcRelAggregates;
                    if (aggregates == null || aggregates.RelatingObject == null)
                        continue;
                    // Only a relation whose relating object has this parent's GlobalId is used, so
                    // an inverse entry pointing at another object contributes no children.
                    if (aggregates.RelatingObject.GlobalId != parent.GlobalId)
                        continue;
                    if (aggregates.RelatedObjects == null || aggregates.RelatedObjects.Count <= 0)
                        continue;

                    foreach (IfcObjectDefinition definition in aggregates.RelatedObjects)
                    {
                        // This cast throws if a related definition is not an IfcObject; the outer
                        // handler then logs it and abandons every remaining relation and child of
                        // this parent.
                        IfcObject child = (IfcObject)definition;
                        IfcGloballyUniqueId childId = child.GlobalId;

                        // The GetType comparison matches the exact class only, so a subclass of
                        // IfcSite matches none of the four branches. Each ContainsKey guard keeps
                        // the first value stored for a GlobalId, so reaching the same child
                        // through a second relation neither throws on Add nor overwrites the first
                        // parent.
                        if (child.GetType() == typeof(IfcSite))
                        {
                            if (!sitesRelAggregates.ContainsKey(childId))
                                sitesRelAggregates.Add(childId, parent.GlobalId);
                            if (!sites.ContainsKey(childId))
                                sites.Add(childId, (IfcSite)child);
                            if (!objects.ContainsKey(childId))
                                objects.Add(childId, child);
                        }
                        else if (child.GetType() == typeof(IfcBuilding))
                        {
                            if (!buildingsRelAggregates.ContainsKey(childId))
                                buildingsRelAggregates.Add(childId, parent.GlobalId);
                            if (!buildings.ContainsKey(childId))
                                buildings.Add(childId, (IfcBuilding)child);
                            if (!objects.ContainsKey(childId))
                                objects.Add(childId, child);
                        }
                        else if (child.GetType() == typeof(IfcBuildingStorey))
                        {
                            if (!buildingStoreysRelAggregates.ContainsKey(childId))
                                buildingStoreysRelAggregates.Add(childId, parent.GlobalId);
                            if (!buildingStoreys.ContainsKey(childId))
                                buildingStoreys.Add(childId, (IfcBuildingStorey)child);
                            if (!objects.ContainsKey(childId))
                                objects.Add(childId, child);
                        }
                        else if (child.GetType() == typeof(IfcSpace))
                        {
                            if (!spacesRelAggregates.ContainsKey(childId))
                                spacesRelAggregates.Add(childId, parent.GlobalId);
                            if (!spaces.ContainsKey(childId))
                                spaces.Add(childId, (IfcSpace)child);
                            if (!objects.ContainsKey(childId))
                                objects.Add(childId, child);
                        }

                        // Only children placed in objects by one of the four exact-type branches above
                        // get properties, placements and recursion; any other type ends the walk
                        // on that branch.
                        if (!objects.ContainsKey(childId))
                            continue;

                        // A failure while reading properties is logged for this child and does not
                        // stop its placement step or the recursion into it.
                        try
                        {
                            if (child.IsDefinedByProperties != null)
                                ReadProperties(child);
                        }
                        catch (Exception ex)
                        {
                            log = log + jm.fwd(34575) + childId.ToString() + jm.fwd(34623) + Environment.NewLine;
                            log = log + ex.GetType() + jm.fwd(34435) + ex.Message + Environment.NewLine;
                        }

                        try
                        {
                            IfcProduct product = child as IfcProduct;
                            if (product != null && product.ObjectPlacement != null && product.ObjectPlacement is IfcLocalPlacement)
                            {
                                // A placement of any other kind than IfcLocalPlacement is not
                                // recorded. placesObjects groups products by placement entity
                                // label; for example, two storeys that share the placement with
                                // label 57 give one list holding both GlobalIds.
                                if (!placements.ContainsKey(product.GlobalId))
                                    placements.Add(product.GlobalId, (IfcLocalPlacement)product.ObjectPlacement);

                                int label = product.ObjectPlacement.EntityLabel;
                                if (!placesObjects.ContainsKey(label))
                                    placesObjects.Add(label, new List<IfcGloballyUniqueId>());
                                if (!placesObjects[label].Contains(product.GlobalId))
                                    placesObjects[label].Add(product.GlobalId);
                            }
                        }
                        catch (Exception ex)
                        {
                            log = log + jm.fwd(34575) + childId.ToString() + jm.fwd(34474) + Environment.NewLine;
                            log = log + ex.GetType() + jm.fwd(34435) + ex.Message + Environment.NewLine;
                        }

                        // Failures inside the child's own walk are caught by that call's handler,
                        // so this loop continues with the next sibling.
                        CollectDecomposition(child);
                    }
                }
            }
            catch (Exception ex)
            {
                // This handler catches anything not caught per child, such as the cast failure
                // above, and logs the parent's GlobalId with the exception type and message.
                log = log + jm.fwd(34575) + parent.GlobalId.ToString() + jm.fwd(34338) + Environment.NewLine;
                log = log + ex.GetType() + jm.fwd(34435) + ex.Message + Environment.NewLine;
            }
        }
    }
}
