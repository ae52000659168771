/*
 * Builds and caches the preview graphics for an assembly: per-part graphics items, one placement
 * record per pairing of part item and assembly item, and a separate entity holding the assembly's
 * weld tooling solids. GetGraphicsObject builds the preview object once and reuses it on later
 * calls. It then calls GetGraphicsEntity, which looks up the assembly's tooling and stores it in a
 * field. The private weld helpers read that field, so they only work after GetGraphicsEntity has
 * set it. The manager owns the cached preview object and the structure entity and disposes both.
 */
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Graphics;
using Jalvavel.Graphics.Metadata;
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Items = Jalvavel.Graphics.GraphicsData;
using Matrix = ValvoNia.Cad.Geometry.Array.Matrix;

namespace ValvoNia.Cad.Cam3D.Graphics
{
    using GraphicsType = Jalvavel.Graphics.GraphicsType;
    internal sealed class AssemblyGraphicsManager : GraphicsManager
    {
        /// <summary>
        /// Source of parts, part items and tooling; cleared on Dispose, after which both public
        /// methods return null.
        /// </summary>
        private Assembly assembly;
        /// <summary>
        /// Set only by GetGraphicsEntity and read by the weld helpers, so it holds whatever the
        /// last lookup found, including null.
        /// </summary>
        private AssemblyToolings tooling;
        /// <summary>
        /// Cached preview object; once non-null, GetGraphicsObject reuses it instead of rebuilding
        /// the part and item data.
        /// </summary>
        private ProjectPreviewObject graphics;
        /// <summary>
        /// Weld tooling entity; replaced and disposed on each successful GetGraphicsEntity call.
        /// </summary>
        private ProjectPreviewGraphics structure;

        internal AssemblyGraphicsManager(
            Assembly assembly)
        {
            this.assembly = assembly;
            tooling = null;
            graphics = null;
        }

        internal AssemblyGraphicsManager(
            Assembly assembly,
            ProjectPreviewObject graphics)
            : this(assembly)
        {
            // A supplied preview object makes the first GetGraphicsObject call take the cached
            // path, so part graphics are never rebuilt from the parts.
            if (graphics is not null) this.graphics = graphics;
        }

        #region Dispose

        public override void Dispose()
        {
            assembly = null;
            tooling = null;

            // The preview object is disposed even when it came from the caller, so ownership
            // passes to this manager.
            if (graphics is not null) graphics.Dispose();
            graphics = null;

            if (structure is not null) structure.Dispose();
            structure = null;

            base.Dispose();
        }

        #endregion Dispose

        #region Public methods

