/*
 * Builds display items for the tooling solids attached to a part: lead-cuts, tool paths and
 * scribings. Each kind has two methods: a per-solid builder walks the matching list in
 * this.partToolings, optionally filtered by the keys of an operations map, tags each solid with
 * the part's Id, the Part object and entity types, its tooling's Cam3DMetadata and a precision,
 * and wraps it in its own GraphicsItem. A collection builder then calls the per-solid builder,
 * moves each wrapper's solid data into one SolidCollectionData under a single aggregate
 * GraphicsItem and disposes the wrappers. Lead-cuts and scribings pass a deformed flag through and
 * pick a deformed or plain aggregate type, while tool paths always request undeformed solids.
 * Scribings use high precision, and the other two use none.
 */
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.Graphics
{
    internal sealed partial class PartGraphicsManager : GraphicsManager
    {

        #region  Methods

        /// <summary>
        /// Builds one display item per solid of each lead-cut on the part. Returns null when the
        /// manager has no this.part or this.partToolings, or when there are no lead-cuts; returns an empty list when
        /// lead-cuts exist but none pass the filter or yield solids. When operations is given, only
        /// lead-cuts whose Id is a key in it are included.
        /// </summary>
        private List<Jalvavel.Graphics.GraphicsItem> GetLeadcutSolidItems(bool deformed = false, Dictionary<int, GraphicsItemOperation> operations = null)
        {
            // The checks run left to right, so this.partToolings is confirmed non-null before its
            // Leadcuts list is read, and Leadcuts before its Count.
            if (this.part != null && this.partToolings != null && this.partToolings.Leadcuts != null && this.partToolings.Leadcuts.Count > 0)
            {
                List<Jalvavel.Graphics.GraphicsItem> items = new List<Jalvavel.Graphics.GraphicsItem>();
                foreach (Toolings.PartLeadcut leadcut in this.partToolings.Leadcuts)
                {
                    // Only the presence of a key is tested, never its value. For example, a map
                    // holding only key 5 keeps just the lead-cut with Id 5, and a non-null but
                    // empty map skips every lead-cut, so the method returns an empty list.
                    if (operations != null)
                    {
                        if (!operations.ContainsKey(leadcut.Id))
                        {
                            continue;
                        }
                    }
                    // The deformed flag is passed straight through. A lead-cut whose GetSolids
                    // returns null or an empty list adds nothing and does not stop the loop.
                    List<Jalvavel.Graphics.GraphicsData.SolidData> solids = leadcut.GetSolids(Jalvavel.Graphics.PrecisionType.None, deformed);
                    if (solids != null && solids.Count > 0)
                    {
                        foreach (Jalvavel.Graphics.GraphicsData.SolidData solid in solids)
                        {
                            Jalvavel.Graphics.GraphicsItem item = null;
                            solid.ItemData.ObjectType = Jalvavel.Graphics.ObjectType.Part;
                            solid.ItemData.EntityType = Jalvavel.Graphics.EntityType.Part;
                            solid.Solid.Metadata = leadcut.Cam3DMetadata;
                            // Every solid carries this.part's Id, not the lead-cut's own Id, so all
                            // tooling solids map back to the same owning item; the lead-cut is
                            // identified only through the Cam3DMetadata set just above.
                            solid.ItemData.Id = this.part.Id;
                            item = new Jalvavel.Graphics.GraphicsItem(Jalvavel.Graphics.GraphicsType.LeadcutToolingSolid);
                            item.GraphicsData = solid;
                            // This precision matches the PrecisionType.None requested from
                            // GetSolids above, so the stored value agrees with how the solid was
                            // built.
                            solid.ItemData.Precision = Jalvavel.Graphics.PrecisionType.None;
                            // Any lead-cut that reaches this point under a non-null map has
                            // already passed the key check at the top of the loop, so each of its
                            // solids is marked Added. With no map, DifferentialType keeps whatever
                            // value GetSolids gave it.
                            if (operations != null)
                            {
                                if (operations.ContainsKey(leadcut.Id))
                                {
                                    solid.ElementData.DifferentialType = Jalvavel.Graphics.DifferentialType.Added;
                                }
                            }
                            items.Add(item);
                        }
                    }
                }
                // Once the guard has passed, the result is a list, possibly empty, and never null.
                return items;
            }
            return null;
        }

        /// <summary>
        /// Wraps all lead-cut solids in one aggregate item. This returns null both when the builder
        /// returns null and when it returns an empty list, so callers see a single "nothing to
        /// show" case.
        /// </summary>
        private Jalvavel.Graphics.GraphicsItem GetLeadcutSolidsItem(bool deformed = false, Dictionary<int, GraphicsItemOperation> operations = null)
        {
            List<Jalvavel.Graphics.GraphicsItem> items = this.GetLeadcutSolidItems(deformed, operations);
            if (items != null && items.Count > 0)
            {
                Jalvavel.Graphics.GraphicsItem result = null;
                // The deformed flag chooses the aggregate type, and the same flag was already used
                // when fetching the solids, so the type always matches the geometry.
                if (deformed)
                {
                    result = new Jalvavel.Graphics.GraphicsItem(Jalvavel.Graphics.GraphicsType.DeformedLeadcutToolingSolids);
                }
                else
                {
                    result = new Jalvavel.Graphics.GraphicsItem(Jalvavel.Graphics.GraphicsType.LeadcutToolingSolids);
                }
                // The collection takes the same object type, entity type and precision as its
                // member solids.
                Jalvavel.Graphics.GraphicsData.SolidCollectionData collection = new Jalvavel.Graphics.GraphicsData.SolidCollectionData();
                collection.ItemData.ObjectType = Jalvavel.Graphics.ObjectType.Part;
                collection.ItemData.EntityType = Jalvavel.Graphics.EntityType.Part;
                collection.ItemData.Precision = Jalvavel.Graphics.PrecisionType.None;
                foreach (Jalvavel.Graphics.GraphicsItem item in items)
                {
                    // Each wrapper's solid data is read before that wrapper is disposed. The
                    // per-solid wrappers do not outlive this method, and only their solid data is
                    // carried into the collection.
                    collection.Solids.Add(item.GetSolidData());
                    item.Dispose();
                }

                // The collection is attached only after every solid has been added, so the
                // returned item is complete.
                result.GraphicsData = collection;
                return result;
            }
            return null;
        }

        /// <summary>
        /// Same pattern as the lead-cut builder, but tool paths take no deformed flag and always
        /// request undeformed solids. Returns null when this.part, this.partToolings or the tool path list is missing
        /// or empty, and an empty list when nothing passes the operations filter.
        /// </summary>
        private List<Jalvavel.Graphics.GraphicsItem> GetToolPathSolidItems(Dictionary<int, GraphicsItemOperation> operations = null)
        {
            // This uses the same guarded order as the lead-cut builder: a missing part, tooling
            // set or tool path list, or an empty list, gives null.
            if (this.part != null && this.partToolings != null && this.partToolings.ToolPaths != null && this.partToolings.ToolPaths.Count > 0)
            {
                List<Jalvavel.Graphics.GraphicsItem> items = new List<Jalvavel.Graphics.GraphicsItem>();
                foreach (Toolings.PartToolPath toolPath in this.partToolings.ToolPaths)
                {
                    if (operations != null)
                    {
                        if (!operations.ContainsKey(toolPath.Id))
                        {
                            continue;
                        }
                    }
                    // The literal false is the deformed argument, so tool path solids are always
                    // requested undeformed whatever the caller's context.
                    List<Jalvavel.Graphics.GraphicsData.SolidData> solids = toolPath.GetSolids(Jalvavel.Graphics.PrecisionType.None, false);
                    if (solids != null && solids.Count > 0)
                    {
                        foreach (Jalvavel.Graphics.GraphicsData.SolidData solid in solids)
                        {
                            Jalvavel.Graphics.GraphicsItem item = null;
                            solid.Solid.Metadata = toolPath.Cam3DMetadata;
                            // Precision, types and metadata are set here before the wrapper is
                            // created. The values are the same as in the lead-cut builder even
                            // though the order differs.
                            solid.ItemData.Precision = Jalvavel.Graphics.PrecisionType.None;
                            solid.ItemData.ObjectType = Jalvavel.Graphics.ObjectType.Part;
                            solid.ItemData.EntityType = Jalvavel.Graphics.EntityType.Part;
                            item = new Jalvavel.Graphics.GraphicsItem(Jalvavel.Graphics.GraphicsType.ToolpathToolingSolid);
                            // The owning this.part Id is used for every solid, so tool paths are told
                            // apart only by their metadata.
                            solid.ItemData.Id = this.part.Id;
                            item.GraphicsData = solid;
                            // As with lead-cuts, any tool path reaching here under a non-null map
                            // has passed the filter, so each of its solids is marked Added.
                            if (operations != null)
                            {
                                if (operations.ContainsKey(toolPath.Id))
                                {
                                    solid.ElementData.DifferentialType = Jalvavel.Graphics.DifferentialType.Added;
                                }
                            }
                            items.Add(item);
                        }
                    }
                }
                return items;
            }
            return null;
        }

        /// <summary>
        /// This takes no deformed flag, so there is only one aggregate type for tool path solids.
        /// </summary>
        private Jalvavel.Graphics.GraphicsItem GetToolPathSolidsItem(Dictionary<int, GraphicsItemOperation> operations = null)
        {
            List<Jalvavel.Graphics.GraphicsItem> items = this.GetToolPathSolidItems(operations);
            if (items != null && items.Count > 0)
            {
                Jalvavel.Graphics.GraphicsItem result = new Jalvavel.Graphics.GraphicsItem(Jalvavel.Graphics.GraphicsType.ToolpathToolingSolids);
                Jalvavel.Graphics.GraphicsData.SolidCollectionData collection = new Jalvavel.Graphics.GraphicsData.SolidCollectionData();
                collection.ItemData.ObjectType = Jalvavel.Graphics.ObjectType.Part;
                collection.ItemData.EntityType = Jalvavel.Graphics.EntityType.Part;
                collection.ItemData.Precision = Jalvavel.Graphics.PrecisionType.None;
                foreach (Jalvavel.Graphics.GraphicsItem item in items)
                {
                    // The solid data is collected first and the wrapper disposed afterwards, as in
                    // the lead-cut collection builder.
                    collection.Solids.Add(item.GetSolidData());
                    item.Dispose();
                }
                result.GraphicsData = collection;
                return result;
            }
            return null;
        }

        /// <summary>
        /// Builds one item per scribing solid. It follows the lead-cut pattern, with null when the
        /// part, tooling set or scribing list is missing or empty, but it requests high-precision
        /// solids and uses the scribing solid type.
        /// </summary>
        private List<Jalvavel.Graphics.GraphicsItem> GetScribingSolidItems(bool deformed = false, Dictionary<int, GraphicsItemOperation> operations = null)
        {
            if (this.part != null && this.partToolings != null && this.partToolings.Scribings != null && this.partToolings.Scribings.Count > 0)
            {
                List<Jalvavel.Graphics.GraphicsItem> items = new List<Jalvavel.Graphics.GraphicsItem>();
                foreach (Toolings.PartScribing scribing in this.partToolings.Scribings)
                {
                    if (operations != null)
                    {
                        if (!operations.ContainsKey(scribing.Id))
                        {
                            continue;
                        }
                    }
                    // Scribings are the only tooling here fetched at PrecisionType.High, and the
                    // precision set on each solid and on the collection below matches it.
                    List<Jalvavel.Graphics.GraphicsData.SolidData> solids = scribing.GetSolids(Jalvavel.Graphics.PrecisionType.High, deformed);
                    if (solids != null && solids.Count > 0)
                    {
                        foreach (Jalvavel.Graphics.GraphicsData.SolidData solid in solids)
                        {
                            Jalvavel.Graphics.GraphicsItem item = null;
                            solid.ItemData.ObjectType = Jalvavel.Graphics.ObjectType.Part;
                            solid.ItemData.EntityType = Jalvavel.Graphics.EntityType.Part;
                            solid.Solid.Metadata = scribing.Cam3DMetadata;
                            // As with the other tooling kinds, every scribing solid carries the
                            // part's Id, so only its metadata tells one scribing from another.
                            solid.ItemData.Id = this.part.Id;
                            item = new Jalvavel.Graphics.GraphicsItem(Jalvavel.Graphics.GraphicsType.RealScribingToolingSolid);
                            item.GraphicsData = solid;
                            solid.ItemData.Precision = Jalvavel.Graphics.PrecisionType.High;
                            if (operations != null)
                            {
                                // Reached only by scribings that passed the key filter, so under a
                                // non-null map each of their solids is marked Added.
                                if (operations.ContainsKey(scribing.Id))
                                {
                                    solid.ElementData.DifferentialType = Jalvavel.Graphics.DifferentialType.Added;
                                }
                            }
                            items.Add(item);
                        }
                    }
                }
                return items;
            }
            return null;
        }

        /// <summary>
        /// Returns null when no scribing solids were built. Otherwise it returns one aggregate item
        /// whose type follows the deformed flag.
        /// </summary>
        private Jalvavel.Graphics.GraphicsItem GetScribingSolidsItem(bool deformed = false, Dictionary<int, GraphicsItemOperation> operations = null)
        {
            List<Jalvavel.Graphics.GraphicsItem> items = this.GetScribingSolidItems(deformed, operations);
            if (items != null && items.Count > 0)
            {
                Jalvavel.Graphics.GraphicsItem result = null;
                if (deformed)
                {
                    result = new Jalvavel.Graphics.GraphicsItem(Jalvavel.Graphics.GraphicsType.RealDeformedScribingToolingSolids);
                }
                else
                {
                    result = new Jalvavel.Graphics.GraphicsItem(Jalvavel.Graphics.GraphicsType.RealScribingToolingSolids);
                }
                Jalvavel.Graphics.GraphicsData.SolidCollectionData collection = new Jalvavel.Graphics.GraphicsData.SolidCollectionData();
                collection.ItemData.ObjectType = Jalvavel.Graphics.ObjectType.Part;
                collection.ItemData.EntityType = Jalvavel.Graphics.EntityType.Part;
                // High precision here keeps the collection consistent with the high-precision
                // scribing solids it holds.
                collection.ItemData.Precision = Jalvavel.Graphics.PrecisionType.High;
                foreach (Jalvavel.Graphics.GraphicsItem item in items)
                {
                    collection.Solids.Add(item.GetSolidData());
                    // Each wrapper is disposed only after its solid data has been added to the
                    // collection.
                    item.Dispose();
                }

                result.GraphicsData = collection;
                return result;
            }
            return null;
        }

        #endregion  Methods
    }
}
