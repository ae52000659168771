/*
 * Gathers weld fasteners from the assemblies already collected and records, for each one, its
 * owning assembly and the shape representation that holds its polyline geometry. ReadWelds walks
 * each assembly's aggregation relationships, fills the welds, assemblyWelds and weldsByAssembly
 * maps together, and passes each new weld to CollectFastenerPolylines. That method stores the
 * first shape representation that has a polyline in geometries. Both methods report problems by
 * appending to log rather than throwing, and ReadWelds reads only what assemblies already holds.
 */
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.Ifc2x3.SharedComponentElements;
using Xbim.XbimExtensions;
using System;

namespace ValvoNia.Cad.Ifc.Ifc2x3 {
    internal partial class IfcData : ValvoNia.Cad.Ifc.IfcData {
        /// <summary>
        /// Returns quietly at any null or non-shape step, so a fastener without usable geometry
        /// adds nothing to geometries and logs nothing.
        /// </summary>
        private void CollectFastenerPolylines(IfcFastener fastener) {
            if (fastener != null) {
                if (fastener.Representation != null) {
                    if (fastener.Representation is IfcProductDefinitionShape) {
                        IfcProductDefinitionShape shape = (IfcProductDefinitionShape)fastener.Representation;
                        if (shape.Representations != null) {
                            foreach (IfcRepresentation representation in shape.Representations) {
                                if (representation is IfcShapeRepresentation) {
                                    if (representation.Items != null) {
                                        foreach (IfcRepresentationItem item in representation.Items) {
                                            if (item is IfcPolyline) {
                                                // Only the first shape representation containing a
                                                // polyline is stored per GlobalId, but later
                                                // polylines are still checked for their point count.
                                                if (!geometries.ContainsKey(fastener.GlobalId)) {
                                                    geometries.Add(fastener.GlobalId, (IfcShapeRepresentation)representation);
                                                }
                                                CartesianPointList points = ((IfcPolyline)item).Points;
                                                // A polyline with zero or one point cannot form a
                                                // segment, so it is logged; a null point list is
                                                // skipped without logging.
                                                if (points != null && points.Count < 2) {
                                                    log += jm.fwd(40124) + fastener.GlobalId.ToString() + jm.fwd(40155) + Environment.NewLine;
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
        /// Reads the welds: the plain fasteners (exact type IfcFastener) that an assembly
        /// aggregates. Each is recorded with its assembly and its polyline shape; a weld found in
        /// two assemblies keeps the first.
        /// </summary>
        private void ReadWelds() {
            foreach (Xbim.Ifc2x3.ProductExtension.IfcElement assembly in assemblies.Values) {
                try {
                    if (assembly.IsDecomposedBy == null) { continue; }
                    foreach (Xbim.Ifc2x3.Kernel.IfcRelAggregates rel in assembly.IsDecomposedBy) {
                        // Follows only relationships whose relating object has this assembly's
                        // GlobalId.
                        if (rel.RelatingObject == null || rel.RelatingObject.GlobalId != assembly.GlobalId || rel.RelatedObjects == null) { continue; }
                        foreach (Xbim.Ifc2x3.Kernel.IfcObjectDefinition related in rel.RelatedObjects) {
                            // This is an exact type match, so subtypes of IfcFastener are not
                            // taken as welds.
                            if (related == null || related.GetType() != typeof(IfcFastener)) { continue; }
                            IfcFastener weld = (IfcFastener)related;
                            // Guards the three maps below, which are filled together so that each
                            // recorded weld appears in all of them.
                            if (welds.ContainsKey(weld.GlobalId)) { continue; }
                            welds.Add(weld.GlobalId, weld);
                            assemblyWelds.Add(weld.GlobalId, assembly.GlobalId);
                            // Creates the assembly's list when its first weld is found.
                            if (!weldsByAssembly.ContainsKey(assembly.GlobalId)) {
                                weldsByAssembly.Add(assembly.GlobalId, new System.Collections.Generic.List<Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId>());
                            }
                            weldsByAssembly[assembly.GlobalId].Add(weld.GlobalId);
                            CollectFastenerPolylines(weld);
                        }
                    }
                } catch (Exception ex) {
                    log += "'" + assembly.GlobalId.ToString() + " ERROR when reading welds" + Environment.NewLine;
                    log += ex.GetType().ToString() + Environment.NewLine + ex.Message + Environment.NewLine;
                }
            }
        }
    }
}
