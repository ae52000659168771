using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.Ifc2x3.SharedComponentElements;
using Xbim.XbimExtensions;
using System;

namespace ValvoNia.Cad.Ifc.Ifc2x3 {
    internal partial class IfcData : ValvoNia.Cad.Ifc.IfcData {
        /// <summary>
        /// Walks the fastener's shape representations and records, per fastener GlobalId, the first
        /// shape representation that holds a polyline. A null fastener, representation or item list
        /// is skipped without logging.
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
                                                // Only the first polyline-bearing representation is
                                                // kept; later ones for the same fastener are
                                                // ignored, so Add never sees a duplicate key.
                                                if (!api.ContainsKey(fastener.GlobalId)) {
                                                    api.Add(fastener.GlobalId, (IfcShapeRepresentation)representation);
                                                }
                                                CartesianPointList points = ((IfcPolyline)item).Points;
                                                // A null point list is not logged; only lists with
                                                // zero or one point add a log line, one per such
                                                // polyline.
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
    }
}
