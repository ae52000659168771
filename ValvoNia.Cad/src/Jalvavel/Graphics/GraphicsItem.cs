/*
 * GraphicsItem holds one piece of graphics data tagged with a fixed GraphicsType kind, and can
 * keep it as a live object, as serialized bytes, or both. Data comes in through SetGraphicsData,
 * which checks it against the kind, through the unchecked GraphicsData setter, or as bytes through
 * the BinaryData setter. It goes out through GetGraphicsData and the typed getters, which decode
 * bytes on demand via ReadBinaryData, and through BinaryData, which serializes lazily via
 * WriteBinaryData. The hasBinary flag decides whether the bytes are authoritative; only then are
 * they decoded back into data. Three switches map each kind to its data class, and they must list
 * the same kinds to stay consistent.
 */
using System;
using System.Diagnostics;

namespace Jalvavel.Graphics
{
    /// <summary>
    /// Graphics item, holds the graphics data of one graphics type, optionally stored as binary data
    /// </summary>
    [DebuggerDisplay("Type={this.graphicsType}, GraphicsDataType={this.graphicsData.Type}")]
    public class GraphicsItem : ICloneable, IDisposable
    {
        #region fields

        /// <summary>
        /// Position set by callers through Order. Within this class it is only stored and carried
        /// over by the copy constructor and Clone; nothing here reads it to sort or compare.
        /// </summary>
        private int order;
        /// <summary>
        /// Kind that selects the data class in all three switches below. No setter exists, so it
        /// changes only through the constructors, and MemberwiseClone carries it into clones.
        /// </summary>
        private GraphicsType graphicsType;
        /// <summary>
        /// Live decoded object. It is null on a new item, after Dispose, and for a binary-backed
        /// item until GetGraphicsData decodes it. When it is non-null, GetGraphicsData returns it
        /// without looking at the bytes at all.
        /// </summary>
        private Jalvavel.Graphics.GraphicsData.GraphicsData graphicsData;
        /// <summary>
        /// Serialized form. It is either assigned from outside through BinaryData, produced by
        /// WriteBinaryData from the live object, or null when neither has happened.
        /// </summary>
        private byte[] binaryData;
        /// <summary>
        /// Only the constructors set this to false. The BinaryData setter and WriteBinaryData can
        /// only set it to true, so once true it stays true for the life of the instance, including
        /// after Dispose.
        /// </summary>
        private bool hasBinary;

        #endregion

        #region properties

        /// <summary>
        /// Plain read and write with no range check, so any int, including values below -1, is
        /// accepted and kept as given.
        /// </summary>
        public int Order
        {
            get { return order; }
            set { order = value; }
        }

        public GraphicsType GraphicsType
        {
            get { return graphicsType; }
        }

        public Jalvavel.Graphics.GraphicsData.GraphicsData GraphicsData
        {
            // Returns the field as is and never decodes bytes, so for a binary-backed item this
            // reads null until GetGraphicsData has run once.
            get { return graphicsData; }
            // Unlike SetGraphicsData, this setter does not check the data against the kind.
            set { graphicsData = value; }
        }

        public byte[] BinaryData
        {
            get
            {
                // Bytes are built lazily, only when none are cached. WriteBinaryData(false) leaves
                // hasBinary false, so the live object stays the source of truth and ReadBinaryData
                // will not replace it with these bytes.
                if (!hasBinary && binaryData == null)
                {
                    // Once this has run, binaryData is non-null and later reads return the cached
                    // bytes without serializing again, even if GraphicsData has changed since.
                    WriteBinaryData(false);
                }

                // Null when the item has neither live data nor bytes, because WriteBinaryData
                // writes nothing without graphicsData. For example, new
                // GraphicsItem(GraphicsType.PartMesh) with no data set returns null here.
                return binaryData;
            }
            set
            {
                // Null is ignored, so this setter cannot clear bytes or reset hasBinary. Assigned
                // bytes mark the item as binary-backed, and they are decoded by graphicsType on
                // the next GetGraphicsData call while graphicsData is null.
                if (value != null)
                {
                    hasBinary = true;
                    binaryData = value;
                }
            }
        }

        /// <summary>
        /// True once bytes have been assigned or written with set = true, and only then are they
        /// decoded back into data.
        /// </summary>
        public bool HasBinary
        {
            get { return hasBinary; }
        }

        #endregion

        #region ctor

        /// <summary>
        /// ctor
        /// </summary>
        public GraphicsItem()
        {
            // An item built without a kind takes no data, because SetGraphicsData rejects Unknown
            // and GetGraphicsData returns null for it.
            graphicsType = GraphicsType.Unknown;
            // Starting false means that bytes produced later by a plain BinaryData read stay a
            // cache and are not a source for decoding.
            hasBinary = false;
            // -1 marks an item with no order assigned yet.
            order = -1;
            // Both stores start empty, so a fresh item returns null from GetGraphicsData and from
            // BinaryData until one of them is filled.
            binaryData = null;
            graphicsData = null;
        }

        /// <summary>
        /// ctor with graphics type
        /// </summary>
        /// <param name="graphicsType"></param>
        public GraphicsItem(GraphicsType graphicsType) : this()
        {
            // The kind is fixed at construction, as it has no setter, and it decides which data
            // class is accepted, cast and decoded.
            this.graphicsType = graphicsType;
        }

