/*
 * Exposes the graphics stored for a profile item by kind: real and fast solids, solid collections,
 * a mesh, meshes and an extrusion. Each property looks up its GraphicsType key in the inherited
 * graphicsItems and returns the stored data cast to the expected class. It returns null when the
 * key or its data is missing, and throws InvalidOperationException when the data is of another
 * kind. The fast solid properties fall back to their real counterparts only when no fast entry
 * exists. GetProfileType reads the fast solid's element subtype to tell plates from beams.
 */
using Jalvavel.Graphics.GraphicsData;
using ProfileType = ValvoNia.Cad.Cam3D.ProfileType;

namespace Jalvavel.Graphics
{
    public class ProfileItemGraphics : EntityGraphics
    {
        #region Properties

        #region Solid

        /// <summary>
        /// Null both when no RealProfileItemSolid entry exists and when the entry holds no data, so
        /// a caller cannot tell the two cases apart.
        /// </summary>
        public SolidData RealProfileItemSolid
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.RealProfileItemSolid))
                {
                    GraphicsItem graphicsItem = graphicsItems[GraphicsType.RealProfileItemSolid];
                    GraphicsData.GraphicsData graphicsData = graphicsItem.GetGraphicsData();

                    // A null payload is not an error and falls through to return null; only
                    // non-null data of the wrong kind throws.
                    if (graphicsData != null)
                    {
                        if (graphicsData.Type == GraphicsDataType.Solid)
                            return (SolidData)graphicsItem.GetGraphicsData();

                        // Reached when the entry holds data whose Type is not Solid, for example a
                        // SolidCollection stored under the single-solid key.
                        throw new System.InvalidOperationException("Wrong graphics data type");
                    }
                }

                return null;
            }
        }

        public SolidCollectionData RealProfileItemSolids
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.RealProfileItemSolids))
                {
                    GraphicsItem graphicsItem = graphicsItems[GraphicsType.RealProfileItemSolids];
                    GraphicsData.GraphicsData graphicsData = graphicsItem.GetGraphicsData();

                    if (graphicsData != null)
                    {
                        if (graphicsData.Type == GraphicsDataType.SolidCollection)
                            return (SolidCollectionData)graphicsItem.GetGraphicsData();

                        throw new System.InvalidOperationException("Wrong graphics data type");
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Unlike the real properties, this one treats a missing key and an empty entry
        /// differently.
        /// </summary>
        public SolidData FastProfileItemSolid
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.FastProfileItemSolid))
                {
                    GraphicsItem graphicsItem = graphicsItems[GraphicsType.FastProfileItemSolid];
                    GraphicsData.GraphicsData graphicsData = graphicsItem.GetGraphicsData();
                    if (graphicsData != null)
                    {
                        if (graphicsData.Type == GraphicsDataType.Solid)
                            return (SolidData)graphicsItem.GetGraphicsData();

                        throw new System.InvalidOperationException("Wrong graphics data type");
                    }
                    else
                    {
                        // An existing fast entry with no data returns null here without consulting
                        // the real solid, so an empty fast entry hides any real one.
                        return null;
                    }
                }
                else
                {
                    // With no fast entry at all, the real solid is used. It may itself be null, or
                    // throw if its data has the wrong type.
                    return RealProfileItemSolid;
                }
            }
        }

        public SolidCollectionData FastProfileItemSolids
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.FastProfileItemSolids))
                {
                    GraphicsItem graphicsItem = graphicsItems[GraphicsType.FastProfileItemSolids];
                    GraphicsData.GraphicsData graphicsData = graphicsItem.GetGraphicsData();
                    if (graphicsData != null)
                    {
                        if (graphicsData.Type == GraphicsDataType.SolidCollection)
                            return (SolidCollectionData)graphicsItem.GetGraphicsData();

                        throw new System.InvalidOperationException("Wrong graphics data type");
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    // Same rule as FastProfileItemSolid: the real collection is used only when the
                    // FastProfileItemSolids key is absent.
                    return RealProfileItemSolids;
                }
            }
        }
        #endregion

        #region Mesh
        /// <summary>
        /// Mesh and Meshes use separate keys and data types, and neither is derived from the other.
        /// </summary>
        public MeshData Mesh
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.ProfileItemMesh))
                {
                    GraphicsItem graphicsItem = graphicsItems[GraphicsType.ProfileItemMesh];
                    GraphicsData.GraphicsData graphicsData = graphicsItem.GetGraphicsData();

                    if (graphicsData != null)
                    {
                        if (graphicsData.Type == GraphicsDataType.Mesh)
                            return (MeshData)graphicsItem.GetGraphicsData();

                        throw new System.InvalidOperationException("Wrong graphics data type");
                    }
                }

                return null;
            }
        }

        public MeshCollectionData Meshes
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.ProfileItemMeshes))
                {
                    GraphicsItem graphicsItem = graphicsItems[GraphicsType.ProfileItemMeshes];
                    GraphicsData.GraphicsData graphicsData = graphicsItem.GetGraphicsData();

                    if (graphicsData != null)
                    {
                        if (graphicsData.Type == GraphicsDataType.MeshCollection)
                            return (MeshCollectionData)graphicsItem.GetGraphicsData();

                        throw new System.InvalidOperationException("Wrong graphics data type");
                    }
                }

                return null;
            }
        }
        #endregion

        #region Extrusion
        public ExtrusionData Extrusion
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.ProfileItemExtrusion))
                {
                    GraphicsItem graphicsItem = graphicsItems[GraphicsType.ProfileItemExtrusion];
                    GraphicsData.GraphicsData graphicsData = graphicsItem.GetGraphicsData();

                    if (graphicsData != null)
                    {
                        if (graphicsData.Type == GraphicsDataType.Extrusion)
                            return (ExtrusionData)graphicsItem.GetGraphicsData();

                        throw new System.InvalidOperationException("Wrong graphics data type");
                    }
                }

                return null;
            }
        }
        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Marks the entity as a profile item; the getters depend only on which keys are present,
        /// not on this value.
        /// </summary>
        public ProfileItemGraphics() : base()
        {

            type = EntityType.ProfileItem;
        }

        /// <summary>
        /// Adds nothing beyond base(clone), so the copy's contents and type are whatever the
        /// EntityGraphics copy constructor sets up.
        /// </summary>
        public ProfileItemGraphics(ProfileItemGraphics clone) : base(clone)
        {


        }

        #endregion

        #region Cloneable
        public override object Clone()
        {
            // Going through the copy constructor keeps the result a ProfileItemGraphics rather
            // than a plain EntityGraphics.
            return new ProfileItemGraphics(this);
        }
        #endregion
        
        #region Public Methods
        public ProfileType GetProfileType()
        {
            // Unknown remains when the solid found is null, or when its subtype is neither
            // PlateProfileItem nor BeamProfileItem.
            ProfileType profileType = ProfileType.Unknown;

            // Reading the fast property has two effects: an empty fast entry gives Unknown even
            // when a real solid exists, and wrong-typed data throws from here.
            SolidData solidData = this.FastProfileItemSolid;

            if (solidData != null)
            {
                if (solidData.ElementData.Subtype == ElementSubtype.PlateProfileItem)
                    profileType = ProfileType.Plate;

                // Both checks test the same Subtype value, so at most one assignment takes effect.
                // Collections, meshes and extrusions never affect the result.
                if (solidData.ElementData.Subtype == ElementSubtype.BeamProfileItem)
                    profileType = ProfileType.Beam;
            }

            return profileType;
        }
        #endregion
    }
}
