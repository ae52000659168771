/*
 * Indexes the mechanical fasteners that IFC 2x3 assembly elements aggregate, and reads their
 * details once each. A call with no argument walks every element in assemblies. For each element
 * it follows the aggregation relations that name that element as parent, and keeps only fasteners
 * whose name or object type starts with one of a fixed set of prefixes. Each accepted fastener
 * goes into products and objects, its parent link into productsRelAggregates and assemblyProducts,
 * and an errors flag decides whether ReadProperties, Setmat, Settype, CollectElementCovering and
 * the placement maps are run for it. assemblies must be filled before the no-argument call.
 * Failures are appended to log rather than thrown.
 */
using Xbim.IO;
using Xbim.Ifc2x3;
using Xbim.Ifc2x3.SharedComponentElements;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.UtilityResource;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.MeasureResource;
using Xbim.XbimExtensions;
using Xbim.Ifc2x3.QuantityResource;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;



using IfcGloballyUniqueId = Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId;

using Newtonsoft.Json;

using ValvoNia.Cad.Extensions;

using devDept.Geometry;

namespace ValvoNia.Cad.Ifc.Ifc2x3 {
    internal partial class IfcData : ValvoNia.Cad.Ifc.IfcData {


        /// <summary>
        /// With no element, this runs once for every element in assemblies. Otherwise it reads only that
        /// element's own aggregation relations and does not descend into the children it finds.
        /// Nothing runs unless the model has a project.
        /// </summary>
        private void CollectProducts(IfcElement element = null) {
            // Case-insensitive prefix test on an optional IFC label, used on both ObjectType and
            // Name of each candidate.
            bool labelStartsWith(IfcLabel? label, string prefix) {
                // A null label or an empty string gives false before any conversion. Otherwise the
                // text is upper-cased and compared with an upper-case prefix, so "slupek 3"
                // becomes "SLUPEK 3" and matches "SLUPEK".
                return label.HasValue && !string.IsNullOrEmpty(label.Value) && label.Value.ToString().ToUpper().StartsWith(prefix);
            }
            // Without a project the call returns at once and leaves every shared map as it was.
            if (model.IfcProject != null) {
                try {
                    // The top-level call does no work of its own. It only dispatches one recursive
                    // call per assembly, and each of those calls has its own try block. An
                    // exception inside one assembly is therefore logged there, and the loop
                    // carries on with the next assembly.
                    if (element == null) {
                        foreach (IfcElement collEle in assemblies.Values) {
                            // Recursion goes only one level deep here: the recursive call has a
                            // non-null element, so it never re-enters this branch.
                            CollectProducts(collEle);
                        }
                    } else if (element != null) {
                        // IsDecomposedBy yields the IfcRelAggregates relations in which this
                        // element is the whole and the related objects are its parts.
                        if (element.IsDecomposedBy != null) {
                            foreach (IfcRelAggregates ifcRelDecomposes in element.IsDecomposedBy) {
                                if (ifcRelDecomposes.RelatingObject != null) {
                                    // Relations are matched by GlobalId rather than by reference.
                                    // Only a relation whose relating object carries the same GUID
                                    // as the current element is read.
                                    if (ifcRelDecomposes.RelatingObject.GlobalId == element.GlobalId) {
                                        if (ifcRelDecomposes.RelatedObjects != null) {
                                            // An empty RelatedObjects set is skipped in the same
                                            // way as a null one.
                                            if (ifcRelDecomposes.RelatedObjects.Count > 0) {
                                                foreach (IfcObject decomposes in ifcRelDecomposes.RelatedObjects) {
                                                    // Only mechanical fasteners are considered. Any
                                                    // other related object is ignored and gets no errors
                                                    // entry.
                                                    if (decomposes is IfcMechanicalFastener) {
                                                        // A fastener passes if either its ObjectType or its
                                                        // Name starts with any listed prefix. Singular and
                                                        // plural forms are listed separately because a
                                                        // prefix must match from the first letter. The short
                                                        // "DOL" prefix accepts any label beginning with
                                                        // those three letters, such as "DOL-2".
                                                        if (labelStartsWith(decomposes.ObjectType, "RUMET")
                                                            || labelStartsWith(decomposes.Name, "RUMET")
                                                            || labelStartsWith(decomposes.ObjectType, "POZIOM")
                                                            || labelStartsWith(decomposes.Name, "POZIOM")
                                                            || labelStartsWith(decomposes.ObjectType, "SLUPKI")
                                                            || labelStartsWith(decomposes.Name, "SLUPKI")
                                                            || labelStartsWith(decomposes.ObjectType, "SLUPEK")
                                                            || labelStartsWith(decomposes.Name, "SLUPEK")
                                                            || labelStartsWith(decomposes.ObjectType, "BELKI")
                                                            || labelStartsWith(decomposes.Name, "BELKI")
                                                            || labelStartsWith(decomposes.ObjectType, "BELKA")
                                                            || labelStartsWith(decomposes.Name, "BELKA")
                                                            || labelStartsWith(decomposes.ObjectType, "RYGIEL")
                                                            || labelStartsWith(decomposes.Name, "RYGIEL")
                                                            || labelStartsWith(decomposes.ObjectType, "OBROUBA")
                                                            || labelStartsWith(decomposes.Name, "OBROUBA")
                                                            || labelStartsWith(decomposes.ObjectType, "DOL")
                                                            || labelStartsWith(decomposes.Name, "DOL")
                                                            || labelStartsWith(decomposes.ObjectType, "PANEL")
                                                            || labelStartsWith(decomposes.Name, "PANEL")) {
                                                            // products holds the fasteners already taken. A fastener
                                                            // met a second time, through another parent or
                                                            // another relation, is not indexed again. Instead it
                                                            // is logged and flagged true in errors, so its details
                                                            // are not read twice.
                                                            if (!(products.ContainsKey(decomposes.GlobalId))) {
                                                                // productsRelAggregates maps a fastener GUID to the
                                                                // GUID of the parent element under which it was
                                                                // indexed.
                                                                if (!(productsRelAggregates.ContainsKey(decomposes.GlobalId))) {
                                                                    // When a fastener sits under several parents, the
                                                                    // first parent reached is kept here. The
                                                                    // parent-to-children lists in assemblyProducts still gain it only
                                                                    // under that first parent, because later encounters
                                                                    // take the else branch.
                                                                    productsRelAggregates.Add(decomposes.GlobalId, element.GlobalId);
                                                                }
                                                                // assemblyProducts maps a parent GUID to the list of
                                                                // its indexed fastener GUIDs. The list is created on
                                                                // the parent's first accepted fastener, so a parent
                                                                // with none gets no entry.
                                                                if (!(assemblyProducts.ContainsKey(element.GlobalId))) {
                                                                    assemblyProducts.Add(element.GlobalId, new List<IfcGloballyUniqueId>());
                                                                }
                                                                // The Contains check keeps each child GUID at most
                                                                // once per parent list.
                                                                if (!(assemblyProducts[element.GlobalId].Contains(decomposes.GlobalId))) {
                                                                    assemblyProducts[element.GlobalId].Add(decomposes.GlobalId);
                                                                }
                                                                if (!(products.ContainsKey(decomposes.GlobalId))) {
                                                                    // The cast holds because IfcMechanicalFastener
                                                                    // derives, through IfcFastener and
                                                                    // IfcElementComponent, from IfcElement.
                                                                    products.Add(decomposes.GlobalId, (IfcElement)decomposes);
                                                                }
                                                                // objects receives the same fastener under the same
                                                                // GUID, typed as IfcObject.
                                                                if (!(objects.ContainsKey(decomposes.GlobalId))) {
                                                                    objects.Add(decomposes.GlobalId, decomposes);
                                                                }
                                                                if (!(errors.ContainsKey(decomposes.GlobalId))) {
                                                                    // In errors, false means the fastener was just added
                                                                    // and its details still need reading. True means
                                                                    // reading is skipped.
                                                                    errors.Add(decomposes.GlobalId, false);
                                                                }
                                                            } else {
                                                                // Repeat encounters leave products, objects and the
                                                                // parent maps untouched. Only this log line and the
                                                                // errors flag record them.
                                                                log = log + Environment.NewLine + "ark() !ele.ContainsKey guid: " + decomposes.GlobalId.ToString() + " exists" + Environment.NewLine;
                                                                // Adding or overwriting both end with the flag true,
                                                                // so the detail block below is skipped on this pass.
                                                                if (!(errors.ContainsKey(decomposes.GlobalId))) {
                                                                    errors.Add(decomposes.GlobalId, true);
                                                                } else {
                                                                    errors[decomposes.GlobalId] = true;
                                                                }
                                                            }
                                                        }
                                                        // This block runs for every fastener, matching or
                                                        // not. A fastener that failed the prefix test has no
                                                        // errors entry yet and is flagged true below, so it is
                                                        // settled on first sight.
                                                        if (errors.ContainsKey(decomposes.GlobalId)) {
                                                            // The flag stays false after the details have been
                                                            // read. A fastener is not read twice, because any
                                                            // later encounter goes through the duplicate branch
                                                            // above, which sets the flag to true first.
                                                            if (!errors[decomposes.GlobalId]) {
                                                                // The products check comes before the cast and the
                                                                // readers, so details are read only for fasteners
                                                                // indexed here.
                                                                if (products.ContainsKey(decomposes.GlobalId)) {
                                                                    // decomposes already passed the
                                                                    // IfcMechanicalFastener type test, so this cast to
                                                                    // IfcElement succeeds.
                                                                    var moreEle = (IfcElement)decomposes;
                                                                    // Each detail reader runs in its own try block. A
                                                                    // failure in one is logged with the fastener's GUID
                                                                    // and does not stop the readers after it.
                                                                    try {
                                                                        if (moreEle.IsDefinedByProperties != null) {
                                                                            ReadProperties(moreEle);
                                                                        }
                                                                    } catch (Exception ex) {
                                                                        log = log + Environment.NewLine + "BIV guid: " + ((IfcElement)moreEle).GlobalId + Environment.NewLine;
                                                                        log = log + Environment.NewLine + ex.GetType() + Environment.NewLine + ex.Message + Environment.NewLine;
                                                                    }
                                                                    try {
                                                                        if (moreEle.ObjectPlacement != null) {
                                                                            // For a local placement, placesObjects is keyed by the
                                                                            // placement's entity label, so fasteners sharing one
                                                                            // placement end up in the same list. For any other
                                                                            // placement, or none, the key is the fastener's own
                                                                            // entity label and placements records null. Both kinds of
                                                                            // key share one dictionary.
                                                                            if (moreEle.ObjectPlacement is IfcLocalPlacement) {
                                                                                // placements keeps the first placement recorded for
                                                                                // a GUID and ignores later ones.
                                                                                if (!(placements.ContainsKey(moreEle.GlobalId))) {
                                                                                    placements.Add(moreEle.GlobalId, (IfcLocalPlacement)moreEle.ObjectPlacement);
                                                                                }
                                                                                // Example: fasteners A and B both use the local
                                                                                // placement with entity label 57. They share the key
                                                                                // 57 and produce the list [A, B].
                                                                                if (!(placesObjects.ContainsKey(moreEle.ObjectPlacement.EntityLabel))) {
                                                                                    placesObjects.Add(moreEle.ObjectPlacement.EntityLabel, new List<IfcGloballyUniqueId>());
                                                                                }
                                                                                if (!(placesObjects[moreEle.ObjectPlacement.EntityLabel].Contains(moreEle.GlobalId))) {
                                                                                    placesObjects[moreEle.ObjectPlacement.EntityLabel].Add(moreEle.GlobalId);
                                                                                }
                                                                            } else {
                                                                                // For a placement that is not local, placements
                                                                                // still gets an entry, with a null value, so a later
                                                                                // lookup by GUID finds the key.
                                                                                if (!(placements.ContainsKey(moreEle.GlobalId))) {
                                                                                    placements.Add(moreEle.GlobalId, null);
                                                                                }
                                                                                if (!(placesObjects.ContainsKey(moreEle.EntityLabel))) {
                                                                                    placesObjects.Add(moreEle.EntityLabel, new List<IfcGloballyUniqueId>());
                                                                                }
                                                                                if (!(placesObjects[moreEle.EntityLabel].Contains(moreEle.GlobalId))) {
                                                                                    placesObjects[moreEle.EntityLabel].Add(moreEle.GlobalId);
                                                                                }
                                                                            }
                                                                        } else {
                                                                            // With no placement at all the fastener is recorded
                                                                            // exactly as in the non-local case: a null placement
                                                                            // and a list keyed by its own entity label.
                                                                            if (!(placements.ContainsKey(moreEle.GlobalId))) {
                                                                                placements.Add(moreEle.GlobalId, null);
                                                                            }
                                                                            if (!(placesObjects.ContainsKey(moreEle.EntityLabel))) {
                                                                                placesObjects.Add(moreEle.EntityLabel, new List<IfcGloballyUniqueId>());
                                                                            }
                                                                            if (!(placesObjects[moreEle.EntityLabel].Contains(moreEle.GlobalId))) {
                                                                                placesObjects[moreEle.EntityLabel].Add(moreEle.GlobalId);
                                                                            }
                                                                        }
                                                                    } catch (Exception ex) {
                                                                        log = log + Environment.NewLine + "BIV guid: " + ((IfcElement)moreEle).GlobalId + Environment.NewLine;
                                                                        log = log + Environment.NewLine + ex.GetType() + Environment.NewLine + ex.Message + Environment.NewLine;
                                                                    }
                                                                    try {
                                                                        // Setmat is reached only when the association set is
                                                                        // present. A null set skips material handling with
                                                                        // no log entry.
                                                                        if (moreEle.HasAssociations != null) {
                                                                            Setmat(moreEle);
                                                                        }
                                                                    } catch (Exception ex) {
                                                                        log = log + Environment.NewLine + "BIV guid: " + ((IfcElement)moreEle).GlobalId + Environment.NewLine;
                                                                        log = log + Environment.NewLine + ex.GetType() + Environment.NewLine + ex.Message + Environment.NewLine;
                                                                    }
                                                                    try {
                                                                        // Settype is gated the same way on IsDefinedBy.
                                                                        // ReadProperties above is gated separately on
                                                                        // IsDefinedByProperties.
                                                                        if (moreEle.IsDefinedBy != null) {
                                                                            Settype(moreEle);
                                                                        }
                                                                    } catch (Exception ex) {
                                                                        log = log + Environment.NewLine + "BIV guid: " + ((IfcElement)moreEle).GlobalId + Environment.NewLine;
                                                                        log = log + Environment.NewLine + ex.GetType() + Environment.NewLine + ex.Message + Environment.NewLine;
                                                                    }
                                                                    try {
                                                                        // Coverings are read last. A failure here is logged
                                                                        // with the tag "BIV1" rather than "BIV", which tells
                                                                        // it apart from the other four readers.
                                                                        if (moreEle.HasCoverings != null) {
                                                                            CollectElementCovering(moreEle);
                                                                        }
                                                                    } catch (Exception ex) {
                                                                        log = log + Environment.NewLine + "BIV1 guid: " + ((IfcElement)moreEle).GlobalId + Environment.NewLine;
                                                                        log = log + Environment.NewLine + ex.GetType() + Environment.NewLine + ex.Message + Environment.NewLine;
                                                                    }
                                                                } else {
                                                                    // This branch logs a fastener whose errors flag is
                                                                    // false but which is not in products. It records the
                                                                    // GUID and the runtime type, and reads no details.
                                                                    log = log + Environment.NewLine + "ark() get type of a guid: " + decomposes.GlobalId + " name: " + decomposes.GetType() + Environment.NewLine;
                                                                }
                                                            }
                                                        } else {
                                                            // Later encounters of a rejected fastener find the
                                                            // true flag and skip straight past the detail block,
                                                            // but they still repeat the prefix test.
                                                            errors.Add(decomposes.GlobalId, true);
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
                } catch (Exception ex) {
                    // An exception that escapes the inner blocks ends the walk of this element's
                    // remaining relations. Everything already added to the shared maps stays in
                    // place, and only this element's GUID and the exception are logged.
                    log = log + Environment.NewLine + "ark() guid: " + ((IfcElement)element).GlobalId + Environment.NewLine;
                    log = log + Environment.NewLine + ex.GetType() + Environment.NewLine + ex.Message + Environment.NewLine;
                }
            }
        }


    }
}