        /// <summary>
        /// copy ctor
        /// </summary>
        /// <param name="clone"></param>
        public GraphicsItem(GraphicsItem clone)
        {
            // hasBinary is copied before the bytes below, so a source that still holds only live
            // data stays marked as not binary in the copy.
            order = clone.Order;
            hasBinary = clone.HasBinary;
            // The kind is read straight from the source's field. This constructor does not chain
            // to this(), so any field not assigned here keeps the language default: null for
            // binaryData and graphicsData.
            graphicsType = clone.graphicsType;

            // The property does not decode, so a source that holds only bytes has null live data
            // here. The copy then gets only the bytes and, if hasBinary was copied as true,
            // decodes its own object later.
            if (clone.GraphicsData != null)
            {
                // The copy holds whatever the data's own Clone returns, cast back to the base
                // class. How deep that copy goes depends on that Clone method.
                graphicsData = (Jalvavel.Graphics.GraphicsData.GraphicsData)clone.GraphicsData.Clone();
            }

            // Reading clone.BinaryData can serialize the source's data into bytes and cache them
            // on the source, so this copy constructor can change the source's state.
            if (clone.BinaryData != null)
            {
                // The byte array is deep-copied here, while Clone() shares the same array between
                // both items.
                binaryData = (byte[])clone.BinaryData.Clone();
            }
        }

        #endregion

        /// <summary>
        /// Only references are dropped here. hasBinary and graphicsType keep their values after
        /// disposal.
        /// </summary>
        public virtual void Dispose()
        {
            // If hasBinary was true, a later GetGraphicsData still calls ReadBinaryData. That call
            // then passes the now-null binaryData to the kind's GetData.
            graphicsData = null;
            // With both stores empty, a later BinaryData read returns null, because the getter's
            // WriteBinaryData call finds no live data to serialize.
            binaryData = null;
        }

