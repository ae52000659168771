/*
 * Builds the display items for a part's marking toolings, draft toolings and hole legends. Each
 * pair of methods works the same way: a list builder walks the part's toolings and wraps every
 * solid or legend in its own graphics item, and a collecting method then moves that data into one
 * collection item and disposes the single wrappers. When an id dictionary is passed, only toolings
 * whose Id is a key are built, and their solids are flagged as added. The hole legend builder also
 * keeps its sorted list of hole properties on the manager for later readers.
 */
#pragma warning disable 1591

namespace ValvoNia.Cad.Cam3D.Graphics
{
    using ValvoNia.Cad.Cam3D.ProjectStructure;
    using ValvoNia.Cad.Cam3D.Toolings;
    using Jalvavel.Graphics;
    using Jalvavel.Graphics.GraphicsData;
    using System.Collections.Generic;

    internal sealed partial class PartGraphicsManager : GraphicsManager
    {
        #region Methods

        /// <summary>
        /// Returns one item per solid of every marking, or null when there is no part or no
        /// markings; an empty list comes back when the filter or the markings yield no solids.
        /// </summary>
        private List<GraphicsItem>? DoCreateMarkingSolidItems(bool differential = false, Dictionary<int, GraphicsItemOperation>? ids = null)
        {
            if (this.part is not null &&
                this.partToolings is not null &&
                this.partToolings.Markings is not null &&
                this.partToolings.Markings.Count > 0)
            {
                List<GraphicsItem> result = new List<GraphicsItem>();

                foreach (PartMarking marking in this.partToolings.Markings)
                {
                    // Only the keys of the dictionary are read, never the operation values, so an
                    // empty dictionary skips every marking.
                    if (ids is not null)
                    {
                        if (ids is null || !ids.ContainsKey(marking.Id))
                        {
                            continue;
                        }
                    }

                    // Solids are asked for at low precision, and the differential flag is passed
                    // on unchanged so the marking can return its deformed shape.
                    List<SolidData>? solids = marking.GetSolids(PrecisionType.Low, differential);

                    if (solids is not null && solids.Count > 0)
                    {
                        foreach (SolidData solid in solids)
                        {
                            GraphicsItem item = new GraphicsItem(GraphicsType.FastMarkingToolingSolid);

                            {
                                // The marking's metadata rides on the solid itself, while the item
                                // data below carries the part, so each solid can be traced to
                                // both.
                                solid.Solid.Metadata = marking.Cam3DMetadata;
                                item.GraphicsData = solid;

                                // The id is the owning part's id, not the marking's, so every
                                // marking solid reports the same part.
                                solid.ItemData.Id = this.part.Id;
                                solid.ItemData.ObjectType = ObjectType.Part;
                                solid.ItemData.EntityType = EntityType.Part;
                                solid.ItemData.Precision = PrecisionType.Low;

                                // Only markings whose Id is a key get past the filter above, so in
                                // filtered mode every solid built here is flagged as added.
                                if (ids is not null)
                                {
                                    if (ids.ContainsKey(marking.Id))
                                    {
                                        solid.ElementData.DifferentialType = DifferentialType.Added;
                                    }
                                }
                            }

                            result.Add(item);
                        }
                    }
                }

                // Both "no solids found" and "filter matched nothing" end here with an empty list,
                // which the collecting method treats like null.
                return result;
            }

            return null;
        }

        /// <summary>
        /// Wraps all marking solids into a single collection item, or returns null when the list
        /// builder gives null or an empty list.
        /// </summary>
        private GraphicsItem? DoCreateMarkingSolidsItem(bool differential = false, Dictionary<int, GraphicsItemOperation>? objects = null)
        {
            List<GraphicsItem>? items = this.DoCreateMarkingSolidItems(differential, objects);

            if (items is not null && items.Count > 0)
            {
                // The placeholder is always replaced, because both branches below assign a new
                // item.
                GraphicsItem result = null!;

                // The same differential flag that chose the deformed solids also chooses the
                // deformed collection type, so the two never disagree.
                if (differential)
                {
                    result = new GraphicsItem(GraphicsType.FastDeformedMarkingToolingSolids);
                }
                else
                {
                    result = new GraphicsItem(GraphicsType.FastMarkingToolingSolids);
                }

                SolidCollectionData item = new SolidCollectionData();

                {
                    item.ItemData.Precision = PrecisionType.Low;
                    item.ItemData.EntityType = EntityType.Part;
                    item.ItemData.ObjectType = ObjectType.Part;

                    {
                        // Each temporary per-solid item is disposed only after its solid data has
                        // been added to the collection.
                        foreach (GraphicsItem element in items)
                        {
                            item.Solids.Add(element.GetSolidData());
                            element.Dispose();
                        }
                    }

                    result.GraphicsData = item;
                }

                return result;
            }

            return null;
        }

