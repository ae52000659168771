/*
 * Exposes the graphics layers stored for a DSTV part as typed properties. Most getters follow one
 * pattern: they look up a fixed GraphicsType key in the inherited graphicsItems collection, fetch
 * that item's GraphicsData, and return it cast to the expected class only when its Type tag
 * matches the expected GraphicsDataType. A missing key or null data gives null, while a present
 * item with the wrong tag throws InvalidOperationException. CadFile forwards to DstvFile. The
 * default constructor tags the entity as EntityType.DstvPart, and Clone goes through the copy
 * constructor, which leaves all copying to the EntityGraphics base.
 */
using Jalvavel.Graphics.GraphicsData;
using System;


namespace Jalvavel.Graphics
{
    public class DstvPartGraphics : EntityGraphics, IExtrudedPartEntity
    {

        /// <summary>
        /// Reads the PartError layer and returns it only when its data is tagged
        /// GraphicsDataType.Error. An absent key and a present item whose data is null both give
        /// null, so callers cannot tell these two cases apart.
        /// </summary>
        public GraphicsData.ErrorData Error
        {
            get
            {
                GraphicsItem item = null;
                GraphicsData.GraphicsData data = null;
                // Checking the key first means an absent layer returns null at the end of the
                // getter and never reaches the indexer lookup.
                if (graphicsItems.ContainsKey(GraphicsType.PartError))
                {
                    item = graphicsItems[GraphicsType.PartError];
                    data = item.GetGraphicsData();
                    // A null result here means the item exists but holds no data, which this
                    // getter treats the same as a missing layer.
                    if (data != null)
                    {
                        // The tag check guards the cast below: a wrong tag gives a descriptive
                        // InvalidOperationException instead of letting a mismatched object reach
                        // the cast. For example, if the PartError item held SolidCollection data,
                        // the message would read "The Error is of type SolidCollection".
                        if (data.Type == GraphicsDataType.Error)
                        {
                            return (GraphicsData.ErrorData)item.GetGraphicsData();
                        }
                        throw new System.InvalidOperationException("The Error is of type " + data.Type);
                    }
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Reads the PartCadFile layer and expects GraphicsDataType.CadFile. The CadFile property
        /// also reads through this getter, so both share its null and exception behaviour.
        /// </summary>
        public GraphicsData.CadFileData DstvFile
        {
            get
            {
                GraphicsItem item = null;
                GraphicsData.GraphicsData data = null;
                if (graphicsItems.ContainsKey(GraphicsType.PartCadFile))
                {
                    item = graphicsItems[GraphicsType.PartCadFile];
                    data = item.GetGraphicsData();
                    if (data != null)
                    {
                        if (data.Type == GraphicsDataType.CadFile)
                        {
                            return (GraphicsData.CadFileData)item.GetGraphicsData();
                        }
                        // The message names DstvFile, even when the caller reached this getter
                        // through CadFile.
                        throw new System.InvalidOperationException("The DstvFile is of type " + data.Type);
                    }
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Reads the FrontWebOutlinesSolids layer. This and each later solid getter expects
        /// GraphicsDataType.SolidCollection and uses the same null-or-throw rules as Error.
        /// </summary>
        public GraphicsData.SolidCollectionData FrontWebOutlinesSolids
        {
            get
            {
                GraphicsItem item = null;
                GraphicsData.GraphicsData data = null;
                if (graphicsItems.ContainsKey(GraphicsType.FrontWebOutlinesSolids))
                {
                    item = graphicsItems[GraphicsType.FrontWebOutlinesSolids];
                    data = item.GetGraphicsData();
                    if (data != null)
                    {
                        if (data.Type == GraphicsDataType.SolidCollection)
                        {
                            return (GraphicsData.SolidCollectionData)item.GetGraphicsData();
                        }
                        throw new System.InvalidOperationException("The FrontWebOutlinesSolids is of type " + data.Type);
                    }
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Reads the BackWebOutlinesSolids layer and expects a SolidCollection tag.
        /// </summary>
        public GraphicsData.SolidCollectionData BackWebOutlinesSolids
        {
            get
            {
                GraphicsItem item = null;
                GraphicsData.GraphicsData data = null;
                if (graphicsItems.ContainsKey(GraphicsType.BackWebOutlinesSolids))
                {
                    item = graphicsItems[GraphicsType.BackWebOutlinesSolids];
                    data = item.GetGraphicsData();
                    if (data != null)
                    {
                        if (data.Type == GraphicsDataType.SolidCollection)
                        {
                            return (GraphicsData.SolidCollectionData)item.GetGraphicsData();
                        }
                        throw new System.InvalidOperationException("The BackWebOutlinesSolids is of type " + data.Type);
                    }
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Reads the TopFlangeOutlinesSolids layer and expects a SolidCollection tag.
        /// </summary>
        public GraphicsData.SolidCollectionData TopFlangeOutlinesSolids
        {
            get
            {
                GraphicsItem item = null;
                GraphicsData.GraphicsData data = null;
                if (graphicsItems.ContainsKey(GraphicsType.TopFlangeOutlinesSolids))
                {
                    item = graphicsItems[GraphicsType.TopFlangeOutlinesSolids];
                    data = item.GetGraphicsData();
                    if (data != null)
                    {
                        if (data.Type == GraphicsDataType.SolidCollection)
                        {
                            return (GraphicsData.SolidCollectionData)item.GetGraphicsData();
                        }
                        throw new System.InvalidOperationException("The TopFlangeOutlinesSolids is of type " + data.Type);
                    }
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Reads the BottomFlangeOutlinesSolids layer and expects a SolidCollection tag.
        /// </summary>
        public GraphicsData.SolidCollectionData BottomFlangeOutlinesSolids
        {
            get
            {
                GraphicsItem item = null;
                GraphicsData.GraphicsData data = null;
                if (graphicsItems.ContainsKey(GraphicsType.BottomFlangeOutlinesSolids))
                {
                    item = graphicsItems[GraphicsType.BottomFlangeOutlinesSolids];
                    data = item.GetGraphicsData();
                    if (data != null)
                    {
                        if (data.Type == GraphicsDataType.SolidCollection)
                        {
                            return (GraphicsData.SolidCollectionData)item.GetGraphicsData();
                        }
                        throw new System.InvalidOperationException("The BottomFlangeOutlinesSolids is of type " + data.Type);
                    }
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Reads the InlineToolingSolids key, whose name differs from this property's name. The
        /// exception message uses the property name, so "InlineSolids" appears in it, not the key.
        /// </summary>
        public GraphicsData.SolidCollectionData InlineSolids
        {
            get
            {
                GraphicsItem item = null;
                GraphicsData.GraphicsData data = null;
                if (graphicsItems.ContainsKey(GraphicsType.InlineToolingSolids))
                {
                    item = graphicsItems[GraphicsType.InlineToolingSolids];
                    data = item.GetGraphicsData();
                    if (data != null)
                    {
                        if (data.Type == GraphicsDataType.SolidCollection)
                        {
                            return (GraphicsData.SolidCollectionData)item.GetGraphicsData();
                        }
                        throw new System.InvalidOperationException("The InlineSolids is of type " + data.Type);
                    }
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Reads the FastScribingToolingSolids key. As with InlineSolids, the key name and the
        /// property name differ, and the error message uses the property name.
        /// </summary>
        public GraphicsData.SolidCollectionData FastScribingSolids
        {
            get
            {
                GraphicsItem item = null;
                GraphicsData.GraphicsData data = null;
                if (graphicsItems.ContainsKey(GraphicsType.FastScribingToolingSolids))
                {
                    item = graphicsItems[GraphicsType.FastScribingToolingSolids];
                    data = item.GetGraphicsData();
                    if (data != null)
                    {
                        if (data.Type == GraphicsDataType.SolidCollection)
                        {
                            return (GraphicsData.SolidCollectionData)item.GetGraphicsData();
                        }
                        throw new System.InvalidOperationException("The FastScribingSolids is of type " + data.Type);
                    }
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Reads the BreakToolingSolids key and expects a SolidCollection tag.
        /// </summary>
        public GraphicsData.SolidCollectionData BreakSolids
        {
            get
            {
                GraphicsItem item = null;
                GraphicsData.GraphicsData data = null;
                if (graphicsItems.ContainsKey(GraphicsType.BreakToolingSolids))
                {
                    item = graphicsItems[GraphicsType.BreakToolingSolids];
                    data = item.GetGraphicsData();
                    if (data != null)
                    {
                        if (data.Type == GraphicsDataType.SolidCollection)
                        {
                            return (GraphicsData.SolidCollectionData)item.GetGraphicsData();
                        }
                        throw new System.InvalidOperationException("The BreakSolids is of type " + data.Type);
                    }
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Reads the RealHoleToolingSolids key and expects a SolidCollection tag.
        /// </summary>
        public GraphicsData.SolidCollectionData RealHoleSolids
        {
            get
            {
                GraphicsItem item = null;
                GraphicsData.GraphicsData data = null;
                if (graphicsItems.ContainsKey(GraphicsType.RealHoleToolingSolids))
                {
                    item = graphicsItems[GraphicsType.RealHoleToolingSolids];
                    data = item.GetGraphicsData();
                    if (data != null)
                    {
                        if (data.Type == GraphicsDataType.SolidCollection)
                        {
                            return (GraphicsData.SolidCollectionData)item.GetGraphicsData();
                        }
                        throw new System.InvalidOperationException("The RealHoleSolids is of type " + data.Type);
                    }
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Reads the FastMarkingToolingSolids key and expects a SolidCollection tag.
        /// </summary>
        public GraphicsData.SolidCollectionData FastMarkingSolids
        {
            get
            {
                GraphicsItem item = null;
                GraphicsData.GraphicsData data = null;
                if (graphicsItems.ContainsKey(GraphicsType.FastMarkingToolingSolids))
                {
                    item = graphicsItems[GraphicsType.FastMarkingToolingSolids];
                    data = item.GetGraphicsData();
                    if (data != null)
                    {
                        if (data.Type == GraphicsDataType.SolidCollection)
                        {
                            return (GraphicsData.SolidCollectionData)item.GetGraphicsData();
                        }
                        throw new System.InvalidOperationException("The FastMarkingSolids is of type " + data.Type);
                    }
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Reads the FoldToolingSolids key and expects a SolidCollection tag.
        /// </summary>
        public GraphicsData.SolidCollectionData FoldSolids
        {
            get
            {
                GraphicsItem item = null;
                GraphicsData.GraphicsData data = null;
                if (graphicsItems.ContainsKey(GraphicsType.FoldToolingSolids))
                {
                    item = graphicsItems[GraphicsType.FoldToolingSolids];
                    data = item.GetGraphicsData();
                    if (data != null)
                    {
                        if (data.Type == GraphicsDataType.SolidCollection)
                        {
                            return (GraphicsData.SolidCollectionData)item.GetGraphicsData();
                        }
                        throw new System.InvalidOperationException("The FoldSolids is of type " + data.Type);
                    }
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Reads the ChamferToolingSolids key and expects a SolidCollection tag.
        /// </summary>
        public GraphicsData.SolidCollectionData ChamferSolids
        {
            get
            {
                GraphicsItem item = null;
                GraphicsData.GraphicsData data = null;
                if (graphicsItems.ContainsKey(GraphicsType.ChamferToolingSolids))
                {
                    item = graphicsItems[GraphicsType.ChamferToolingSolids];
                    data = item.GetGraphicsData();
                    if (data != null)
                    {
                        if (data.Type == GraphicsDataType.SolidCollection)
                        {
                            return (GraphicsData.SolidCollectionData)item.GetGraphicsData();
                        }
                        throw new System.InvalidOperationException("The ChamferSolids is of type " + data.Type);
                    }
                    return null;
                }
                return null;
            }
        }

        public GraphicsData.SolidCollectionData FastMillingSolids
        {
            get
            {
                return null;
            }
        }

        public GraphicsData.SolidCollectionData LeadcutSolids
        {
            get
            {
                return null;
            }
        }

        public GraphicsData.LegendCollectionData HoleLegends
        {
            get
            {
                return null;
            }
        }
        public GraphicsData.SolidCollectionData FastHoleSolids
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Forwards to DstvFile, so this returns null when the PartCadFile layer is missing or
        /// empty, and throws when that layer holds data with another tag.
        /// </summary>
        public GraphicsData.CadFileData CadFile { get { return DstvFile; } }

        /// <summary>
        /// The base constructor runs first. The inherited type field is then set to DstvPart, so
        /// anything that branches on the entity type treats a freshly built instance as a DSTV
        /// part.
        /// </summary>
        public DstvPartGraphics() : base()
        {
            this.type = EntityType.DstvPart;
        }

        /// <summary>
        /// Does no work of its own beyond the base copy constructor; the type field and
        /// graphicsItems hold whatever that constructor gives them. The cast only selects the base
        /// constructor overload.
        /// </summary>
        public DstvPartGraphics(DstvPartGraphics clone) : base((EntityGraphics)clone)
        {

        }

        /// <summary>
        /// Builds the copy through the copy constructor, so the clone is a DstvPartGraphics and not
        /// a plain EntityGraphics. The declared return type is Object, so callers must cast the
        /// result back.
        /// </summary>
        public override Object Clone()
        {
            return new DstvPartGraphics(this);
        }

    }
}