        /// <summary>
        /// Get the graphics data, read from the binary data if needed
        /// </summary>
        /// <returns></returns>
        public Jalvavel.Graphics.GraphicsData.GraphicsData GetGraphicsData()
        {
            // Bytes are decoded only when no live object exists, and ReadBinaryData does nothing
            // unless hasBinary is true. An item with neither live data nor assigned bytes returns
            // null.
            if (graphicsData == null)
            {
                // ReadBinaryData writes the decoded object into graphicsData, so it is cached and
                // later calls skip decoding. Example: a PartMesh item given bytes through
                // BinaryData has a null field here. ReadBinaryData sees hasBinary true and stores
                // the result of MeshData.GetData(bytes). The switch below then casts that result
                // to MeshData and returns it.
                ReadBinaryData();
            }

            // Checked again because decoding may not have run (hasBinary false), or may have left
            // null for an unlisted kind or a GetData call that returned null.
            if (graphicsData != null)
            {
                // Each cast throws InvalidCastException if the stored object's class does not
                // match the kind. That can happen because the GraphicsData property setter skips
                // the check in SetGraphicsData.
                switch (graphicsType)
                {
                    case GraphicsType.ProfileItemError:
                    case GraphicsType.PartError:
                        // The cast only checks the class and does not change the reference, so the
                        // caller gets the very object held in the field, typed as the base class.
                        return (Jalvavel.Graphics.GraphicsData.ErrorData)GraphicsData;

                    case GraphicsType.PartCam:
                    case GraphicsType.BarCam:
                    case GraphicsType.RemainCam:
                        return (Jalvavel.Graphics.GraphicsData.CamData)GraphicsData;

                    // The two 3D cam kinds expect Cam3DData, while the three cam kinds above
                    // expect CamData. Each group is checked against its own class.
                    case GraphicsType.PartCam3D:
                    case GraphicsType.BarCam3D:
                        return (Jalvavel.Graphics.GraphicsData.Cam3DData)GraphicsData;

                    // All five image kinds expect FileData, matching the File entry for the same
                    // five kinds in SetGraphicsData and the FileData decoder in ReadBinaryData.
                    case GraphicsType.NestingPartImageEMF:
                    case GraphicsType.PlateNestingImageEMF:
                    case GraphicsType.NestingStockImageEMF:
                    case GraphicsType.NestingRemainImageEMF:
                    case GraphicsType.PartImageEMF:
                        return (Jalvavel.Graphics.GraphicsData.FileData)GraphicsData;

                    case GraphicsType.PartCadFile:
                    case GraphicsType.BarCad:
                        return (Jalvavel.Graphics.GraphicsData.CadFileData)GraphicsData;

                    case GraphicsType.ProfileItemMesh:
                    case GraphicsType.PartMesh:
                    case GraphicsType.PartDeformedMesh:
                        return (Jalvavel.Graphics.GraphicsData.MeshData)GraphicsData;

                    case GraphicsType.ProfileItemMeshes:
                    case GraphicsType.PartMeshes:
                    case GraphicsType.PartDeformedMeshes:
                        return (Jalvavel.Graphics.GraphicsData.MeshCollectionData)GraphicsData;

                    case GraphicsType.ProfileItemExtrusion:
                    case GraphicsType.PartExtrusion:
                    case GraphicsType.PartDeformedExtrusion:
                        return (Jalvavel.Graphics.GraphicsData.ExtrusionData)GraphicsData;

                    case GraphicsType.ImportedPartFaces:
                        return (Jalvavel.Graphics.GraphicsData.FaceData)GraphicsData;

                    // These 31 single-solid kinds appear in the same order in the Solid group of
                    // SetGraphicsData and the SolidData group of ReadBinaryData. A kind added here
                    // must be added to both.
                    case GraphicsType.FastProfileItemSolid:
                    case GraphicsType.RealProfileItemSolid:
                    case GraphicsType.FastPartProfileSolid:
                    case GraphicsType.RealPartProfileSolid:
                    case GraphicsType.BreakToolingSolid:
                    case GraphicsType.OutlineToolingSolid:
                    case GraphicsType.InlineToolingSolid:
                    case GraphicsType.RealScribingToolingSolid:
                    case GraphicsType.FastScribingToolingSolid:
                    case GraphicsType.MacroToolingSolid:
                    case GraphicsType.RealHoleToolingSolid:
                    case GraphicsType.FastHoleToolingSolid:
                    case GraphicsType.RealMillingToolingSolid:
                    case GraphicsType.FastMillingToolingSolid:
                    case GraphicsType.LeadcutToolingSolid:
                    case GraphicsType.RealMarkingToolingSolid:
                    case GraphicsType.FastMarkingToolingSolid:
                    case GraphicsType.FoldToolingSolid:
                    case GraphicsType.ChamferToolingSolid:
                    case GraphicsType.FastDeformedPartProfileSolid:
                    case GraphicsType.RealDeformedPartProfileSolid:
                    case GraphicsType.FastBarEndCut:
                    case GraphicsType.RealBarEndCut:
                    case GraphicsType.FrontWebOutlineSolid:
                    case GraphicsType.BackWebOutlineSolid:
                    case GraphicsType.TopFlangeOutlineSolid:
                    case GraphicsType.BottomFlangeOutlineSolid:
                    case GraphicsType.ToolpathToolingSolid:
                    case GraphicsType.DraftToolingSolid:
                    case GraphicsType.WeldToolingSolid:
                    case GraphicsType.RemainProfileSolid:
                        return (Jalvavel.Graphics.GraphicsData.SolidData)GraphicsData;

                    // These 40 plural kinds all expect SolidCollectionData. The same 40 appear in
                    // the SolidCollection groups of SetGraphicsData and ReadBinaryData.
                    case GraphicsType.BreakToolingSolids:
                    case GraphicsType.OutlineToolingSolids:
                    case GraphicsType.InlineToolingSolids:
                    case GraphicsType.RealScribingToolingSolids:
                    case GraphicsType.FastScribingToolingSolids:
                    case GraphicsType.MacroToolingSolids:
                    case GraphicsType.RealHoleToolingSolids:
                    case GraphicsType.FastHoleToolingSolids:
                    case GraphicsType.RealMillingToolingSolids:
                    case GraphicsType.FastMillingToolingSolids:
                    case GraphicsType.LeadcutToolingSolids:
                    case GraphicsType.RealMarkingToolingSolids:
                    case GraphicsType.FastMarkingToolingSolids:
                    case GraphicsType.FoldToolingSolids:
                    case GraphicsType.ChamferToolingSolids:
                    case GraphicsType.DeformedOutlineToolingSolids:
                    case GraphicsType.DeformedInlineToolingSolids:
                    case GraphicsType.FastDeformedMarkingToolingSolids:
                    case GraphicsType.RealDeformedMarkingToolingSolids:
                    case GraphicsType.RealDeformedScribingToolingSolids:
                    case GraphicsType.FastDeformedScribingToolingSolids:
                    case GraphicsType.RealDeformedMillingToolingSolids:
                    case GraphicsType.FastDeformedMillingToolingSolids:
                    case GraphicsType.RealDeformedHoleToolingSolids:
                    case GraphicsType.FastDeformedHoleToolingSolids:
                    case GraphicsType.DeformedChamferToolingSolids:
                    case GraphicsType.FrontWebOutlinesSolids:
                    case GraphicsType.BackWebOutlinesSolids:
                    case GraphicsType.TopFlangeOutlinesSolids:
                    case GraphicsType.BottomFlangeOutlinesSolids:
                    case GraphicsType.ToolpathToolingSolids:
                    case GraphicsType.DraftToolingSolids:
                    case GraphicsType.WeldToolingSolids:
                    case GraphicsType.DeformedLeadcutToolingSolids:
                    case GraphicsType.RealProfileItemSolids:
                    case GraphicsType.FastProfileItemSolids:
                    case GraphicsType.FastPartProfileSolids:
                    case GraphicsType.RealPartProfileSolids:
                    case GraphicsType.FastDeformedPartProfileSolids:
                    case GraphicsType.RealDeformedPartProfileSolids:
                        return (Jalvavel.Graphics.GraphicsData.SolidCollectionData)GraphicsData;

                    case GraphicsType.HoleLegend:
                        return (Jalvavel.Graphics.GraphicsData.LegendData)GraphicsData;

                    case GraphicsType.HoleLegends:
                        return (Jalvavel.Graphics.GraphicsData.LegendCollectionData)GraphicsData;

                    case GraphicsType.PartOrigin:
                        return (Jalvavel.Graphics.GraphicsData.PointData)GraphicsData;

                    case GraphicsType.FrontBarRemain:
                    case GraphicsType.BackBarRemain:
                        return (Jalvavel.Graphics.GraphicsData.BooleanData)GraphicsData;

                    case GraphicsType.MinCutAngle:
                    case GraphicsType.MaxCutAngle:
                        return (Jalvavel.Graphics.GraphicsData.DoubleData)GraphicsData;

                    case GraphicsType.PartBrep:
                        return (Jalvavel.Graphics.GraphicsData.BrepData)GraphicsData;

                    // Kinds not listed here return null even when data is stored.
                    default:
                        // GraphicsType.Unknown also lands here. So a default-constructed item
                        // returns null even if data was forced in through the GraphicsData
                        // property setter.
                        return null;
                }
            }

            // Reached when there is no live data and decoding produced none: a new item, a
            // disposed item, or one whose bytes were never marked as authoritative.
            return null;
        }