        /// <summary>
        /// Returns the cached or newly built preview object. It returns null until a build has
        /// happened if the assembly, its Cam3D item, its parts or its part items are missing or
        /// empty.
        /// </summary>
        internal override GraphicsObject GetGraphicsObject()
        {
            if (assembly is not null && assembly.ItemCam3D is not null)
            {
                List<Part> parts = assembly.GetParts();
                List<PartItem> items = assembly.GetPartItems();

                if (parts is not null && parts.Count > 0 && items is not null && items.Count > 0)
                {
                    Dictionary<int, List<AssemblyItemData>> itemsData = new();
                    Dictionary<int, PartGraphics> partsData = new();
                    if (graphics is null)
                    {
                        foreach (Part part in parts)
                        {
                            PartObject po = null;

                            #region Getting Graphics Object

                            // Part graphics are fetched before UpdateGraphics is called, so the
                            // object used here is the one returned before the update.
                            po = part.GetGraphics(false);
                            part.UpdateGraphics();

                            // A part contributes graphics only when it has entities and at least
                            // one graphics item; other parts are left out of the preview.
                            if (po is not null && po.Entities is not null && po.Entities.Count > 0 && po.Part is not null && po.Part.GraphicsItems is not null && po.Part.GraphicsItems.Count > 0)
                            {
                                PartGraphics pd = new();
                                // Parts sharing an Id keep only the first one seen; the extra
                                // PartGraphics built for a duplicate is dropped.
                                if (!partsData.ContainsKey(part.Id))
                                {
                                    partsData.Add(part.Id, pd);
                                    pd.Id = part.Id;
                                    foreach (GraphicsItem gdItem in po.Part.GraphicsItems.Values)
                                    {
                                        Items.GraphicsData gd = gdItem.GetGraphicsData();
                                        if (gd is not null && gd.ItemData is not null)
                                        {
                                            // Each part's graphics data is retagged as project
                                            // preview and stamped with the part Id, so picks on
                                            // the preview resolve to the part.
                                            gd.ItemData.ObjectType = ObjectType.ProjectPreview;
                                            gd.ItemData.EntityType = EntityType.ProjectPreview;
                                            gd.ItemData.Id = pd.Id;
                                        }
                                        pd.AddItem(gdItem);
                                    }
                                }
                            }
                            #endregion
                        }

                        // Starts at -1 so the first record gets Order 0. Every part item is paired
                        // with every assembly item, item-major: 2 part items and 3 assembly items
                        // give orders 0, 1, 2 for the first part item and 3, 4, 5 for the second.
                        int order = -1;
                        foreach (PartItem item in items)
                        {
                            foreach (AssemblyItem aItem in assembly.AssemblyItems)
                            {
                                AssemblyItemData d = new AssemblyItemData();
                                d.AssemblyItemId = aItem.Id;
                                d.PartItemId = item.Id;
                                order++;
                                d.Order = order;
                                d.PartId = item.GetPart().Id;
                                // A missing matrix on either side is replaced with a 4x4 identity,
                                // so the stored matrices are never null.
                                d.AssemblyItemMatrix = aItem.Matrix is not null ? aItem.Matrix : Matrix.Identity(4);
                                d.PartItemMatrix = item.Matrix is not null ? item.Matrix : Matrix.Identity(4);

                                // Only part items that have their own matrix are recorded; for the
                                // others the numbered record is dropped, leaving gaps in Order.
                                if (item.Matrix is not null)
                                {
                                    if (!itemsData.ContainsKey(d.PartId))
                                        itemsData.Add(d.PartId, new List<AssemblyItemData>());
                                    if (itemsData.ContainsKey(d.PartId))
                                        itemsData[d.PartId].Add(d);
                                }
                            }
                        }

                        #region Setting Graphics to GraphicsManager

                        // Assembly item records are added only when some part produced graphics;
                        // with no part graphics the preview object stays empty but is still
                        // cached.
                        graphics = new ProjectPreviewObject();
                        if (partsData.Count > 0)
                        {
                            foreach (int id in partsData.Keys)
                            {
                                graphics.AddPartGraphics(id, partsData[id]);
                            }

                            if (itemsData.Count > 0)
                            {
                                // Records are added grouped by part Id, so their insertion order
                                // can differ from the Order numbers.
                                foreach (int id in itemsData.Keys)
                                {
                                    foreach (AssemblyItemData data in itemsData[id])
                                    {
                                        graphics.AddAssemblyItem(data);
                                    }
                                }
                            }
                        }

                        #endregion Setting Graphics to GraphicsManager
                    }
                    else
                    {
                        // Copies the cached part graphics into the local dictionary, keeping the
                        // first entry per Id.
                        if (graphics.Parts is not null)
                        {
                            // existing parts graphics
                            foreach (int id in graphics.Parts.Keys)
                                if (!partsData.ContainsKey(id))
                                    partsData.Add(id, graphics.Parts[id]);
                        }

                        if (graphics.AssemblyItems is not null)
                        {
                            // existing items data
                            foreach (int id in graphics.AssemblyItems.Keys)
                            {
                                if (!itemsData.ContainsKey(id))
                                    itemsData.Add(id, new List<AssemblyItemData>());

                                // The cached collection maps each key to one record, so every list
                                // built here holds exactly one entry.
                                AssemblyItemData data = graphics.AssemblyItems[id];
                                itemsData[id].Add(data);
                            }
                        }
                    }

                    // Rebuilds the weld tooling entity on every call; it is null when the assembly
                    // has no tooling.
                    graphics.Assembly = (ProjectPreviewGraphics)GetGraphicsEntity();
                }
            }

            return graphics;
        }

