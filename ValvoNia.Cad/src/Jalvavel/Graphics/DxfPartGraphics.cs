/*
 * Wraps a part's stored graphics items in typed read-only properties for a part loaded from a CAD
 * drawing file. Most accessors follow the same lookup: find the item under a fixed graphics-type
 * key in the inherited graphicsItems collection, fetch its data, check the data's Type tag, and
 * downcast. A missing item or null data gives null, and a tag that does not match throws. No
 * accessor writes to the collection, so what each one returns depends only on what other code has
 * stored under its key.
 */
using System;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using ValvoNia.Cad.GXF;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using Jalvavel.Graphics.Metadata;

namespace Jalvavel.Graphics
{
    /// <summary>
    /// Entity graphics for a drawing-file part, marked with EntityType.DxfPart on default
    /// construction and exposing its stored items through the accessors below.
    /// </summary>
    public class DxfPartGraphics : EntityGraphics, IExtrudedPartEntity
    {
        #region Graphics Accessors

        /// <summary>
        /// Returns the part's error data from the PartError item, or null when no such item exists
        /// or the item holds no data.
        /// </summary>
        public ErrorData Error
        {
            get
            {
                // Checking the key first lets an absent item come back as null, so the indexer is
                // only reached for keys that are present.
                if (graphicsItems.ContainsKey(GraphicsType.PartError))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.PartError];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();

                    // Null data and a wrong data type are treated differently: null gives a null
                    // result, while data tagged as anything other than Error throws
                    // InvalidOperationException. For example, a PartError item holding a
                    // CadFile-tagged object throws rather than returning null from the cast.
                    if (data == null)
                        return null;
                    else if (data.Type != GraphicsDataType.Error)
                        throw new System.InvalidOperationException(Codex.DecompressEntity(Convert.ToInt32(0)));
                    else
                        return item.GetGraphicsData() as ErrorData;
                }