        /// <summary>
        /// Set the graphics data if its type fits the graphics type
        /// </summary>
        /// <param name="graphicsData"></param>
        /// <returns>true if set</returns>
        public bool SetGraphicsData(Jalvavel.Graphics.GraphicsData.GraphicsData graphicsData)
        {
            // Assigned in every listed case. The default case returns before the comparison reads
            // it, which satisfies C# definite-assignment rules.
            GraphicsDataType expectedType;

            // This kind-to-data-type table must stay in step with the casts in GetGraphicsData and
            // the decoders in ReadBinaryData. A kind added to one switch but not the others is
            // rejected, returned as null, or not decoded.
            switch (graphicsType)
            {
                case GraphicsType.ProfileItemError:
                case GraphicsType.PartError:
                    expectedType = GraphicsDataType.Error;
                    break;

                case GraphicsType.ProfileItemExtrusion:
                case GraphicsType.PartExtrusion:
                case GraphicsType.PartDeformedExtrusion:
                    expectedType = GraphicsDataType.Extrusion;
                    break;

                case GraphicsType.PartCam:
                case GraphicsType.BarCam:
                case GraphicsType.RemainCam:
                    // For example, an item of kind BarCam accepts only data whose Type is Cam.
                    // Passing data of type Mesh returns false at the comparison below and leaves
                    // the old data in place.
                    expectedType = GraphicsDataType.Cam;
                    break;

                case GraphicsType.PartCam3D:
                case GraphicsType.BarCam3D:
                    expectedType = GraphicsDataType.Cam3D;
                    break;

                case GraphicsType.ProfileItemMesh:
                case GraphicsType.PartMesh:
                case GraphicsType.PartDeformedMesh:
                    expectedType = GraphicsDataType.Mesh;
                    break;

                case GraphicsType.ProfileItemMeshes:
                case GraphicsType.PartMeshes:
                case GraphicsType.PartDeformedMeshes:
                    expectedType = GraphicsDataType.MeshCollection;
                    break;

                case GraphicsType.ImportedPartFaces:
                    expectedType = GraphicsDataType.Faces;
                    break;

                case GraphicsType.FastProfileItemSolid:
                case GraphicsType.RealProfileItemSolid:
                case GraphicsType.FastPartProfileSolid:
                case GraphicsType.RealPartProfileSolid:
                case GraphicsType.BreakToolingSolid:
                case GraphicsType.OutlineToolingSolid:
                case GraphicsType.InlineToolingSolid:
                case GraphicsType.RealScribingToolingSolid:
                case GraphicsType.FastScribingToolingSolid:
                case GraphicsType.MacroToolingSolid:
                case GraphicsType.RealHoleToolingSolid:
                case GraphicsType.FastHoleToolingSolid:
                case GraphicsType.RealMillingToolingSolid:
                case GraphicsType.FastMillingToolingSolid:
                case GraphicsType.LeadcutToolingSolid:
                case GraphicsType.RealMarkingToolingSolid:
                case GraphicsType.FastMarkingToolingSolid:
                case GraphicsType.FoldToolingSolid:
                case GraphicsType.ChamferToolingSolid:
                case GraphicsType.FastDeformedPartProfileSolid:
                case GraphicsType.RealDeformedPartProfileSolid:
                case GraphicsType.FastBarEndCut:
                case GraphicsType.RealBarEndCut:
                case GraphicsType.FrontWebOutlineSolid:
                case GraphicsType.BackWebOutlineSolid:
                case GraphicsType.TopFlangeOutlineSolid:
                case GraphicsType.BottomFlangeOutlineSolid:
                case GraphicsType.ToolpathToolingSolid:
                case GraphicsType.DraftToolingSolid:
                case GraphicsType.WeldToolingSolid:
                case GraphicsType.RemainProfileSolid:
                    expectedType = GraphicsDataType.Solid;
                    break;

                case GraphicsType.BreakToolingSolids:
                case GraphicsType.OutlineToolingSolids:
                case GraphicsType.InlineToolingSolids:
                case GraphicsType.RealScribingToolingSolids:
                case GraphicsType.FastScribingToolingSolids:
                case GraphicsType.MacroToolingSolids:
                case GraphicsType.RealHoleToolingSolids:
                case GraphicsType.FastHoleToolingSolids:
                case GraphicsType.RealMillingToolingSolids:
                case GraphicsType.FastMillingToolingSolids:
                case GraphicsType.LeadcutToolingSolids:
                case GraphicsType.RealMarkingToolingSolids:
                case GraphicsType.FastMarkingToolingSolids:
                case GraphicsType.FoldToolingSolids:
                case GraphicsType.ChamferToolingSolids:
                case GraphicsType.DeformedOutlineToolingSolids:
                case GraphicsType.DeformedInlineToolingSolids:
                case GraphicsType.FastDeformedMarkingToolingSolids:
                case GraphicsType.RealDeformedMarkingToolingSolids:
                case GraphicsType.RealDeformedScribingToolingSolids:
                case GraphicsType.FastDeformedScribingToolingSolids:
                case GraphicsType.RealDeformedMillingToolingSolids:
                case GraphicsType.FastDeformedMillingToolingSolids:
                case GraphicsType.RealDeformedHoleToolingSolids:
                case GraphicsType.FastDeformedHoleToolingSolids:
                case GraphicsType.DeformedChamferToolingSolids:
                case GraphicsType.FrontWebOutlinesSolids:
                case GraphicsType.BackWebOutlinesSolids:
                case GraphicsType.TopFlangeOutlinesSolids:
                case GraphicsType.BottomFlangeOutlinesSolids:
                case GraphicsType.ToolpathToolingSolids:
                case GraphicsType.DraftToolingSolids:
                case GraphicsType.WeldToolingSolids:
                case GraphicsType.DeformedLeadcutToolingSolids:
                case GraphicsType.RealProfileItemSolids:
                case GraphicsType.FastProfileItemSolids:
                case GraphicsType.FastPartProfileSolids:
                case GraphicsType.RealPartProfileSolids:
                case GraphicsType.FastDeformedPartProfileSolids:
                case GraphicsType.RealDeformedPartProfileSolids:
                    // Solid and SolidCollection are separate expectations. A single solid cannot
                    // be stored under a plural kind such as FoldToolingSolids, and a collection
                    // cannot be stored under FoldToolingSolid.
                    expectedType = GraphicsDataType.SolidCollection;
                    break;

                case GraphicsType.NestingPartImageEMF:
                case GraphicsType.PlateNestingImageEMF:
                case GraphicsType.NestingStockImageEMF:
                case GraphicsType.NestingRemainImageEMF:
                case GraphicsType.PartImageEMF:
                    expectedType = GraphicsDataType.File;
                    break;

                case GraphicsType.PartCadFile:
                case GraphicsType.BarCad:
                    expectedType = GraphicsDataType.CadFile;
                    break;

                case GraphicsType.HoleLegend:
                    expectedType = GraphicsDataType.Legend;
                    break;

                case GraphicsType.HoleLegends:
                    expectedType = GraphicsDataType.LegendCollection;
                    break;

                case GraphicsType.PartOrigin:
                    expectedType = GraphicsDataType.Point;
                    break;

                case GraphicsType.FrontBarRemain:
                case GraphicsType.BackBarRemain:
                    expectedType = GraphicsDataType.Boolean;
                    break;

                case GraphicsType.MinCutAngle:
                case GraphicsType.MaxCutAngle:
                    expectedType = GraphicsDataType.Double;
                    break;

                case GraphicsType.PartBrep:
                    expectedType = GraphicsDataType.Brep;
                    break;

                // Unknown and unlisted kinds accept no data at all, so the method returns false
                // and graphicsData keeps its old value.
                default:
                    return false;
            }

            // A null argument throws here for every listed kind. For an unlisted kind the method
            // returns false earlier and never touches the argument.
            if (graphicsData.Type != expectedType)
            {
                // Both false returns happen before any field is written, so a false result always
                // leaves the item exactly as it was.
                return false;
            }

            // Only the live object is replaced. Cached binaryData and hasBinary are left as they
            // were, so BinaryData can still return bytes from earlier data.
            this.graphicsData = graphicsData;
            // True means only that the live object was replaced. Calling WriteBinaryData(true)
            // afterwards is what makes binaryData match it and marks the bytes as authoritative.
            return true;
        }