        /// <summary>
        /// Returns a fresh weld tooling entity, or null when the assembly, its parts, its part
        /// items or its tooling list are missing or empty.
        /// </summary>
        internal override EntityGraphics GetGraphicsEntity()
        {
            if (assembly is not null && assembly.ItemCam3D is not null)
            {
                List<Part> parts = assembly.GetParts();
                List<PartItem> items = assembly.GetPartItems();

                if (parts is not null && parts.Count > 0 && items is not null && items.Count > 0)
                {
                    AssemblyToolings toolings = assembly.GetToolings();
                    if (toolings is not null && toolings.Count > 0)
                    {
                        // Stores the matching tooling for the weld helpers, which read the field
                        // instead of taking a parameter.
                        tooling = assembly.ItemCam3D.Toolings.Assemblies.FindByAssemblyId(assembly.Id);

                        #region Setting Entities
                        // The previous entity is disposed before it is replaced, so only the
                        // latest one stays alive.
                        if (structure is not null) structure.Dispose();
                        structure = new ProjectPreviewGraphics();
                        #region Cleaning Project Object
                        try
                        {
                            GraphicsItem gd = getWeldingToolingGraphics();
                            if (gd is not null)
                            {
                                structure.AddItem(gd);
                            }
                        }
                        catch (Exception ex)
                        {
                            // There no need to pass exception to upper source.
                            structure.ErrorType = EntityErrorType.ModelingError;
                            // The error is kept on the entity, for example
                            // "System.InvalidOperationException - message:...", and the entity is
                            // still returned so the caller gets an entity marked with a modeling
                            // error.
                            structure.ErrorDetails = ex.GetType().ToString() + " - message:" + ex.Message;
                        }
                        // Returned even when no weld graphics were added, so a tooling with no
                        // welds yields an empty entity rather than null.
                        return structure;
                        #endregion
                        #endregion Setting Entities
                    }
                }
            }
            return null;
        }

        #endregion Public Methods

        #region Private methods

        /// <summary>
        /// Wraps every solid of every weld in its own graphics item. Returns null when there is no
        /// assembly, no tooling or no welds, and an empty list when the welds yield no solids.
        /// </summary>
        List<GraphicsItem> getWeldingListoolingGraphics()
        {
            if (assembly is not null)
            {
                if (tooling is not null)
                {
                    if (tooling.Welds is not null && tooling.Welds.Count > 0)
                    {
                        List<GraphicsItem> gdItems = new List<GraphicsItem>();
                        foreach (AssemblyWeld weld in tooling.Welds)
                        {
                            // Solids are requested without precision, matching the precision
                            // stamped on their item data below.
                            List<Items.SolidData> items = weld.GetSolids(PrecisionType.None);
                            if (items is not null && items.Count > 0)
                            {
                                foreach (Items.SolidData gd in items)
                                {
                                    if (gd.ItemData is not null)
                                    {
                                        gd.ItemData.Precision = PrecisionType.None;
                                        // Each solid is tagged with its weld's main part Id, so a
                                        // weld picks as the part it belongs to.
                                        gd.ItemData.Id = weld.MainPartId;
                                        gd.ItemData.EntityType = EntityType.Assembly;
                                        gd.ItemData.ObjectType = ObjectType.ProjectPreview;
                                    }

                                    // Solids whose item data is null are still wrapped and
                                    // returned, just without the tags.
                                    GraphicsItem gdSolid = new(GraphicsType.WeldToolingSolid);
                                    gdSolid.GraphicsData = gd;

                                    gdItems.Add(gdSolid);
                                }
                            }
                        }
                        return gdItems;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Gets solids as single collection data.
        /// By which this will be rendered faster.
        /// Collection will be [ SolidCollectionData ]
        /// Rather than [ SolidData, SolidData, SolidData, ... ]
        /// </summary>
        GraphicsItem getWeldingToolingGraphics()
        {
            List<GraphicsItem> list = getWeldingListoolingGraphics();
            // An empty list is treated like null, so no collection item is made when the welds
            // yield no solids.
            if (list is not null && list.Count > 0)
            {
                GraphicsItem ret = new GraphicsItem(GraphicsType.WeldToolingSolids);
                Items.SolidCollectionData data = new();
                data.ItemData.EntityType = EntityType.Assembly;
                data.ItemData.ObjectType = ObjectType.ProjectPreview;
                data.ItemData.Precision = PrecisionType.None;
                foreach (GraphicsItem item in list)
                {
                    // The solid inside each single-solid wrapper is taken back out and placed in
                    // the shared collection. The per-solid wrappers are not kept.
                    data.Solids.Add(item.GetSolidData());
                }
                ret.GraphicsData = data;
                return ret;
            }
            return null;
        }

        #endregion Private methods
    }
}