        /// <summary>
        /// Same walk as for markings, but drafts are always read at no set precision and never in
        /// differential form.
        /// </summary>
        private List<GraphicsItem>? DoCreateDraftSolidItems(Dictionary<int, GraphicsItemOperation>? ids = null)
        {
            if (this.part is not null &&
                this.partToolings is not null &&
                this.partToolings.Drafts is not null &&
                this.partToolings.Drafts.Count > 0)
            {
                List<GraphicsItem> result = new List<GraphicsItem>();

                foreach (PartDraft draft in this.partToolings.Drafts)
                {
                    if (ids is not null)
                    {
                        // With a dictionary given, a draft whose Id is not a key is skipped before
                        // its solids are built.
                        if (ids is null || !ids.ContainsKey(draft.Id))
                        {
                            continue;
                        }
                    }

                    List<SolidData>? solids = draft.GetSolids(PrecisionType.None, false);

                    if (solids is not null && solids.Count > 0)
                    {
                        foreach (SolidData solid in solids)
                        {
                            GraphicsItem item = new GraphicsItem(GraphicsType.DraftToolingSolid);

                            {
                                solid.Solid.Metadata = draft.Cam3DMetadata;
                                item.GraphicsData = solid;

                                solid.ItemData.Id = this.part.Id;
                                solid.ItemData.ObjectType = ObjectType.Part;
                                solid.ItemData.EntityType = EntityType.Part;
                                solid.ItemData.Precision = PrecisionType.None;

                                // As with markings, a solid only reaches this point in filtered
                                // mode if its draft passed the key check, so all of them are
                                // flagged as added.
                                if (ids is not null)
                                {
                                    if (ids.ContainsKey(draft.Id))
                                    {
                                        solid.ElementData.DifferentialType = DifferentialType.Added;
                                    }
                                }
                            }

                            result.Add(item);
                        }
                    }
                }

                return result;
            }

            return null;
        }

        /// <summary>
        /// Collects the draft solids into one item of a single fixed type, because drafts have no
        /// deformed variant.
        /// </summary>
        private GraphicsItem? DoCreateDraftSolidsItem(Dictionary<int, GraphicsItemOperation>? objects = null)
        {
            List<GraphicsItem>? items = this.DoCreateDraftSolidItems(objects);

            if (items is not null && items.Count > 0)
            {
                GraphicsItem result = new GraphicsItem(GraphicsType.DraftToolingSolids);

                SolidCollectionData item = new SolidCollectionData();

                {
                    item.ItemData.Precision = PrecisionType.None;
                    item.ItemData.ObjectType = ObjectType.Part;
                    item.ItemData.EntityType = EntityType.Part;

                    {
                        // Each temporary item is disposed right after its solid data is taken, so
                        // only the collection is returned.
                        foreach (GraphicsItem element in items)
                        {
                            item.Solids.Add(element.GetSolidData());
                            element.Dispose();
                        }
                    }

                    result.GraphicsData = item;
                }

                return result;
            }

            return null;
        }