        /// <summary>
        /// Each typed getter below checks Type before casting, so a mismatch gives null instead of
        /// an exception. Each call can still trigger decoding through GetGraphicsData.
        /// </summary>
        public Jalvavel.Graphics.GraphicsData.Cam3DData GetCam3DData()
        {
            // Any decoding done through GetGraphicsData is cached in graphicsData, so later typed
            // getters on the same item reuse the same object.
            Jalvavel.Graphics.GraphicsData.GraphicsData data = GetGraphicsData();
            if (data != null && data.Type == GraphicsDataType.Cam3D)
            {
                return (Jalvavel.Graphics.GraphicsData.Cam3DData)data;
            }
            return null;
        }

        public Jalvavel.Graphics.GraphicsData.CamData GetCamData()
        {
            Jalvavel.Graphics.GraphicsData.GraphicsData data = GetGraphicsData();
            // Example: calling this on a PartMesh item decodes or returns MeshData, whose Type is
            // Mesh rather than Cam, so the method returns null instead of throwing.
            if (data != null && data.Type == GraphicsDataType.Cam)
            {
                return (Jalvavel.Graphics.GraphicsData.CamData)data;
            }
            return null;
        }

        /// <summary>
        /// Among the kinds, only PartOrigin maps to Point in SetGraphicsData and ReadBinaryData.
        /// </summary>
        public Jalvavel.Graphics.GraphicsData.PointData GetPointData()
        {
            Jalvavel.Graphics.GraphicsData.GraphicsData data = GetGraphicsData();
            if (data != null && data.Type == GraphicsDataType.Point)
            {
                return (Jalvavel.Graphics.GraphicsData.PointData)data;
            }
            return null;
        }

        /// <summary>
        /// ProfileItemError and PartError are the two kinds mapped to Error in all three switches.
        /// </summary>
        public Jalvavel.Graphics.GraphicsData.ErrorData GetErrorData()
        {
            Jalvavel.Graphics.GraphicsData.GraphicsData data = GetGraphicsData();
            if (data != null && data.Type == GraphicsDataType.Error)
            {
                return (Jalvavel.Graphics.GraphicsData.ErrorData)data;
            }
            return null;
        }

