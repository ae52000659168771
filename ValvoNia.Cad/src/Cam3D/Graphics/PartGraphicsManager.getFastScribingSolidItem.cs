/*
 * Builds the display items for a part's scribing and hole toolings. Each tooling's solids are
 * taken at low precision for the fast views or at high precision for the real hole view, stamped
 * with the part's identity and the tooling's metadata, and wrapped one per GraphicsItem. Each
 * collection method calls its matching per-item method and merges the results into one
 * GraphicsItem that holds a SolidCollectionData. When dOperations is given, only toolings whose Id
 * is a key are processed, and their solids are marked as added. Hole solids are also coloured from
 * the shared partHolePropertiesList.
 */
using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.Graphics
{
    using GraphicsType = Jalvavel.Graphics.GraphicsType;
    internal sealed partial class PartGraphicsManager : GraphicsManager
    {
        #region Private Methods

        /// <summary>
        /// Returns null when there is no part or no scribings. Otherwise it returns a list that can
        /// still be empty, for example when dOperations holds none of the scribing Ids or no
        /// scribing yields solids.
        /// </summary>
        private List<GraphicsItem> getFastScribingSolidItem(bool deformed = false, Dictionary<int, GraphicsItemOperation> dOperations = null)
        {
            if (this.part != null && this.partToolings != null  && this.partToolings.Scribings != null && this.partToolings.Scribings.Count > 0 )
            {
                List<GraphicsItem> items = new List<GraphicsItem>();
                foreach (PartScribing partScribing in this.partToolings.Scribings)
                {
                    // With a dictionary, the Id keys act as a whitelist: given keys {5} and
                    // scribings 3 and 5, only scribing 5 is turned into items.
                    if (dOperations != null)
                        if (!dOperations.ContainsKey(partScribing.Id))
                            continue;
                    // The returned SolidData objects are changed in place below, so whatever else
                    // holds them sees the new item data and metadata.
                    List<SolidData> sd = partScribing.GetSolids(PrecisionType.Low, deformed);
                    if (sd != null && sd.Count > 0)
                    {
                        foreach (SolidData solidData in sd)
                        {
                            GraphicsItem gi = new GraphicsItem(GraphicsType.FastScribingToolingSolid);
                            solidData.ItemData.ObjectType = ObjectType.Part;
                            gi.GraphicsData = solidData;
                            solidData.ItemData.EntityType = EntityType.Part;
                            // The tooling's Cam3DMetadata goes on the solid itself, while the item
                            // Id below is the part's Id, so every item from one part carries the
                            // same Id whichever tooling it came from.
                            solidData.Solid.Metadata = partScribing.Cam3DMetadata;
                            solidData.ItemData.Precision = PrecisionType.Low;
                            solidData.ItemData.Id = this.part.Id;
                            // Toolings not in the dictionary were already skipped above, so when
                            // dOperations is given, every solid that reaches this point is flagged
                            // Added.
                            if (dOperations != null)
                                if (dOperations.ContainsKey(partScribing.Id))
                                {
                                    solidData.ElementData.DifferentialType = DifferentialType.Added;
                                }
                            items.Add(gi);
                        }
                    }
                }
                // Scribing solids get no colour here, unlike hole solids.
                return items;
            }
            return null;
        }
        /// <summary>
        /// Returns null when the per-item method returns null or an empty list, so callers cannot
        /// tell "no scribings" from "all filtered out".
        /// </summary>
        private GraphicsItem getFastScribingSolidCollectionItem( bool deformed = false, Dictionary<int, GraphicsItemOperation> dOperations = null)
        {
            List<GraphicsItem> items = getFastScribingSolidItem(deformed, dOperations);
            if (items != null && items.Count > 0)
            {
                GraphicsItem gi = null;
                // The deformed flag both selects deformed solids in GetSolids and picks the
                // collection's GraphicsType.
                if (deformed)
                    gi = new GraphicsItem(GraphicsType.FastDeformedScribingToolingSolids);
                else
                    gi = new GraphicsItem(GraphicsType.FastScribingToolingSolids);
                // The collection's item data copies the per-solid settings, Low precision and Part
                // types, but sets no Id.
                SolidCollectionData solidCollectionData = new SolidCollectionData();
                solidCollectionData.ItemData.Precision = PrecisionType.Low;
                solidCollectionData.ItemData.ObjectType = ObjectType.Part;
                solidCollectionData.ItemData.EntityType = EntityType.Part;
                foreach (GraphicsItem gItem in items)
                {
                    // The solid data is taken out of each wrapper before the wrapper is disposed,
                    // and only the SolidData objects survive inside the collection.
                    solidCollectionData.Solids.Add(gItem.GetSolidData());
                    gItem.Dispose();
                }
                gi.GraphicsData = solidCollectionData;
                return gi;
            }
            return null;
        }

        /// <summary>
        /// Same flow as the scribing version but over holes at High precision, adding a colour
        /// step. Null is returned when there is no part or no holes.
        /// </summary>
        private List<GraphicsItem> getRealHoleSolidItem(bool deformed = false, Dictionary<int, GraphicsItemOperation> dOperations = null)
        {
            if (this.part != null && this.partToolings != null && this.partToolings.Holes != null && this.partToolings.Holes.Count > 0 )
            {
                List<GraphicsItem> items = new List<GraphicsItem>();
                foreach(PartHole partHole in this.partToolings.Holes)
                {
                    if (dOperations != null)
                        if (!dOperations.ContainsKey(partHole.Id))
                            continue;
                    // High precision is asked for here and also written into the item data, which
                    // tells these items apart from the fast hole items below.
                    List<SolidData> sd = partHole.GetSolids(PrecisionType.High, deformed); 
                    if (sd != null && sd.Count> 0)
                    {
                        foreach (SolidData solidData in sd)
                        {
                            GraphicsItem gi = new GraphicsItem(GraphicsType.RealHoleToolingSolid);
                            solidData.ItemData.ObjectType = ObjectType.Part;
                            gi.GraphicsData = solidData;
                            solidData.ItemData.EntityType = EntityType.Part;
                            solidData.Solid.Metadata = partHole.Cam3DMetadata;
                            solidData.ItemData.Id = this.part.Id;
                            solidData.ItemData.Precision = PrecisionType.High;
                            // Colouring is skipped entirely when this.partHolePropertiesList is null.
                            if (this.partHolePropertiesList != null)
                            {
                                // The hole's properties are compared with each entry by ==, so the
                                // result depends on how PartHoleProperties defines equality.
                                PartHoleProperties partHoleProperties = partHole.GetProperties();
                                // The loop does not stop at the first match, so with duplicates
                                // the last index wins: a list [A, B, A] gives a hole with
                                // properties A the colour GetHoleColor(2). With no match, the
                                // existing colour is left unchanged.
                                for (int i = 0; i < this.partHolePropertiesList.Count; i++)
                                {
                                    if (this.partHolePropertiesList[i] == partHoleProperties)
                                        solidData.ElementData.Color = partHoleProperties.GetHoleColor(i);
                                }
                            }
                            if (dOperations != null)
                                if (dOperations.ContainsKey(partHole.Id))
                                {
                                    solidData.ElementData.DifferentialType = DifferentialType.Added;
                                }
                            items.Add(gi);
                        }
                    }
                }
                return items;
            }
            return null;
        }
        /// <summary>
        /// Wraps the high-precision hole items into one collection, choosing the deformed or plain
        /// real-hole type. It returns null when there is nothing to wrap.
        /// </summary>
        private GraphicsItem getRealHoleSolidCollectionItem(bool deformed = false, Dictionary<int, GraphicsItemOperation> dOperations = null)
        {
            List<GraphicsItem> items = getRealHoleSolidItem(deformed, dOperations);
            if (items != null && items.Count > 0)
            {
                GraphicsItem gi = null;
                // Only this type choice and the High precision tell this collection apart from the
                // fast hole collection.
                if (deformed)
                    gi = new GraphicsItem(GraphicsType.RealDeformedHoleToolingSolids);
                else
                    gi = new GraphicsItem(GraphicsType.RealHoleToolingSolids);
                SolidCollectionData solidCollectionData = new SolidCollectionData();
                // Precision is set to High to match the per-solid items gathered from
                // getRealHoleSolidItem.
                solidCollectionData.ItemData.Precision = PrecisionType.High;
                solidCollectionData.ItemData.EntityType = EntityType.Part;
                solidCollectionData.ItemData.ObjectType = ObjectType.Part;
                foreach (GraphicsItem gItem in items)
                {
                    solidCollectionData.Solids.Add(gItem.GetSolidData());
                    gItem.Dispose();
                }
                gi.GraphicsData = solidCollectionData;
                return gi;
            }
            return null;
        }

        /// <summary>
        /// Matches getRealHoleSolidItem except for Low precision and the FastHoleToolingSolid type,
        /// so a change to one usually needs the same change in the other.
        /// </summary>
        private List<GraphicsItem> getFastHoleSolidItem(bool deformed = false, Dictionary<int, GraphicsItemOperation> dOperations = null)
        {
            if (this.part != null && this.partToolings != null && this.partToolings.Holes != null && this.partToolings.Holes.Count > 0)
            {
                List<GraphicsItem> items = new List<GraphicsItem>();
                foreach (PartHole partHole in this.partToolings.Holes)
                {
                    if (dOperations != null)
                        if (!dOperations.ContainsKey(partHole.Id))
                            continue;
                    // Low precision gives the fast view a lighter solid for the same hole. The
                    // colouring and filtering below are the same as in the real variant.
                    List<SolidData> sd = partHole.GetSolids(PrecisionType.Low, deformed);
                    if (sd != null && sd.Count > 0)
                    {
                        foreach (SolidData solidData in sd)
                        {
                            GraphicsItem gi = new GraphicsItem(GraphicsType.FastHoleToolingSolid);
                            solidData.ItemData.Precision = PrecisionType.Low;
                            solidData.ItemData.ObjectType = ObjectType.Part;
                            gi.GraphicsData = solidData;
                            solidData.ItemData.EntityType = EntityType.Part;
                            solidData.Solid.Metadata = partHole.Cam3DMetadata;
                            solidData.ItemData.Id = this.part.Id;
                            if (this.partHolePropertiesList != null)
                            {
                                // Each hole's colour depends on the index of its properties within
                                // this.partHolePropertiesList. Reordering this.partHolePropertiesList changes the colours.
                                PartHoleProperties partHoleProperties = partHole.GetProperties();
                                for (int i = 0; i < this.partHolePropertiesList.Count; i++)
                                {
                                    if (this.partHolePropertiesList[i] == partHoleProperties)
                                        solidData.ElementData.Color = partHoleProperties.GetHoleColor(i);
                                }
                            }
                            // Only reached for dictionary keys, so every fast hole solid is
                            // flagged Added whenever dOperations is supplied.
                            if (dOperations != null)
                                if (dOperations.ContainsKey(partHole.Id))
                                {
                                    solidData.ElementData.DifferentialType = DifferentialType.Added;
                                }
                            items.Add(gi);
                        }
                    }
                }
                return items;
            }
            return null;
        }
        /// <summary>
        /// Wraps the fast hole items into one low-precision collection. It returns null when
        /// getFastHoleSolidItem gives null or an empty list.
        /// </summary>
        private GraphicsItem getFastHoleSolidCollectionItem(bool deformed = false, Dictionary<int, GraphicsItemOperation> dOperations = null)
        {
            List<GraphicsItem> items = getFastHoleSolidItem(deformed, dOperations);
            if (items != null && items.Count > 0)
            {
                GraphicsItem gi = null;
                if (deformed)
                    gi = new GraphicsItem(GraphicsType.FastDeformedHoleToolingSolids);
                else
                    gi = new GraphicsItem(GraphicsType.FastHoleToolingSolids);
                SolidCollectionData solidCollectionData = new SolidCollectionData();
                solidCollectionData.ItemData.Precision = PrecisionType.Low;
                solidCollectionData.ItemData.EntityType = EntityType.Part;
                solidCollectionData.ItemData.ObjectType = ObjectType.Part;
                foreach (GraphicsItem gItem in items)
                {
                    solidCollectionData.Solids.Add(gItem.GetSolidData());
                    // After disposal the items list holds only disposed wrappers and is dropped.
                    // The caller gets only the new collection item.
                    gItem.Dispose();
                }
                gi.GraphicsData = solidCollectionData;
                return gi;
            }
            return null;
        }

        #endregion
    }
}