        /// <summary>
        /// Builds one legend entry per distinct kind of hole, sorted, with a colour chosen by its
        /// place in the sorted order; it returns null when there is no part or no holes.
        /// </summary>
        private List<GraphicsItem>? DoCreateHoleLegendItems()
        {
            if (this.part is not null &&
                this.partToolings is not null &&
                this.partToolings.Holes is not null &&
                this.partToolings.Holes.Count > 0)
            {
                List<GraphicsItem> result = new List<GraphicsItem>();

                {
                    List<PartHoleProperties> properties = new List<PartHoleProperties>();

                    {
                        foreach (PartHole hole in this.partToolings.Holes)
                        {
                            // Holes that give no properties and triangle holes are left out, so
                            // they never get a legend entry.
                            PartHoleProperties? property = hole.GetProperties();

                            if (property is not null)
                            {
                                if (hole.Geometry != PartHoleGeometry.Triangle)
                                {
                                    properties.Add(property);
                                }
                            }
                        }
                    }

                    // Deduplicates with the type's == operator, keeping the first of each equal
                    // group in the holes' original order.
                    List<PartHoleProperties>? groups = null;

                    if (properties.Count > 0)
                    {
                        groups = new List<PartHoleProperties>();

                        for (int i = 0; i < properties.Count; ++i)
                        {
                            PartHoleProperties item = properties[i];

                            {
                                bool exists = false;

                                {
                                    for (int j = 0; j < groups.Count; ++j)
                                    {
                                        if (groups[j] == item)
                                        {
                                            exists = true;

                                            break;
                                        }
                                    }
                                }

                                if (exists is false)
                                {
                                    groups.Add(item);
                                }
                            }
                        }
                    }

                    // Insertion sort with the type's < operator: each item is placed after the
                    // last entry it is not less than. For example, inserting B into [A, C] when B
                    // < C but not B < A: at i = 1 B < C, so the scan goes on; at i = 0 it stops,
                    // index = 1, giving [A, B, C].
                    List<PartHoleProperties>? collection = null;

                    if (groups is not null && groups.Count > 0)
                    {
                        collection = new List<PartHoleProperties>();

                        foreach (PartHoleProperties item in groups)
                        {
                            // If the item is less than every entry, the scan runs out and the
                            // default 0 puts it at the front; an equal item goes after the
                            // existing one, so the order is stable.
                            int index = 0;

                            {
                                for (int i = collection.Count - 1; i >= 0; --i)
                                {
                                    if (collection.Count > 0)
                                    {
                                        if (item < collection[i])
                                        {
                                            continue;
                                        }
                                    }

                                    index = (i + 1);

                                    break;
                                }
                            }

                            collection.Insert(index, item);
                        }
                    }

                    if (collection is not null && collection.Count > 0)
                    {
                        // The sorted legend list is kept on the manager, so whatever later reads
                        // this.partHolePropertiesList sees the same order and the same indexes as the colours picked here.
                        this.partHolePropertiesList = collection;

                        {
                            // The running position in the sorted list is what picks each colour,
                            // so reordering the list changes the colours.
                            int process = 0;

                            foreach (PartHoleProperties item in collection)
                            {
                                LegendData data = new LegendData();

                                {
                                    data.Color = item.GetHoleColor(process);
                                    data.Label = item.GetLabel();
                                    data.Option = item.GetOption();
                                    data.Process = item.GetProcess();
                                    data.Symbol = item.GetSymbol();

                                    {
                                        GraphicsItem legend = new GraphicsItem(GraphicsType.HoleLegend);

                                        {
                                            legend.GraphicsData = data;

                                            result.Add(legend);
                                        }
                                    }
                                }

                                // The counter grows once per legend, so the first entry gets
                                // colour 0, the next 1, and so on.
                                ++process;
                            }
                        }
                    }
                }

                return result;
            }

            return null;
        }

        /// <summary>
        /// Gathers the hole legend entries into one collection item, or null when there are none;
        /// note that the legend builder also refreshes the stored property list as a side effect.
        /// </summary>
        private GraphicsItem? DoCreateHoleLegendsItem()
        {
            List<GraphicsItem>? items = this.DoCreateHoleLegendItems();

            if (items is not null && items.Count > 0)
            {
                GraphicsItem result = new GraphicsItem(GraphicsType.HoleLegends);

                LegendCollectionData item = new LegendCollectionData();

                {
                    item.ItemData.Precision = PrecisionType.None;
                    item.ItemData.EntityType = EntityType.Part;
                    item.ItemData.ObjectType = ObjectType.Part;

                    {
                        // Legend data is copied into the collection in sorted order before each
                        // single legend item is disposed.
                        foreach (GraphicsItem element in items)
                        {
                            item.Legends.Add(element.GetLegendData());
                            element.Dispose();
                        }
                    }

                    result.GraphicsData = item;
                }

                return result;
            }

            return null;
        }

        #endregion Methods
    }
}