        /// <summary>
        /// Matches the five image kinds mapped to File in SetGraphicsData.
        /// </summary>
        public Jalvavel.Graphics.GraphicsData.FileData GetFileData()
        {
            Jalvavel.Graphics.GraphicsData.GraphicsData data = GetGraphicsData();
            if (data != null && data.Type == GraphicsDataType.File)
            {
                return (Jalvavel.Graphics.GraphicsData.FileData)data;
            }
            return null;
        }

        /// <summary>
        /// PartCadFile and BarCad are the two kinds mapped to CadFile in all three switches.
        /// </summary>
        public Jalvavel.Graphics.GraphicsData.CadFileData GetCadFileData()
        {
            Jalvavel.Graphics.GraphicsData.GraphicsData data = GetGraphicsData();
            if (data != null && data.Type == GraphicsDataType.CadFile)
            {
                return (Jalvavel.Graphics.GraphicsData.CadFileData)data;
            }
            return null;
        }

        /// <summary>
        /// Covers the 31 single-solid kinds. The 40 plural kinds need GetSolidCollectionData
        /// instead.
        /// </summary>
        public Jalvavel.Graphics.GraphicsData.SolidData GetSolidData()
        {
            Jalvavel.Graphics.GraphicsData.GraphicsData data = GetGraphicsData();
            if (data != null && data.Type == GraphicsDataType.Solid)
            {
                return (Jalvavel.Graphics.GraphicsData.SolidData)data;
            }
            return null;
        }

        /// <summary>
        /// ProfileItemMesh, PartMesh and PartDeformedMesh are the three kinds mapped to Mesh.
        /// </summary>
        public Jalvavel.Graphics.GraphicsData.MeshData GetMeshData()
        {
            Jalvavel.Graphics.GraphicsData.GraphicsData data = GetGraphicsData();
            if (data != null && data.Type == GraphicsDataType.Mesh)
            {
                return (Jalvavel.Graphics.GraphicsData.MeshData)data;
            }
            return null;
        }

        /// <summary>
        /// ProfileItemExtrusion, PartExtrusion and PartDeformedExtrusion are the three kinds mapped
        /// to Extrusion.
        /// </summary>
        public Jalvavel.Graphics.GraphicsData.ExtrusionData GetExtrusionData()
        {
            Jalvavel.Graphics.GraphicsData.GraphicsData data = GetGraphicsData();
            if (data != null && data.Type == GraphicsDataType.Extrusion)
            {
                return (Jalvavel.Graphics.GraphicsData.ExtrusionData)data;
            }
            return null;
        }

        /// <summary>
        /// ImportedPartFaces is the only kind mapped to Faces, and its data class is FaceData.
        /// </summary>
        public Jalvavel.Graphics.GraphicsData.FaceData GetFaceData()
        {
            Jalvavel.Graphics.GraphicsData.GraphicsData data = GetGraphicsData();
            if (data != null && data.Type == GraphicsDataType.Faces)
            {
                return (Jalvavel.Graphics.GraphicsData.FaceData)data;
            }
            return null;
        }

        /// <summary>
        /// Covers the 40 plural solid kinds, which all decode to SolidCollectionData.
        /// </summary>
        public Jalvavel.Graphics.GraphicsData.SolidCollectionData GetSolidCollectionData()
        {
            Jalvavel.Graphics.GraphicsData.GraphicsData data = GetGraphicsData();
            if (data != null && data.Type == GraphicsDataType.SolidCollection)
            {
                return (Jalvavel.Graphics.GraphicsData.SolidCollectionData)data;
            }
            return null;
        }

        /// <summary>
        /// ProfileItemMeshes, PartMeshes and PartDeformedMeshes are the three kinds mapped to
        /// MeshCollection.
        /// </summary>
        public Jalvavel.Graphics.GraphicsData.MeshCollectionData GetMeshCollectionData()
        {
            Jalvavel.Graphics.GraphicsData.GraphicsData data = GetGraphicsData();
            if (data != null && data.Type == GraphicsDataType.MeshCollection)
            {
                return (Jalvavel.Graphics.GraphicsData.MeshCollectionData)data;
            }
            return null;
        }

        /// <summary>
        /// HoleLegend is the only kind mapped to Legend.
        /// </summary>
        public Jalvavel.Graphics.GraphicsData.LegendData GetLegendData()
        {
            Jalvavel.Graphics.GraphicsData.GraphicsData data = GetGraphicsData();
            if (data != null && data.Type == GraphicsDataType.Legend)
            {
                return (Jalvavel.Graphics.GraphicsData.LegendData)data;
            }
            return null;
        }

        /// <summary>
        /// HoleLegends is the only kind mapped to LegendCollection.
        /// </summary>
        public Jalvavel.Graphics.GraphicsData.LegendCollectionData GetLegendCollectionData()
        {
            Jalvavel.Graphics.GraphicsData.GraphicsData data = GetGraphicsData();
            if (data != null && data.Type == GraphicsDataType.LegendCollection)
            {
                return (Jalvavel.Graphics.GraphicsData.LegendCollectionData)data;
            }
            return null;
        }

