/*
 * Builds display items for three kinds of part tooling: outline contours, inline contours and
 * chamfers. Each kind has two layers. A list builder walks this.partToolings, keeps the matching
 * contours or chamfers and their solids, and restamps each SolidData with the part's identity and
 * metadata. A wrapper then folds that list into a single collection item whose graphics type
 * depends on the deformed flag. A non-null modifiedMap limits every builder to the ids it contains
 * and marks their solids as Added, so a caller can build a partial, differential update instead of
 * a full rebuild.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;

namespace ValvoNia.Cad.Cam3D.Graphics
{
    using GraphicsType = Jalvavel.Graphics.GraphicsType;
    internal sealed partial class PartGraphicsManager : GraphicsManager
    {
        /// <summary>
        /// Collects one OutlineToolingSolid item per outline contour solid whose subtype is contour
        /// or corner tooling. Returns null when this.part, this.partToolings or the contour list is missing or empty,
        /// but an empty list when contours exist and none yield a matching solid, so callers must
        /// check both.
        /// </summary>
        private List<GraphicsItem> CreateOutlineToolingSolids(bool deformed = false, Dictionary<int, GraphicsItemOperation> modifiedMap = null)
        {
            // Declared outside the loops but reset to null before each solid, so no item carries
            // over from one solid to the next.
            GraphicsItem graphicsItem2 = null;
            // Any failing guard in this chain falls through to the final return null. Only a
            // present, non-empty contour list reaches the code that returns a list.
            bool flag = this.part != null;
            if (flag)
            {
                bool flag2 = this.partToolings != null;
                if (flag2)
                {
                    bool flag3 = this.partToolings.Contours != null;
                    if (flag3)
                    {
                        bool flag4 = this.partToolings.Contours.Count > 0;
                        if (flag4)
                        {
                            // The list is created only after every guard passes. That is why the
                            // result can be null ("nothing to inspect") or empty ("nothing
                            // matched").
                            List<GraphicsItem> list1 = new List<GraphicsItem>();
                            foreach (PartContour partContour in this.partToolings.Contours)
                            {
                                // flag5 is true for non-outline contours, so the negated test lets
                                // only Outline contours go on.
                                bool flag5 = partContour.Type != PartContourType.Outline;
                                if (!flag5)
                                {
                                    // With a map, only contours whose Id is a key are rebuilt. For
                                    // example, with keys {7} and outline contours 5 and 7, contour
                                    // 5 is skipped and only contour 7's solids are built.
                                    bool flag6 = modifiedMap != null;
                                    if (flag6)
                                    {
                                        bool flag8 = !modifiedMap.ContainsKey(partContour.Id);
                                        if (flag8)
                                        {
                                            continue;
                                        }
                                    }

                                    // Solids are requested at PrecisionType.None, in deformed or
                                    // flat form. A null or empty result adds nothing for this
                                    // contour.
                                    List<SolidData> list2 = partContour.GetSolids(PrecisionType.None, deformed);
                                    bool flag9 = list2 != null && list2.Count > 0;
                                    if (flag9)
                                    {
                                        foreach (SolidData solidData in list2)
                                        {
                                            // Resetting here means a solid with any other subtype
                                            // leaves graphicsItem2 null and is skipped by the
                                            // check below.
                                            graphicsItem2 = null;
                                            ElementSubtype subtype = solidData.ElementData.Subtype;
                                            // Only OutlineContourTooling solids produce an item.
                                            // Any other subtype the contour returns is dropped
                                            // without notice.
                                            bool flag10 = subtype == ElementSubtype.OutlineContourTooling;
                                            if (flag10)
                                            {
                                                graphicsItem2 = new GraphicsItem(GraphicsType.OutlineToolingSolid);
                                            }

                                            bool flag11 = graphicsItem2 != null;
                                            if (flag11)
                                            {
                                                // Tags the solid with the owning part (this.part.Id)
                                                // rather than the contour, so a selection in the
                                                // view resolves to the part.
                                                solidData.ItemData.ObjectType = ObjectType.Part;
                                                solidData.ItemData.EntityType = EntityType.Part;
                                                solidData.ItemData.Id = this.part.Id;
                                                // Matches the precision requested from GetSolids
                                                // above.
                                                solidData.ItemData.Precision = PrecisionType.None;
                                                // Among the three builders in this file, only this
                                                // outline path writes a Deformation state onto the
                                                // solid. The inline and chamfer builders leave it as
                                                // GetSolids returned it.
                                                if (deformed)
                                                {
                                                    solidData.ItemData.Deformation = DeformationState.Deformed;
                                                }

                                                // Every solid from the same contour receives that
                                                // contour's Cam3DMetadata.
                                                solidData.Solid.Metadata = partContour.Cam3DMetadata;
                                                graphicsItem2.GraphicsData = solidData;
                                                // Contours missing from the map were already
                                                // skipped, so whenever a map is given, every solid
                                                // built here is marked Added.
                                                bool flag12 = modifiedMap != null;
                                                if (flag12)
                                                {
                                                    bool flag13 = modifiedMap.ContainsKey(partContour.Id);
                                                    if (flag13)
                                                    {
                                                        solidData.ElementData.DifferentialType = DifferentialType.Added;
                                                    }
                                                }

                                                // Items are added in contour order, then in the
                                                // order GetSolids returned the solids.
                                                list1.Add(graphicsItem2);
                                            }
                                        }
                                    }
                                }
                            }

                            // Returned even when empty. Callers that treat null as "no toolings"
                            // must also handle a list with no items.
                            return list1;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Wraps the outline solids into one collection item. Returns null when the builder returns
        /// either null or an empty list, so callers of this method see only null or a non-empty
        /// collection.
        /// </summary>
        private GraphicsItem CreateOutlineToolingSolidGraphicsItem(bool deformed = false, Dictionary<int, GraphicsItemOperation> modifiedMap = null)
        {
            List<GraphicsItem> list = CreateOutlineToolingSolids(deformed, modifiedMap);
            bool flag = list != null && list.Count > 0;
            GraphicsItem result;
            if (flag)
            {
                GraphicsItem graphicsItem = null;
                // The deformed flag picks the collection's graphics type, so deformed and flat
                // outline tooling are told apart by type.
                bool flag2 = deformed;
                if (flag2)
                {
                    graphicsItem = new GraphicsItem(GraphicsType.DeformedOutlineToolingSolids);
                }
                else
                {
                    graphicsItem = new GraphicsItem(GraphicsType.OutlineToolingSolids);
                }

                // The collection carries part, entity type and precision but no Id, unlike the
                // single solids, which each hold this.part.Id.
                SolidCollectionData solidCollectionData = new SolidCollectionData();
                solidCollectionData.ItemData.ObjectType = ObjectType.Part;
                solidCollectionData.ItemData.EntityType = EntityType.Part;
                solidCollectionData.ItemData.Precision = PrecisionType.None;
                foreach (GraphicsItem graphicsItem2 in list)
                {
                    // The solid data is taken out of each single item before that item is
                    // disposed. Only the collection item outlives this loop, and it keeps the
                    // solids in list order.
                    solidCollectionData.Solids.Add(graphicsItem2.GetSolidData());
                    graphicsItem2.Dispose();
                }

                // The returned item owns the collection. The per-solid items built by
                // CreateOutlineToolingSolids must not be used after this point.
                graphicsItem.GraphicsData = solidCollectionData;
                result = graphicsItem;
            }
            else
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Same flow as the outline variant for contours of type Inline, keeping only
        /// InlineContourTooling solids. Returns null when this.part, this.partToolings or the contours are missing or
        /// empty, and an empty list when nothing matches.
        /// </summary>
        private List<GraphicsItem> CreateInlineToolingSolids(bool deformed = false, Dictionary<int, GraphicsItemOperation> modifiedMap = null)
        {
            // Follows the same guard chain as the outline builder: any missing or empty level
            // returns null at the end.
            GraphicsItem graphicsItem2 = null;
            bool flag = this.part != null;
            if (flag)
            {
                bool flag2 = this.partToolings != null;
                if (flag2)
                {
                    bool flag3 = this.partToolings.Contours != null;
                    if (flag3)
                    {
                        bool flag4 = this.partToolings.Contours.Count > 0;
                        if (flag4)
                        {
                            List<GraphicsItem> list1 = new List<GraphicsItem>();
                            foreach (PartContour partContour in this.partToolings.Contours)
                            {
                                // Here the contour type is tested directly for Inline, with no
                                // negated flag.
                                bool flag5 = partContour.Type == PartContourType.Inline;
                                if (flag5)
                                {
                                    bool flag6 = modifiedMap != null;
                                    if (flag6)
                                    {
                                        // Same map rule as the outline builder. Inline contours
                                        // whose Id is not a key are left out entirely.
                                        bool flag7 = !modifiedMap.ContainsKey(partContour.Id);
                                        if (flag7)
                                        {
                                            continue;
                                        }
                                    }

                                    // Same request as the outline path: PrecisionType.None, in
                                    // deformed or flat form as asked.
                                    List<SolidData> list2 = partContour.GetSolids(PrecisionType.None, deformed);
                                    bool flag8 = list2 != null && list2.Count > 0;
                                    if (flag8)
                                    {
                                        foreach (SolidData solidData in list2)
                                        {
                                            graphicsItem2 = null;
                                            // Only InlineContourTooling solids go on. Other
                                            // subtypes from an inline contour are dropped.
                                            bool flag9 = solidData.ElementData.Subtype == ElementSubtype.InlineContourTooling;
                                            if (flag9)
                                            {
                                                // graphicsItem2 was set to null at the top of this
                                                // iteration, so a new InlineToolingSolid item is
                                                // made for every matching solid.
                                                bool flag10 = graphicsItem2 == null;
                                                if (flag10)
                                                {
                                                    graphicsItem2 = new GraphicsItem(GraphicsType.InlineToolingSolid);
                                                }

                                                bool flag11 = graphicsItem2 != null;
                                                if (flag11)
                                                {
                                                    // Restamps the solid with the part's identity,
                                                    // matching the outline builder, so a selection
                                                    // resolves to this.part.
                                                    solidData.ItemData.ObjectType = ObjectType.Part;
                                                    solidData.ItemData.EntityType = EntityType.Part;
                                                    solidData.ItemData.Id = this.part.Id;
                                                    solidData.ItemData.Precision = PrecisionType.None;
                                                    // Metadata comes from the owning inline contour,
                                                    // shared by all its solids.
                                                    solidData.Solid.Metadata = partContour.Cam3DMetadata;
                                                    graphicsItem2.GraphicsData = solidData;
                                                    bool flag13 = modifiedMap != null;
                                                    if (flag13)
                                                    {
                                                        // Because unmatched contours were skipped earlier,
                                                        // every solid built while a map is given is marked
                                                        // Added.
                                                        bool flag14 = modifiedMap.ContainsKey(partContour.Id);
                                                        if (flag14)
                                                        {
                                                            solidData.ElementData.DifferentialType = DifferentialType.Added;
                                                        }
                                                    }

                                                    list1.Add(graphicsItem2);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // As with the outline builder, an empty list means contours were
                            // present but none yielded an inline tooling solid.
                            return list1;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Inline counterpart of the outline wrapper. Returns null for both a null and an empty
        /// builder result.
        /// </summary>
        private GraphicsItem CreateInlineToolingSolidGraphicsItem(bool deformed = false, Dictionary<int, GraphicsItemOperation> modifiedMap = null)
        {
            List<GraphicsItem> list = CreateInlineToolingSolids(deformed, modifiedMap);
            bool flag = list != null && list.Count > 0;
            GraphicsItem result;
            if (flag)
            {
                GraphicsItem graphicsItem = null;
                // Deformed and flat inline collections get different graphics types.
                bool flag2 = deformed;
                if (flag2)
                {
                    graphicsItem = new GraphicsItem(GraphicsType.DeformedInlineToolingSolids);
                }
                else
                {
                    graphicsItem = new GraphicsItem(GraphicsType.InlineToolingSolids);
                }

                // Like the outline collection, this carries part, entity type and precision but no
                // Id.
                SolidCollectionData solidCollectionData = new SolidCollectionData();
                solidCollectionData.ItemData.ObjectType = ObjectType.Part;
                solidCollectionData.ItemData.EntityType = EntityType.Part;
                solidCollectionData.ItemData.Precision = PrecisionType.None;
                foreach (GraphicsItem graphicsItem2 in list)
                {
                    // Each item's solid data is read before that item is disposed, so the
                    // collection keeps every solid in list order.
                    solidCollectionData.Solids.Add(graphicsItem2.GetSolidData());
                    graphicsItem2.Dispose();
                }

                graphicsItem.GraphicsData = solidCollectionData;
                result = graphicsItem;
            }
            else
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Builds chamfer tooling items from this.partToolings.Chamfers. Unlike the contour variants, there is no
        /// type or subtype filter: every solid a chamfer returns is shown. Null when the chamfer
        /// list is missing or empty, an empty list when no chamfer yields solids.
        /// </summary>
        private List<GraphicsItem> CreateChamferToolingSolids(bool deformed = false, Dictionary<int, GraphicsItemOperation> modifiedMap = null)
        {
            // Same null-versus-empty contract as the contour builders, but this one is guarded on
            // the Chamfers list instead of Contours.
            GraphicsItem graphicsItem2 = null;
            bool flag = this.part != null;
            if (flag)
            {
                bool flag2 = this.partToolings != null;
                if (flag2)
                {
                    bool flag3 = this.partToolings.Chamfers != null;
                    if (flag3)
                    {
                        bool flag4 = this.partToolings.Chamfers.Count > 0;
                        if (flag4)
                        {
                            List<GraphicsItem> list1 = new List<GraphicsItem>();
                            foreach (PartChamfer partChamfer in this.partToolings.Chamfers)
                            {
                                // A map restricts the build to chamfers whose Id is a key. Without
                                // a map, every chamfer is processed.
                                bool flag5 = modifiedMap != null;
                                if (flag5)
                                {
                                    bool flag6 = !modifiedMap.ContainsKey(partChamfer.Id);
                                    if (flag6)
                                    {
                                        continue;
                                    }
                                }

                                // A chamfer that returns null or no solids adds nothing and does
                                // not stop the loop.
                                List<SolidData> list2 = partChamfer.GetSolids(PrecisionType.None, deformed);
                                bool flag7 = list2 != null && list2.Count > 0;
                                if (flag7)
                                {
                                    foreach (SolidData solidData in list2)
                                    {
                                        // With no subtype filter, each solid creates its own item,
                                        // so the list holds exactly as many items as all chamfers
                                        // returned solids in total.
                                        graphicsItem2 = new GraphicsItem(GraphicsType.ChamferToolingSolid);
                                        solidData.ItemData.ObjectType = ObjectType.Part;
                                        solidData.ItemData.EntityType = EntityType.Part;
                                        // Every chamfer solid is tagged with the part's Id, not
                                        // the chamfer's.
                                        solidData.ItemData.Id = this.part.Id;
                                        solidData.ItemData.Precision = PrecisionType.None;
                                        // Metadata comes from the chamfer that produced the solid.
                                        solidData.Solid.Metadata = partChamfer.Cam3DMetadata;
                                        graphicsItem2.GraphicsData = solidData;
                                        bool flag10 = modifiedMap != null;
                                        if (flag10)
                                        {
                                            // Chamfers absent from the map were skipped above, so
                                            // with a map every solid reaching this point is marked
                                            // Added.
                                            bool flag11 = modifiedMap.ContainsKey(partChamfer.Id);
                                            if (flag11)
                                            {
                                                solidData.ElementData.DifferentialType = DifferentialType.Added;
                                            }
                                        }

                                        list1.Add(graphicsItem2);
                                    }
                                }
                            }

                            // Empty when chamfers exist but none returned solids, or when the map
                            // named none of them.
                            return list1;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Chamfer counterpart of the two contour wrappers. A null or empty list from the builder
        /// yields null.
        /// </summary>
        private GraphicsItem CreateChamferToolingSolidGraphicsItem(bool deformed = false, Dictionary<int, GraphicsItemOperation> modifiedMap = null)
        {
            List<GraphicsItem> list = this.CreateChamferToolingSolids(deformed, modifiedMap);
            bool flag = list != null && list.Count > 0;
            GraphicsItem result;
            if (flag)
            {
                GraphicsItem graphicsItem = null;
                bool flag2 = deformed;
                // Deformed and flat chamfer collections are told apart by graphics type.
                if (flag2)
                {
                    graphicsItem = new GraphicsItem(GraphicsType.DeformedChamferToolingSolids);
                }
                else
                {
                    graphicsItem = new GraphicsItem(GraphicsType.ChamferToolingSolids);
                }

                // The collection is tagged as part-level with PrecisionType.None and no Id,
                // matching the contour collections.
                SolidCollectionData solidCollectionData = new SolidCollectionData();
                solidCollectionData.ItemData.ObjectType = ObjectType.Part;
                solidCollectionData.ItemData.EntityType = EntityType.Part;
                solidCollectionData.ItemData.Precision = PrecisionType.None;
                foreach (GraphicsItem graphicsItem2 in list)
                {
                    // The solid data must be read before Dispose. Disposing first would leave the
                    // collection without that item's data.
                    solidCollectionData.Solids.Add(graphicsItem2.GetSolidData());
                    graphicsItem2.Dispose();
                }

                // The returned item is the only one that outlives this call. All per-chamfer items
                // have been disposed by this point.
                graphicsItem.GraphicsData = solidCollectionData;
                result = graphicsItem;
            }
            else
            {
                result = null;
            }

            return result;
        }
    }
}
