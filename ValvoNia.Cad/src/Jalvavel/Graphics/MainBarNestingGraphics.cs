/*
 * Exposes typed, read-only views of the graphics items held by a bar-nesting object, with one
 * property per GraphicsType key. Each getter follows the same path: it checks the inherited
 * graphicsItems collection for its key, fetches that item's GraphicsData and returns it cast to
 * the subtype the property promises. A missing key or a null payload yields null. A payload whose
 * Type tag does not match the expected GraphicsDataType throws InvalidOperationException. The
 * class adds no state of its own, so construction and Clone defer to the base class.
 */
using Jalvavel.Graphics.GraphicsData;

namespace Jalvavel.Graphics
{
    public sealed class MainBarNestingGraphics : BarNestingGraphics
    {
        /// <summary>
        /// Returns the PartError item's data as ErrorData. A null result can mean either that there
        /// is no entry or that the entry has no data, and callers cannot tell these apart.
        /// </summary>
        public ErrorData Error
        {
            get
            {
                // ContainsKey is checked before indexing so that an absent key returns null
                // instead of making the lookup fail.
                if (graphicsItems.ContainsKey(GraphicsType.PartError))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.PartError];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    // A present item with no data is treated the same as a missing item.
                    if (data == null)
                    {
                        return null;
                    }
                    // The Type tag is compared before casting instead of using an "as" cast, so a
                    // mismatched payload raises an exception instead of quietly becoming null.
                    if (data.Type == GraphicsDataType.Error)
                    {
                        // The cast is applied to the result of a second GetGraphicsData call, not
                        // to the local data. The Type check above only covers this object if the
                        // item returns the same data on each call.
                        return (ErrorData)item.GetGraphicsData();
                    }
                    throw new System.InvalidOperationException("TBD");
                }
                return null;
            }
        }
        /// <summary>
        /// Uses the same lookup pattern for the BarCam key and expects Cam data. Any other data
        /// type stored under that key throws.
        /// </summary>
        public CamData CAM
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.BarCam))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.BarCam];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if (data == null)
                    {
                        return null;
                    }
                    if (data.Type == GraphicsDataType.Cam)
                    {
                        return (CamData)item.GetGraphicsData();
                    }
                    throw new System.InvalidOperationException("TBD");
                }
                return null;
            }
        }
        /// <summary>
        /// The BarCam3D key pairs with the Cam3D data type. A plain Cam payload stored here would
        /// fail the tag check and throw, not convert.
        /// </summary>
        public Cam3DData CAM3D
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.BarCam3D))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.BarCam3D];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if (data == null)
                    {
                        return null;
                    }
                    if (data.Type == GraphicsDataType.Cam3D)
                    {
                        return (Cam3DData)item.GetGraphicsData();
                    }
                    throw new System.InvalidOperationException("TBD");
                }
                return null;
            }
        }
        /// <summary>
        /// The BarCad key expects CadFile data.
        /// </summary>
        public CadFileData Cad
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.BarCad))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.BarCad];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if (data == null)
                    {
                        return null;
                    }
                    if (data.Type == GraphicsDataType.CadFile)
                    {
                        return (CadFileData)item.GetGraphicsData();
                    }
                    throw new System.InvalidOperationException("TBD");
                }
                return null;
            }
        }
        /// <summary>
        /// FastBarEndCut and RealBarEndCut are separate keys that both expect Solid data. Each
        /// property reads only its own entry, so one can be null while the other is set.
        /// </summary>
        public SolidData FastEndCutSolid
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.FastBarEndCut))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.FastBarEndCut];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if (data == null)
                    {
                        return null;
                    }
                    if (data.Type == GraphicsDataType.Solid)
                    {
                        return (SolidData)item.GetGraphicsData();
                    }
                    throw new System.InvalidOperationException("TBD");
                }
                return null;
            }
        }
        /// <summary>
        /// Has the same shape as FastEndCutSolid, but reads the RealBarEndCut entry.
        /// </summary>
        public SolidData RealEndCutSolid
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.RealBarEndCut))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.RealBarEndCut];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if (data == null)
                    {
                        return null;
                    }
                    if (data.Type == GraphicsDataType.Solid)
                    {
                        return (SolidData)item.GetGraphicsData();
                    }
                    throw new System.InvalidOperationException("TBD");
                }
                return null;
            }
        }
        /// <summary>
        /// FrontBarRemain and BackBarRemain likewise both hold Boolean data under distinct keys,
        /// one for each end of the bar.
        /// </summary>
        public BooleanData FrontRemain
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.FrontBarRemain))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.FrontBarRemain];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if (data == null)
                    {
                        return null;
                    }
                    if (data.Type == GraphicsDataType.Boolean)
                    {
                        return (BooleanData)item.GetGraphicsData();
                    }
                    throw new System.InvalidOperationException("TBD");
                }
                return null;
            }
        }
        /// <summary>
        /// Mirrors FrontRemain for the BackBarRemain key.
        /// </summary>
        public BooleanData BackRemain
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.BackBarRemain))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.BackBarRemain];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if (data == null)
                    {
                        return null;
                    }
                    if (data.Type == GraphicsDataType.Boolean)
                    {
                        return (BooleanData)item.GetGraphicsData();
                    }
                    throw new System.InvalidOperationException("TBD");
                }
                return null;
            }
        }
        /// <summary>
        /// The minimum and maximum cut angles are stored as separate DoubleData entries. Nothing
        /// here checks that the minimum is below the maximum or that both are present together.
        /// </summary>
        public DoubleData MinCutAngle
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.MinCutAngle))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.MinCutAngle];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if (data == null)
                    {
                        return null;
                    }
                    if (data.Type == GraphicsDataType.Double)
                    {
                        return (DoubleData)item.GetGraphicsData();
                    }
                    throw new System.InvalidOperationException("TBD");
                }
                return null;
            }
        }
        /// <summary>
        /// Mirrors MinCutAngle for the MaxCutAngle key.
        /// </summary>
        public DoubleData MaxCutAngle
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.MaxCutAngle))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.MaxCutAngle];
                    GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if (data == null)
                    {
                        return null;
                    }
                    if (data.Type == GraphicsDataType.Double)
                    {
                        return (DoubleData)item.GetGraphicsData();
                    }
                    throw new System.InvalidOperationException("TBD");
                }
                return null;
            }
        }
        /// <summary>
        /// All setup is done by the base constructor, because this class declares no fields.
        /// </summary>
        public MainBarNestingGraphics()
            : base()
        {

        }
        /// <summary>
        /// Copy constructor used by Clone. The base constructor copies the shared state, and there
        /// is nothing extra to copy here.
        /// </summary>
        public MainBarNestingGraphics(MainBarNestingGraphics clone)
            : base(clone)
        {

        }
        /// <summary>
        /// Overrides Clone so the copy keeps the MainBarNestingGraphics type and its typed
        /// properties. The declared return type is object, so callers must cast the result back.
        /// </summary>
        public override object Clone()
        {
            return new MainBarNestingGraphics(this);
        }
    }
}