                return null;
            }
        }

        /// <summary>
        /// Returns the drawing-file data stored under PartCadFile, using the same rules: no item or
        /// null data gives null, and data not tagged CadFile throws InvalidOperationException.
        /// </summary>
        public CadFileData DxfFile
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.PartCadFile))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.PartCadFile];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();

                    // Because the Type tag is compared before the as-cast, a mismatched payload
                    // fails loudly here instead of silently turning into null for the caller.
                    if (data == null)
                        return null;
                    else if (data.Type != GraphicsDataType.CadFile)
                        throw new System.InvalidOperationException(Codex.DecompressEntity(Convert.ToInt32(0)));
                    else
                        return item.GetGraphicsData() as CadFileData;
                }

                return null;
            }
        }

        /// <summary>
        /// Solid collection for the front web outlines, read from the FrontWebOutlinesSolids item;
        /// throws if that item's data is not tagged SolidCollection.
        /// </summary>
        public SolidCollectionData FrontWebOutlinesSolids
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.FrontWebOutlinesSolids))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.FrontWebOutlinesSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();

                    if (data == null)
                        return null;
                    else if (data.Type != GraphicsDataType.SolidCollection)
                        throw new System.InvalidOperationException(Codex.DecompressEntity(Convert.ToInt32(0)));
                    else
                        return item.GetGraphicsData() as SolidCollectionData;
                }

                return null;
            }
        }

        /// <summary>
        /// Solid collection for the back web outlines, read from BackWebOutlinesSolids with the
        /// same null and type rules as the front web.
        /// </summary>
        public SolidCollectionData BackWebOutlinesSolids
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.BackWebOutlinesSolids))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.BackWebOutlinesSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();

                    if (data == null)
                        return null;
                    else if (data.Type != GraphicsDataType.SolidCollection)
                        throw new System.InvalidOperationException(Codex.DecompressEntity(Convert.ToInt32(0)));
                    else
                        return item.GetGraphicsData() as SolidCollectionData;
                }

                return null;
            }
        }

        /// <summary>
        /// Solid collection for the top flange outlines from TopFlangeOutlinesSolids; null when the
        /// item or its data is missing.
        /// </summary>
        public SolidCollectionData TopFlangeOutlinesSolids
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.TopFlangeOutlinesSolids))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.TopFlangeOutlinesSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();

                    if (data == null)
                        return null;
                    else if (data.Type != GraphicsDataType.SolidCollection)
                        throw new System.InvalidOperationException(Codex.DecompressEntity(Convert.ToInt32(0)));
                    else
                        return item.GetGraphicsData() as SolidCollectionData;
                }

                return null;
            }
        }

        /// <summary>
        /// Solid collection for the bottom flange outlines from BottomFlangeOutlinesSolids, checked
        /// for the SolidCollection tag before the cast.
        /// </summary>
        public SolidCollectionData BottomFlangeOutlinesSolids
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.BottomFlangeOutlinesSolids))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.BottomFlangeOutlinesSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();

                    if (data == null)
                        return null;
                    else if (data.Type != GraphicsDataType.SolidCollection)
                        throw new System.InvalidOperationException(Codex.DecompressEntity(Convert.ToInt32(0)));
                    else
                        return item.GetGraphicsData() as SolidCollectionData;
                }

                return null;
            }
        }

        /// <summary>
        /// The property name and the key differ here: InlineSolids reads the item stored under
        /// InlineToolingSolids. Renaming either one must keep this pairing.
        /// </summary>
        public SolidCollectionData InlineSolids
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.InlineToolingSolids))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.InlineToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();

                    if (data == null)
                        return null;
                    else if (data.Type != GraphicsDataType.SolidCollection)
                        throw new System.InvalidOperationException(Codex.DecompressEntity(Convert.ToInt32(0)));
                    else
                        return item.GetGraphicsData() as SolidCollectionData;
                }

                return null;
            }
        }

        /// <summary>
        /// FastScribingSolids reads the FastScribingToolingSolids item, so the key carries an extra
        /// Tooling word that the property name leaves out.
        /// </summary>
        public SolidCollectionData FastScribingSolids
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.FastScribingToolingSolids))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.FastScribingToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();

                    if (data == null)
                        return null;
                    else if (data.Type != GraphicsDataType.SolidCollection)
                        throw new System.InvalidOperationException(Codex.DecompressEntity(Convert.ToInt32(0)));
                    else
                        return item.GetGraphicsData() as SolidCollectionData;
                }

                return null;
            }
        }

        /// <summary>
        /// Returns null in every case and does not consult graphicsItems, so callers receive null
        /// even if a break item has been stored for this part.
        /// </summary>
        public SolidCollectionData BreakSolids
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// RealHoleSolids is read from the RealHoleToolingSolids key; data with a tag other than
        /// SolidCollection throws InvalidOperationException.
        /// </summary>
        public SolidCollectionData RealHoleSolids
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.RealHoleToolingSolids))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.RealHoleToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();

                    if (data == null)
                        return null;
                    else if (data.Type != GraphicsDataType.SolidCollection)
                        throw new System.InvalidOperationException(Codex.DecompressEntity(Convert.ToInt32(0)));
                    else
                        return item.GetGraphicsData() as SolidCollectionData;
                }

                return null;
            }
        }

        /// <summary>
        /// FastHoleSolids is read from the FastHoleToolingSolids key and follows the same
        /// null-then-type-check order as the other solid accessors.
        /// </summary>
        public SolidCollectionData FastHoleSolids
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.FastHoleToolingSolids))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.FastHoleToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();

                    if (data == null)
                        return null;
                    else if (data.Type != GraphicsDataType.SolidCollection)
                        throw new System.InvalidOperationException(Codex.DecompressEntity(Convert.ToInt32(0)));
                    else
                        return item.GetGraphicsData() as SolidCollectionData;
                }

                return null;
            }
        }

        /// <summary>
        /// FastMarkingSolids maps to the FastMarkingToolingSolids key; absence of the item or of
        /// its data yields null.
        /// </summary>
        public SolidCollectionData FastMarkingSolids
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.FastMarkingToolingSolids))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.FastMarkingToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();

                    if (data == null)
                        return null;
                    else if (data.Type != GraphicsDataType.SolidCollection)
                        throw new System.InvalidOperationException(Codex.DecompressEntity(Convert.ToInt32(0)));
                    else
                        return item.GetGraphicsData() as SolidCollectionData;
                }

                return null;
            }
        }

        /// <summary>
        /// FoldSolids maps to the FoldToolingSolids key and returns its SolidCollectionData after
        /// the tag check.
        /// </summary>
        public SolidCollectionData FoldSolids
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.FoldToolingSolids))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.FoldToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();

                    if (data == null)
                        return null;
                    else if (data.Type != GraphicsDataType.SolidCollection)
                        throw new System.InvalidOperationException(Codex.DecompressEntity(Convert.ToInt32(0)));
                    else
                        return item.GetGraphicsData() as SolidCollectionData;
                }

                return null;
            }
        }

        /// <summary>
        /// Like BreakSolids, this always returns null without looking up any stored item.
        /// </summary>
        public SolidCollectionData ChamferSolids
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// FastMillingSolids maps to the FastMillingToolingSolids key using the same
        /// lookup-and-verify pattern.
        /// </summary>
        public SolidCollectionData FastMillingSolids
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.FastMillingToolingSolids))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.FastMillingToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();

                    if (data == null)
                        return null;
                    else if (data.Type != GraphicsDataType.SolidCollection)
                        throw new System.InvalidOperationException(Codex.DecompressEntity(Convert.ToInt32(0)));
                    else
                        return item.GetGraphicsData() as SolidCollectionData;
                }

                return null;
            }
        }

        /// <summary>
        /// LeadcutSolids maps to the LeadcutToolingSolids key; a non-SolidCollection tag throws
        /// instead of returning null.
        /// </summary>
        public SolidCollectionData LeadcutSolids
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.LeadcutToolingSolids))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.LeadcutToolingSolids];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();

                    if (data == null)
                        return null;
                    else if (data.Type != GraphicsDataType.SolidCollection)
                        throw new System.InvalidOperationException(Codex.DecompressEntity(Convert.ToInt32(0)));
                    else
                        return item.GetGraphicsData() as SolidCollectionData;
                }

                return null;
            }
        }

        /// <summary>
        /// Hole legends are the only accessor here that expects a LegendCollection tag instead of
        /// SolidCollection; any other tag on the HoleLegends item throws.
        /// </summary>
        public LegendCollectionData HoleLegends
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.HoleLegends))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.HoleLegends];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();

                    if (data == null)
                        return null;
                    else if (data.Type != GraphicsDataType.LegendCollection)
                        throw new System.InvalidOperationException(Codex.DecompressEntity(Convert.ToInt32(0)));
                    else
                        return item.GetGraphicsData() as LegendCollectionData;
                }

                return null;
            }
        }

        #endregion

        /// <summary>
        /// Exposes the same drawing-file data as DxfFile, so both names share its null and
        /// exception behaviour.
        /// </summary>
        public CadFileData CadFile
        {
            get
            {
                return DxfFile;
            }
        }

        /// <summary>
        /// Sets the entity type tag after the base constructor runs, which marks new instances as
        /// drawing-file parts.
        /// </summary>
        public DxfPartGraphics() : base()
        {
            this.type = EntityType.DxfPart;
        }

        /// <summary>
        /// Passes the source straight to the base copy constructor and sets nothing itself, so any
        /// per-part state comes only from what the base constructor carries over.
        /// </summary>
        public DxfPartGraphics(DxfPartGraphics clone) : base(clone)
        {
        }

        /// <summary>
        /// Builds the copy through the copy constructor so the result is a DxfPartGraphics rather
        /// than a plain base-class instance.
        /// </summary>
        public override object Clone()
        {
            return new DxfPartGraphics(this);
        }
    }
}
