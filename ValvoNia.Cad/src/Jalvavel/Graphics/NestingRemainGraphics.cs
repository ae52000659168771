using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Items;

namespace Jalvavel.Graphics
{
    /// <summary>
    /// Graphics entity containing all the data for the remain part from grouping nesting calculation
    /// </summary>
    public class NestingRemainGraphics : EntityGraphics
    {
        #region Properties

        /// <summary>Gets error graphics Data</summary>
        /// <value>
        /// The data when the type of the graphics data is error
        /// </value>
        public ErrorData Error
        {
            get
            {
                // Every getter in this class follows one rule: null when the key is missing or the
                // data is null, the typed data when the type matches, and
                // InvalidOperationException when another data type is stored under the key.
                if (graphicsItems.ContainsKey(GraphicsType.PartError) == true)
                {
                    var partItem = graphicsItems[GraphicsType.PartError];
                    var partData = partItem.GetGraphicsData();

                    if (partData != null)
                    {
                        if (partData.Type == GraphicsDataType.Error)
                        {
                            // The data is fetched again instead of casting partData, so the type
                            // check applies to the first call's result only.
                            return (ErrorData)partItem.GetGraphicsData();
                        }
                        else
                        {
                            throw new System.InvalidOperationException(
                            SX.NestingRemainErrorDataType);
                        }
                    }
                }

                return (null);
            }
        }

        /// <summary>Gets remain profile solid graphics Data</summary>
        /// <value>
        /// The data when the type of the graphics data is solid
        /// </value>
        public SolidData RemainProfileSolid
        {
            get
            {
                // The remain solid is stored under the RemainProfileSolid key, unlike Error and
                // Mesh, which reuse the PartError and PartMesh keys.
                if (this.graphicsItems.ContainsKey(GraphicsType.RemainProfileSolid) == true)
                {
                    var partItem = this.graphicsItems[GraphicsType.RemainProfileSolid];
                    var partData = partItem.GetGraphicsData();

                    if (partData != null)
                    {
                        if (partData.Type == GraphicsDataType.Solid)
                        {
                            return (SolidData)partItem.GetGraphicsData();
                        }
                        else
                        {
                            throw new System.InvalidOperationException(
                            SX.NestingRemainProfileSolidDataType);
                        }
                    }
                }

                return (null);
            }
        }

        /// <summary>Gets part body mesh graphics Data</summary>
        /// <value>
        /// The data when the type of the graphics data is mesh
        /// </value>
        public MeshData Mesh
        {
            get
            {
                // The body mesh is read from the PartMesh key, so mesh data for a remain sits
                // under the same key a part uses.
                if (graphicsItems.ContainsKey(GraphicsType.PartMesh) == true)
                {
                    var partItem = graphicsItems[GraphicsType.PartMesh];
                    var partData = partItem.GetGraphicsData();

                    if (partData != null)
                    {
                        if (partData.Type == GraphicsDataType.Mesh)
                        {
                            return (MeshData)partItem.GetGraphicsData();
                        }
                        else
                        {
                            throw new System.InvalidOperationException(
                            SX.InvalidGraphicsRemainMeshType);
                        }
                    }
                }

                return (null);
            }
        }

        /// <summary>Gets tool solids contours removal graphics Data</summary>
        /// <value>
        /// The data when the type of the graphics data is solid collection
        /// </value>
        public SolidCollectionData OutlineSolids
        {
            get
            {
                // Outline and inline tooling solids are stored under separate keys but share the
                // SolidCollection type check.
                if (this.graphicsItems.ContainsKey(GraphicsType.OutlineToolingSolids) == true)
                {
                    var partItem = this.graphicsItems[GraphicsType.OutlineToolingSolids];
                    var partData = partItem.GetGraphicsData();

                    if (partData != null)
                    {
                        if (partData.Type == GraphicsDataType.SolidCollection)
                        {
                            return (SolidCollectionData)partItem.GetGraphicsData();
                        }
                        else
                        {
                            throw new System.InvalidOperationException(
                            SX.NestingRemainOutlineSolidCollectionDataType);
                        }
                    }
                }

                return (null);
            }
        }

        /// <summary>Gets tool solids holes removal graphics Data</summary>
        /// <value>
        /// The data when the type of the graphics data is solid collection
        /// </value>
        public SolidCollectionData InlineSolids
        {
            get
            {
                if (this.graphicsItems.ContainsKey(GraphicsType.InlineToolingSolids) == true)
                {
                    var partItem = this.graphicsItems[GraphicsType.InlineToolingSolids];
                    var partData = partItem.GetGraphicsData();

                    if (partData != null)
                    {
                        if (partData.Type == GraphicsDataType.SolidCollection)
                        {
                            return (SolidCollectionData)partItem.GetGraphicsData();
                        }
                        else
                        {
                            throw new System.InvalidOperationException(
                            SX.NestingRemainInlineSolidCollectionDataType);
                        }
                    }
                }

                return (null);
            }
        }

        /// <summary>Gets graphics Data containing the gcode</summary>
        /// <value>
        /// The data when the type of the graphics data is cam
        /// </value>
        public CamData CAM
        {
            get
            {
                // The machining code uses the RemainCam key and must hold Cam data, or reading
                // this property throws.
                if (this.graphicsItems.ContainsKey(GraphicsType.RemainCam) == true)
                {
                    var partItem = this.graphicsItems[GraphicsType.RemainCam];
                    var partData = partItem.GetGraphicsData();

                    if (partData != null)
                    {
                        if (partData.Type == GraphicsDataType.Cam)
                        {
                            return (CamData)partItem.GetGraphicsData();
                        }
                        else
                        {
                            throw new System.InvalidOperationException(
                            SX.InvalidNestingRemainCamType);
                        }
                    }
                }

                return (null);
            }
        }

        /// <summary>Gets Remain emf graphics Data</summary>
        /// <value>
        /// The data when the type of the graphics data is file
        /// </value>
        public FileData EMF
        {
            get
            {
                // The EMF image uses NestingRemainImageEMF, kept apart from the part image key
                // NestingPartImageEMF.
                if (this.graphicsItems.ContainsKey(GraphicsType.NestingRemainImageEMF) == true)
                {
                    var emfItem = graphicsItems[GraphicsType.NestingRemainImageEMF];
                    var imageData = emfItem.GetGraphicsData();

                    if (imageData != null)
                    {
                        if (imageData.Type == GraphicsDataType.File)
                        {
                            return (FileData)emfItem.GetGraphicsData();
                        }
                        else
                        {
                            throw new System.InvalidOperationException(
                            SX.InvalidNestingRemainImageType);
                        }
                    }
                }

                return (null);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor of the <see cref="NestingRemainGraphics"/> class
        /// </summary>
        public NestingRemainGraphics() : base()
        {
            // This class has no copy constructor and no Clone override, so copying it falls back
            // to whatever EntityGraphics provides.
            type = EntityType.NestingRemain;
        }

        #endregion Constructors
    }
}
