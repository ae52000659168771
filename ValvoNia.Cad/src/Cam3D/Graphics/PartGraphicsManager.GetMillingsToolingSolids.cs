using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.Graphics
{
    using GraphicsType = Jalvavel.Graphics.GraphicsType;
    /// <summary>
    /// Manage the different part graphic objects.
    /// </summary>
    internal sealed partial class PartGraphicsManager : GraphicsManager
    {
        #region Millings

        /// <summary>
        /// Returns a list of graphic items that are modelling the provide millings of the part.
        /// Returns null if there are no available graphic items.
        /// </summary>
        /// <param name="deformed">If true, does shows the solid as deformed.</param>
        /// <param name="dif">If is not null, shows the toolings as differentials.</param>
        /// <returns>List of graphics items.</returns>
        private List<GraphicsItem> GetMillingsToolingSolids(bool deformed = false, Dictionary<int, GraphicsItemOperation> dif = null)
        {
            if (this.part != null)
            {
                if (this.partToolings != null)
                {
                    if (this.partToolings.Millings != null)
                    {
                        if (this.partToolings.Millings.Count > 0)
                        {
                            List<GraphicsItem> els = new List<GraphicsItem>();
                            foreach (PartMilling ms in this.partToolings.Millings)
                            {
                                if (dif != null)
                                {
                                    // With a comparison dictionary, only operations whose Id is a
                                    // key are drawn; its values are never read here, so only the
                                    // keys matter.
                                    if (!dif.ContainsKey(ms.Id)) { continue; }
                                }

                                // High precision here must match the Precision stamped on each
                                // solid below and on the collection in
                                // GetMillingsToolingSolidsData.
                                List<SolidData> solidDatas = ms.GetSolids(PrecisionType.High, deformed);
                                if (solidDatas != null)
                                {
                                    if (solidDatas.Count > 0)
                                    {
                                        foreach (SolidData sd in solidDatas)
                                        {
                                            GraphicsItem ge = new GraphicsItem(GraphicsType.RealMillingToolingSolid);
                                            sd.ItemData.EntityType = EntityType.Part;
                                            sd.ItemData.ObjectType = ObjectType.Part;
                                            sd.ItemData.Precision = PrecisionType.High;
                                            // Every solid gets the same Id, whatever milling it
                                            // came from; the milling itself is told apart only by
                                            // the metadata set on the next line.
                                            sd.ItemData.Id = this.part.Id;
                                            sd.Solid.Metadata = ms.Cam3DMetadata;
                                            ge.GraphicsData = sd;
                                            if (dif != null)
                                            {
                                                // This check always passes because of the filter at
                                                // the top of the loop, so with a comparison
                                                // dictionary every solid added here is marked as
                                                // Added.
                                                if (dif.ContainsKey(ms.Id))
                                                {
                                                    sd.ElementData.DifferentialType = DifferentialType.Added;
                                                }
                                            }
                                            els.Add(ge);
                                        }
                                    }
                                }
                            }
                            // This list can be empty but not null when millings exist and none
                            // yield solids or all are filtered out by the comparison dictionary.
                            // Callers must check Count as well as null.
                            return els;
                        }
                    }
                }
            }
            // Null is the result only when one of the four guards above fails, not when the list
            // ends up empty.
            return null;
        }

        /// <summary>
        /// Returns a graphic item that is modelling the provide millings of the part.
        /// Returns null if there are no available graphic items.
        /// </summary>
        /// <param name="deformed">If true, does shows the solid as deformed.</param>
        /// <param name="dif">If is not null, shows the toolings as differentials.</param>
        /// <returns>Graphics items.</returns>
        private GraphicsItem GetMillingsToolingSolidsData(bool deformed = false, Dictionary<int, GraphicsItemOperation> dif = null)
        {
            List<GraphicsItem> gs = GetMillingsToolingSolids(deformed, dif);
            if (gs != null)
            {
                // An empty list from GetMillingsToolingSolids gives null here, so callers of this
                // method only need the null check.
                if (gs.Count > 0)
                {
                    GraphicsItem res = null;
                    // The deformed flag selects the graphics type of the collection, while the
                    // solids inside were already built deformed or not by GetSolids.
                    if (deformed)
                    {
                        res = new GraphicsItem(GraphicsType.RealDeformedMillingToolingSolids);
                    }
                    else
                    {
                        res = new GraphicsItem(GraphicsType.RealMillingToolingSolids);
                    }
                    // The collection carries no Id, unlike the single solids, which all hold the
                    // Id set in GetMillingsToolingSolids.
                    SolidCollectionData sd = new SolidCollectionData();
                    sd.ItemData.EntityType = EntityType.Part;
                    sd.ItemData.ObjectType = ObjectType.Part;
                    sd.ItemData.Precision = PrecisionType.High;
                    foreach (GraphicsItem g in gs)
                    {
                        // The solid data is read before the item is disposed. The items in gs are
                        // only temporary wrappers, and each is used once.
                        sd.Solids.Add(g.GetSolidData());
                        g.Dispose();
                    }
                    res.GraphicsData = sd;
                    return res;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a list of graphic items that are modelling the provide millings of the part.
        /// Returns null if there are no available graphic items.
        /// </summary>
        /// <param name="deformed">If true, does shows the solid as deformed.</param>
        /// <param name="dif">If is not null, shows the toolings as differentials.</param>
        /// <returns>List of graphics items.</returns>
        private List<GraphicsItem> GetFastMillingsToolingSolids(bool deformed = false, Dictionary<int, GraphicsItemOperation> dif = null)
        {
            if (this.part != null)
            {
                if (this.partToolings != null)
                {
                    if (this.partToolings.Millings != null)
                    {
                        if (this.partToolings.Millings.Count > 0)
                        {
                            List<GraphicsItem> els = new List<GraphicsItem>();
                            foreach (PartMilling ms in this.partToolings.Millings)
                            {
                                if (dif != null)
                                {
                                    // Same rule as the high precision path: with a comparison
                                    // dictionary, only millings whose Id is a key are drawn.
                                    if (!dif.ContainsKey(ms.Id)) { continue; }
                                }

                                // Low precision here must match the Precision stamped below and on
                                // the collection in GetFastMillingsToolingSolidsData. Mixing
                                // levels would put Low solids under a High tag.
                                List<SolidData> solidDatas = ms.GetSolids(PrecisionType.Low, deformed);
                                if (solidDatas != null)
                                {
                                    if (solidDatas.Count > 0)
                                    {
                                        foreach (SolidData sd in solidDatas)
                                        {
                                            GraphicsItem ge = new GraphicsItem(GraphicsType.FastMillingToolingSolid);
                                            sd.ItemData.EntityType = EntityType.Part;
                                            sd.ItemData.ObjectType = ObjectType.Part;
                                            sd.ItemData.Precision = PrecisionType.Low;
                                            sd.ItemData.Id = this.part.Id;
                                            sd.Solid.Metadata = ms.Cam3DMetadata;
                                            ge.GraphicsData = sd;
                                            if (dif != null)
                                            {
                                                // Always true here because of the filter at the top
                                                // of the loop, so every solid in comparison mode is
                                                // marked as Added.
                                                if (dif.ContainsKey(ms.Id))
                                                {
                                                    sd.ElementData.DifferentialType = DifferentialType.Added;
                                                }
                                            }
                                            els.Add(ge);
                                        }
                                    }
                                }
                            }
                            // This can be an empty list when no milling yields a solid; null comes
                            // only from the guards above.
                            return els;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a graphic item that is modelling the provide millings of the part.
        /// Returns null if there are no available graphic items.
        /// </summary>
        /// <param name="deformed">If true, does shows the solid as deformed.</param>
        /// <param name="dif">If is not null, shows the toolings as differentials.</param>
        /// <returns>Graphics items.</returns>
        private GraphicsItem GetFastMillingsToolingSolidsData(bool deformed = false, Dictionary<int, GraphicsItemOperation> dif = null)
        {
            List<GraphicsItem> gs = GetFastMillingsToolingSolids(deformed, dif);
            if (gs != null)
            {
                // An empty list gives null, so an empty collection item is never built.
                if (gs.Count > 0)
                {
                    GraphicsItem res = null;
                    if (deformed)
                    {
                        res = new GraphicsItem(GraphicsType.FastDeformedMillingToolingSolids);
                    }
                    else
                    {
                        res = new GraphicsItem(GraphicsType.FastMillingToolingSolids);
                    }
                    SolidCollectionData sd = new SolidCollectionData();
                    sd.ItemData.EntityType = EntityType.Part;
                    sd.ItemData.ObjectType = ObjectType.Part;
                    sd.ItemData.Precision = PrecisionType.Low;
                    foreach (GraphicsItem g in gs)
                    {
                        // The solid data is read before the item is disposed, the same order as in
                        // the high precision collection.
                        sd.Solids.Add(g.GetSolidData());
                        g.Dispose();
                    }
                    res.GraphicsData = sd;
                    return res;
                }
            }
            return null;
        }

        #endregion

        #region Marking

        /// <summary>
        /// Returns a list of graphic items that are modelling the provide markings of the part.
        /// Returns null if there are no available graphic items.
        /// </summary>
        /// <param name="deformed">If true, does shows the solid as deformed.</param>
        /// <param name="dif">If is not null, shows the toolings as differentials.</param>
        /// <returns>List of graphics items.</returns>
        private List<GraphicsItem> GetMarkingsToolingSolids(bool deformed = false, Dictionary<int, GraphicsItemOperation> dif = null)
        {
            if (this.part != null)
            {
                if (this.partToolings != null)
                {
                    if (this.partToolings.Markings != null)
                    {
                        if (this.partToolings.Markings.Count > 0)
                        {
                            List<GraphicsItem> els = new List<GraphicsItem>();
                            foreach (PartMarking ms in this.partToolings.Markings)
                            {
                                if (dif != null)
                                {
                                    // With a comparison dictionary, only markings whose Id is a
                                    // key are drawn, and each is then marked as Added.
                                    if (!dif.ContainsKey(ms.Id)) { continue; }
                                }

                                // Markings follow the milling path at high precision. The
                                // Precision stamped below and on the collection must stay High to
                                // match this call.
                                List<SolidData> solidDatas = ms.GetSolids(PrecisionType.High, deformed);
                                if (solidDatas != null)
                                {
                                    if (solidDatas.Count > 0)
                                    {
                                        foreach (SolidData sd in solidDatas)
                                        {
                                            GraphicsItem ge = new GraphicsItem(GraphicsType.RealMarkingToolingSolid);
                                            sd.ItemData.EntityType = EntityType.Part;
                                            sd.ItemData.ObjectType = ObjectType.Part;
                                            sd.ItemData.Precision = PrecisionType.High;
                                            // All marking solids share this one Id. Each marking
                                            // is told apart only by its metadata.
                                            sd.ItemData.Id = this.part.Id;
                                            sd.Solid.Metadata = ms.Cam3DMetadata;
                                            ge.GraphicsData = sd;
                                            if (dif != null)
                                            {
                                                if (dif.ContainsKey(ms.Id))
                                                {
                                                    sd.ElementData.DifferentialType = DifferentialType.Added;
                                                }
                                            }
                                            els.Add(ge);
                                        }
                                    }
                                }
                            }
                            // This can be an empty list; only the guards above give null.
                            return els;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a graphic item that is modelling the provide markings of the part.
        /// Returns null if there are no available graphic items.
        /// </summary>
        /// <param name="deformed">If true, does shows the solid as deformed.</param>
        /// <param name="dif">If is not null, shows the toolings as differentials.</param>
        /// <returns>Graphics items.</returns>
        private GraphicsItem GetMarkingsToolingSolidsData(bool deformed = false, Dictionary<int, GraphicsItemOperation> dif = null)
        {
            List<GraphicsItem> gs = GetMarkingsToolingSolids(deformed, dif);
            if (gs != null)
            {
                // An empty list gives null, so callers never get a collection item with no solids.
                if (gs.Count > 0)
                {
                    GraphicsItem res = null;
                    if (deformed)
                    {
                        res = new GraphicsItem(GraphicsType.RealDeformedMarkingToolingSolids);
                    }
                    else
                    {
                        res = new GraphicsItem(GraphicsType.RealMarkingToolingSolids);
                    }
                    SolidCollectionData sd = new SolidCollectionData();
                    sd.ItemData.EntityType = EntityType.Part;
                    sd.ItemData.ObjectType = ObjectType.Part;
                    sd.ItemData.Precision = PrecisionType.High;
                    foreach (GraphicsItem g in gs)
                    {
                        // The solid data is read before the item is disposed. The wrapper items
                        // are not used after this loop.
                        sd.Solids.Add(g.GetSolidData());
                        g.Dispose();
                    }
                    res.GraphicsData = sd;
                    return res;
                }
            }
            return null;
        }

        #endregion
    }
}