        /// <summary>
        /// Write the graphics data to the binary data
        /// </summary>
        /// <param name="set">mark the item as holding binary data</param>
        protected internal void WriteBinaryData(bool @set = false)
        {
            // With no live data, existing bytes and hasBinary are left untouched, so this never
            // clears cached bytes.
            if (graphicsData != null)
            {
                // The bytes are rebuilt on every call, overwriting any cached or assigned bytes
                // with a fresh serialization.
                binaryData = graphicsData.GetBytes();

                // Pass true to make the bytes authoritative. After that, a null graphicsData is
                // rebuilt from them on demand.
                if (@set)
                {
                    // Nothing in this method sets hasBinary to false. A call with false after an
                    // earlier call with true still leaves the item binary-backed.
                    hasBinary = true;
                }
            }
        }

        /// <summary>
        /// Read the graphics data from the binary data
        /// </summary>
        protected internal void ReadBinaryData()
        {
            // Without hasBinary the bytes came only from lazy serialization, so the live object is
            // not overwritten from them.
            if (hasBinary)
            {
                // A fresh empty instance of the kind's data class is made only to call GetData on.
                // The object it returns becomes graphicsData.
                Jalvavel.Graphics.GraphicsData.GraphicsData data = null;

                // Each case returns straight after its decoder, so at most one decoder runs per
                // call. Only the default case falls through to the end of the method.
                switch (graphicsType)
                {
                    case GraphicsType.ProfileItemError:
                    case GraphicsType.PartError:
                        data = new Jalvavel.Graphics.GraphicsData.ErrorData();
                        // Whatever GetData returns is stored without a check, including null. A
                        // stored object of the wrong class is caught only by the cast in
                        // GetGraphicsData, which throws.
                        graphicsData = data.GetData(binaryData);
                        return;

                    case GraphicsType.PartCam:
                    case GraphicsType.BarCam:
                    case GraphicsType.RemainCam:
                        data = new Jalvavel.Graphics.GraphicsData.CamData();
                        graphicsData = data.GetData(binaryData);
                        return;

                    case GraphicsType.PartCam3D:
                    case GraphicsType.BarCam3D:
                        data = new Jalvavel.Graphics.GraphicsData.Cam3DData();
                        graphicsData = data.GetData(binaryData);
                        return;

                    case GraphicsType.ProfileItemMesh:
                    case GraphicsType.PartMesh:
                    case GraphicsType.PartDeformedMesh:
                        data = new Jalvavel.Graphics.GraphicsData.MeshData();
                        graphicsData = data.GetData(binaryData);
                        return;

                    case GraphicsType.ProfileItemMeshes:
                    case GraphicsType.PartMeshes:
                    case GraphicsType.PartDeformedMeshes:
                        data = new Jalvavel.Graphics.GraphicsData.MeshCollectionData();
                        graphicsData = data.GetData(binaryData);
                        return;

                    case GraphicsType.ProfileItemExtrusion:
                    case GraphicsType.PartExtrusion:
                    case GraphicsType.PartDeformedExtrusion:
                        data = new Jalvavel.Graphics.GraphicsData.ExtrusionData();
                        graphicsData = data.GetData(binaryData);
                        return;

                    case GraphicsType.ImportedPartFaces:
                        data = new Jalvavel.Graphics.GraphicsData.FaceData();
                        graphicsData = data.GetData(binaryData);
                        return;

                    case GraphicsType.FastProfileItemSolid:
                    case GraphicsType.RealProfileItemSolid:
                    case GraphicsType.FastPartProfileSolid:
                    case GraphicsType.RealPartProfileSolid:
                    case GraphicsType.BreakToolingSolid:
                    case GraphicsType.OutlineToolingSolid:
                    case GraphicsType.InlineToolingSolid:
                    case GraphicsType.RealScribingToolingSolid:
                    case GraphicsType.FastScribingToolingSolid:
                    case GraphicsType.MacroToolingSolid:
                    case GraphicsType.RealHoleToolingSolid:
                    case GraphicsType.FastHoleToolingSolid:
                    case GraphicsType.RealMillingToolingSolid:
                    case GraphicsType.FastMillingToolingSolid:
                    case GraphicsType.LeadcutToolingSolid:
                    case GraphicsType.RealMarkingToolingSolid:
                    case GraphicsType.FastMarkingToolingSolid:
                    case GraphicsType.FoldToolingSolid:
                    case GraphicsType.ChamferToolingSolid:
                    case GraphicsType.FastDeformedPartProfileSolid:
                    case GraphicsType.RealDeformedPartProfileSolid:
                    case GraphicsType.FastBarEndCut:
                    case GraphicsType.RealBarEndCut:
                    case GraphicsType.FrontWebOutlineSolid:
                    case GraphicsType.BackWebOutlineSolid:
                    case GraphicsType.TopFlangeOutlineSolid:
                    case GraphicsType.BottomFlangeOutlineSolid:
                    case GraphicsType.ToolpathToolingSolid:
                    case GraphicsType.DraftToolingSolid:
                    case GraphicsType.WeldToolingSolid:
                    case GraphicsType.RemainProfileSolid:
                        // The 31 single-solid kinds all decode through SolidData, the same
                        // grouping that GetGraphicsData casts to and SetGraphicsData expects.
                        data = new Jalvavel.Graphics.GraphicsData.SolidData();
                        graphicsData = data.GetData(binaryData);
                        return;

                    case GraphicsType.BreakToolingSolids:
                    case GraphicsType.OutlineToolingSolids:
                    case GraphicsType.InlineToolingSolids:
                    case GraphicsType.RealScribingToolingSolids:
                    case GraphicsType.FastScribingToolingSolids:
                    case GraphicsType.MacroToolingSolids:
                    case GraphicsType.RealHoleToolingSolids:
                    case GraphicsType.FastHoleToolingSolids:
                    case GraphicsType.RealMillingToolingSolids:
                    case GraphicsType.FastMillingToolingSolids:
                    case GraphicsType.LeadcutToolingSolids:
                    case GraphicsType.RealMarkingToolingSolids:
                    case GraphicsType.FastMarkingToolingSolids:
                    case GraphicsType.FoldToolingSolids:
                    case GraphicsType.ChamferToolingSolids:
                    case GraphicsType.DeformedOutlineToolingSolids:
                    case GraphicsType.DeformedInlineToolingSolids:
                    case GraphicsType.FastDeformedMarkingToolingSolids:
                    case GraphicsType.RealDeformedMarkingToolingSolids:
                    case GraphicsType.RealDeformedScribingToolingSolids:
                    case GraphicsType.FastDeformedScribingToolingSolids:
                    case GraphicsType.RealDeformedMillingToolingSolids:
                    case GraphicsType.FastDeformedMillingToolingSolids:
                    case GraphicsType.RealDeformedHoleToolingSolids:
                    case GraphicsType.FastDeformedHoleToolingSolids:
                    case GraphicsType.DeformedChamferToolingSolids:
                    case GraphicsType.FrontWebOutlinesSolids:
                    case GraphicsType.BackWebOutlinesSolids:
                    case GraphicsType.TopFlangeOutlinesSolids:
                    case GraphicsType.BottomFlangeOutlinesSolids:
                    case GraphicsType.ToolpathToolingSolids:
                    case GraphicsType.DraftToolingSolids:
                    case GraphicsType.WeldToolingSolids:
                    case GraphicsType.DeformedLeadcutToolingSolids:
                    case GraphicsType.RealProfileItemSolids:
                    case GraphicsType.FastProfileItemSolids:
                    case GraphicsType.FastPartProfileSolids:
                    case GraphicsType.RealPartProfileSolids:
                    case GraphicsType.FastDeformedPartProfileSolids:
                    case GraphicsType.RealDeformedPartProfileSolids:
                        // The 40 plural solid kinds all decode through SolidCollectionData. Keep
                        // this list in step with the other two switches.
                        data = new Jalvavel.Graphics.GraphicsData.SolidCollectionData();
                        graphicsData = data.GetData(binaryData);
                        return;

                    case GraphicsType.NestingPartImageEMF:
                    case GraphicsType.PlateNestingImageEMF:
                    case GraphicsType.NestingStockImageEMF:
                    case GraphicsType.NestingRemainImageEMF:
                    case GraphicsType.PartImageEMF:
                        data = new Jalvavel.Graphics.GraphicsData.FileData();
                        graphicsData = data.GetData(binaryData);
                        return;

                    case GraphicsType.PartCadFile:
                    case GraphicsType.BarCad:
                        data = new Jalvavel.Graphics.GraphicsData.CadFileData();
                        graphicsData = data.GetData(binaryData);
                        return;

                    case GraphicsType.HoleLegend:
                        data = new Jalvavel.Graphics.GraphicsData.LegendData();
                        graphicsData = data.GetData(binaryData);
                        return;

                    case GraphicsType.HoleLegends:
                        data = new Jalvavel.Graphics.GraphicsData.LegendCollectionData();
                        graphicsData = data.GetData(binaryData);
                        return;

                    case GraphicsType.PartOrigin:
                        data = new Jalvavel.Graphics.GraphicsData.PointData();
                        graphicsData = data.GetData(binaryData);
                        return;

                    case GraphicsType.FrontBarRemain:
                    case GraphicsType.BackBarRemain:
                        data = new Jalvavel.Graphics.GraphicsData.BooleanData();
                        graphicsData = data.GetData(binaryData);
                        return;

                    case GraphicsType.MinCutAngle:
                    case GraphicsType.MaxCutAngle:
                        data = new Jalvavel.Graphics.GraphicsData.DoubleData();
                        graphicsData = data.GetData(binaryData);
                        return;

                    case GraphicsType.PartBrep:
                        data = new Jalvavel.Graphics.GraphicsData.BrepData();
                        graphicsData = data.GetData(binaryData);
                        return;

                    default:
                        // For an unlisted kind with bytes present, the live object is cleared
                        // rather than kept.
                        graphicsData = null;
                        // Because graphicsData is left null, each later GetGraphicsData call on
                        // such an item runs this method again and again ends with null.
                        break;
                }
            }
        }

        /// <summary>
        /// Unlike the copy constructor, this never serializes the source, because it reads fields
        /// rather than the BinaryData property.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies order, kind, hasBinary and the binaryData reference, so both
            // items share one byte array until either one assigns a new array.
            GraphicsItem item = (GraphicsItem)MemberwiseClone();

            // When the source holds only bytes, the copy keeps the shared array and null data. It
            // decodes its own object later if hasBinary is true.
            if (graphicsData != null)
            {
                // Only the live data is deep-cloned, so changes to the copy's data do not reach
                // the original.
                item.GraphicsData = (Jalvavel.Graphics.GraphicsData.GraphicsData)graphicsData.Clone();
            }

            // Returned as object to fit ICloneable, so callers cast the result back to
            // GraphicsItem.
            return item;
        }
    }
}
