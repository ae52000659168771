/*
 * Builds the 3D graphics for a beam-type profile item by extruding its section profile along +X by
 * the item's length. The constructor resolves the item's section profile from the Cam3D base data.
 * GetGraphicsEntity then stores a fresh ProfileItemGraphics in the shared graphicsEntity field and
 * adds up to seven items to it: precise solids, fast solids, a plain extrusion vector and meshes.
 * The mesh builders do not extrude anything themselves; they read the fast solids back from
 * graphicsEntity, so they only produce output when called after the fast builders in the same
 * pass.
 */
namespace ValvoNia.Cad.Cam3D.Graphics
{
    using System;
    using System.Collections.Generic;
    using ValvoNia.Cad.Cam3D.BaseData;
    using ValvoNia.Cad.Cam3D.ProfileItems;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using ValvoNia.Base;
    using Jalvavel.Graphics;
    using Jalvavel.Graphics.GraphicsData;
    using Jalvavel.Graphics.Metadata;
    using Jalvavel.Graphics.Solids;

    /// <summary>
    /// Graphics manager for profile items whose ProfileType is Beam. Each builder returns null
    /// instead of throwing when the item, the profile or the usable geometry is missing.
    /// </summary>
    internal sealed class BeamProfileItemGraphicsManager : ProfileItemGraphicsManager
    {
        /// <summary>
        /// Rejects a null item or any non-beam item. When the item belongs to a Cam3D, it also
        /// fails if the item's ProfileId has no matching profile in that Cam3D's BaseData.
        /// </summary>
        internal BeamProfileItemGraphicsManager(ProfileItem profileItem) : base(profileItem)
        {
            if (profileItem == null
                || profileItem.ProfileType != ProfileType.Beam)
            {
                // The exception message is the parameter name, not a description of the failure.
                throw new InvalidOperationException(nameof(profileItem));
            }

            // The lookup runs only when the item is attached to a Cam3D. Otherwise no profile is
            // resolved here, and each builder that needs one skips its work.
            if (this.profileItem != null)
            {
                if (this.profileItem.ItemCam3D != null)
                {
                    this.profile = this.profileItem.ItemCam3D.BaseData.Profiles.GetItemById(
                        this.profileItem.ProfileId);

                    // A ProfileId that matches nothing in the profile table is treated as a
                    // construction error rather than deferred to drawing time.
                    if (this.profile == null)
                    {
                        throw new InvalidOperationException(nameof(profile));
                    }
                }
            }
        }

        #region Methods

        /// <summary>
        /// Returns null only when the item or the profile is missing. Otherwise it always returns
        /// an entity, which may carry an ErrorType explaining why it has fewer items or none.
        /// </summary>
        internal override EntityGraphics GetGraphicsEntity()
        {
            if (this.profileItem != null)
            {
                if (this.profile != null)
                {
                    // The new entity is assigned to the shared field before any builder runs.
                    // GetProfileItemMesh and GetProfileItemMeshCollection look up items on this
                    // field, so they see what earlier builders added during this same call.
                    graphicsEntity = new ProfileItemGraphics();

                    // A profile with SectionType.Unknown produces an empty entity flagged
                    // ProfileNotManaged, and no geometry is attempted.
                    if (this.profile.Type != SectionType.Unknown)
                    {
                        // A zero or negative length produces an empty entity flagged
                        // InvalidDimensions. Each builder repeats this check, so they also return
                        // null when called on their own.
                        if (this.profileItem.Length > 0)
                        {
                            // One try block covers all seven builders. If a later builder throws,
                            // items already added stay on the entity, and the entity is flagged
                            // ModelingError instead of being discarded.
                            try
                            {
                                var realProfileItemSolid = this.GetRealProfileItemSolid();
                                if (realProfileItemSolid != null)
                                {
                                    graphicsEntity.AddItem(realProfileItemSolid);
                                }

                                var realProfileItemSolidCollection = this.GetRealProfileItemSolidCollection();
                                if (realProfileItemSolidCollection != null)
                                {
                                    graphicsEntity.AddItem(realProfileItemSolidCollection);
                                }

                                // The fast solid has to be added before GetProfileItemMesh runs,
                                // because that method tessellates the FastProfileItemSolid found
                                // on graphicsEntity. Swapping the order would leave the entity
                                // without a mesh.
                                var fastProfileItemSolid = this.GetFastProfileItemSolid();
                                if (fastProfileItemSolid != null)
                                {
                                    graphicsEntity.AddItem(fastProfileItemSolid);
                                }

                                // The same ordering rule applies here: the FastProfileItemSolids
                                // collection feeds GetProfileItemMeshCollection further down.
                                var fastProfileItemSolidCollection = this.GetFastProfileItemSolidCollection();
                                if (fastProfileItemSolidCollection != null)
                                {
                                    graphicsEntity.AddItem(fastProfileItemSolidCollection);
                                }

                                var extrusion = this.GetProfileItemExtrusion();
                                if (extrusion != null)
                                {
                                    graphicsEntity.AddItem(extrusion);
                                }

                                var mesh = this.GetProfileItemMesh();
                                if (mesh != null)
                                {
                                    graphicsEntity.AddItem(mesh);
                                }

                                var meshCollection = this.GetProfileItemMeshCollection();
                                if (meshCollection != null)
                                {
                                    graphicsEntity.AddItem(meshCollection);
                                }
                            }
                            catch (Exception exception)
                            {
                                // The error details combine the exception's type name and message,
                                // for example "System.ArgumentException - value out of range". The
                                // full exception is also sent to the log.
                                graphicsEntity.ErrorType = EntityErrorType.ModelingError;
                                graphicsEntity.ErrorDetails = exception.GetType()
                                                              + " - " + exception.Message;
                                Log.WriteLog(exception, "", "", false);
                            }
                        }
                        else
                        {
                            graphicsEntity.ErrorType = EntityErrorType.InvalidDimensions;
                        }
                    }
                    else
                    {
                        graphicsEntity.ErrorType = EntityErrorType.ProfileNotManaged;
                    }

                    return graphicsEntity;
                }
            }

            // This point is reached only when profileItem or profile is null, which lets callers
            // tell "no entity" apart from "entity with an error".
            return null;
        }

        /// <summary>
        /// Builds a single high-precision solid from the real contour. It returns null when the
        /// profile has no real profile, the length is not positive, the contour is null, or
        /// SetGraphicsData rejects the data.
        /// </summary>
        protected override GraphicsItem GetRealProfileItemSolid()
        {
            if (this.profileItem != null)
            {
                if (this.profile != null)
                {
                    var graphicsItem = new GraphicsItem(GraphicsType.RealProfileItemSolid);
                    SolidData solidData = null;
                    ExtrudedSolid solid;

                    if (this.profile.HasRealProfile()
                        && this.profileItem.Length > 0)
                    {
                        // The true argument asks for the real contour, while the fast builders
                        // pass false. The 0.01 passed here is the same value used to round the
                        // extrusion vectors.
                        var contour = this.profile.GetContour(true, 0.01);
                        if (contour != null)
                        {
                            solidData = new SolidData();
                            // Both ItemData and ElementData carry the profile item's Id, so the
                            // picked solid can be traced back to the item.
                            solidData.ItemData = new ItemData(ObjectType.ProfileItem, EntityType.ProfileItem);
                            solidData.ItemData.Precision = PrecisionType.High;
                            solidData.ItemData.Id = this.profileItem.Id;

                            solid = new ExtrudedSolid();
                            solid.Face = contour;
                            // The face is swept along the X axis only. For example, a length of
                            // 6000 gives the vector (6000, 0, 0), so the beam's axis is X and its
                            // section lies across Y and Z.
                            solid.Extrusion = new Vector3D(this.profileItem.Length, 0, 0);
                            // The real builder rounds only the extrusion vector. The fast builder
                            // also rounds the contour itself.
                            solid.Extrusion.Round(0.01, false);

                            solidData.Solid = solid;
                            solidData.ElementData = new ElementData(ElementType.ProfileItem, ElementSubtype.BeamProfileItem);
                            solidData.ElementData.Id = this.profileItem.Id;
                        }
                    }

                    if (solidData != null)
                    {
                        // The item is returned only when SetGraphicsData accepts the data.
                        // Otherwise the method falls through to return null.
                        if (graphicsItem.SetGraphicsData(solidData))
                        {
                            return graphicsItem;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Builds the fast solid from the non-real contour. It does not depend on HasRealProfile,
        /// so even a profile without a real shape gets a fast solid, only marked with Precision
        /// None.
        /// </summary>
        protected override GraphicsItem GetFastProfileItemSolid()
        {
            if (this.profileItem != null)
            {
                if (this.profile != null)
                {
                    var graphicsItem = new GraphicsItem(GraphicsType.FastProfileItemSolid);
                    SolidData solidData = null;
                    Face3D contour;
                    ExtrudedSolid solid;

                    if (this.profileItem.Length > 0)
                    {
                        // False selects the fast contour instead of the real one.
                        contour = this.profile.GetContour(false, 0.01);
                        if (contour != null)
                        {
                            solidData = new SolidData();
                            solidData.ItemData = new ItemData(ObjectType.ProfileItem, EntityType.ProfileItem);

                            // Precision is Low when a real profile also exists, which marks this
                            // solid as the coarse alternative to the High one. It is None when the
                            // fast solid is the only shape available.
                            if (this.profile.HasRealProfile())
                            {
                                solidData.ItemData.Precision = PrecisionType.Low;
                            }
                            else
                            {
                                solidData.ItemData.Precision = PrecisionType.None;
                            }

                            solidData.ItemData.Id = this.profileItem.Id;

                            solid = new ExtrudedSolid();
                            // The contour is rounded in place before it becomes the face, so the
                            // Face3D returned by GetContour is modified.
                            contour.Round(0.01);
                            solid.Face = contour;
                            solid.Extrusion = new Vector3D(this.profileItem.Length, 0, 0);
                            solid.Extrusion.Round(0.01, false);

                            solidData.Solid = solid;
                            solidData.ElementData = new ElementData(ElementType.ProfileItem, ElementSubtype.BeamProfileItem);
                            solidData.ElementData.Id = this.profileItem.Id;
                        }
                    }

                    if (solidData != null)
                    {
                        if (graphicsItem.SetGraphicsData(solidData))
                        {
                            return graphicsItem;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Produces only an extrusion vector with no face, at Precision None. It needs just a
        /// positive length and ignores the profile's shape.
        /// </summary>
        protected override GraphicsItem GetProfileItemExtrusion()
        {
            if (this.profileItem != null)
            {
                if (this.profile != null)
                {
                    var graphicsItem = new GraphicsItem(GraphicsType.ProfileItemExtrusion);

                    ExtrusionData extrusion = null;

                    if (this.profileItem.Length > 0)
                    {
                        extrusion = new ExtrusionData();
                        extrusion.ItemData = new ItemData(ObjectType.ProfileItem, EntityType.ProfileItem);
                        extrusion.ItemData.Id = this.profileItem.Id;
                        extrusion.ItemData.Precision = PrecisionType.None;
                        extrusion.Vector = new Vector3D(this.profileItem.Length, 0, 0);
                        extrusion.Vector.Round(0.01, false);
                    }

                    if (extrusion != null)
                    {
                        if (graphicsItem.SetGraphicsData(extrusion))
                        {
                            return graphicsItem;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Tessellates the FastProfileItemSolid already stored on graphicsEntity. It returns null
        /// when no entity has been built yet, when that item is absent, or when its solid has no
        /// curves.
        /// </summary>
        protected override GraphicsItem GetProfileItemMesh()
        {
            if (this.profileItem != null)
            {
                if (this.profile != null)
                {
                    GraphicsItem graphicsItem = new GraphicsItem(GraphicsType.ProfileItemMesh);
                    SolidData solidData;
                    MeshData meshData = null;

                    // Because the source comes from the shared field, calling this method outside
                    // GetGraphicsEntity works on whatever entity was built last.
                    if (this.graphicsEntity != null)
                    {
                        GraphicsItem fastProfileItemSolid = this.graphicsEntity.GetItem(
                            GraphicsType.FastProfileItemSolid);
                        if (fastProfileItemSolid != null)
                        {
                            if (this.profileItem.Length > 0)
                            {
                                solidData = fastProfileItemSolid.GetSolidData();

                                if (solidData.Solid != null)
                                {
                                    if (solidData.Solid.NbCurves > 0)
                                    {
                                        // The solid is converted to a mesh with 0.5 as the
                                        // argument. This is a different value from the 0.01 used
                                        // for contours and rounding.
                                        meshData = solidData.Solid.ConvertToMesh(0.5);

                                        if (meshData != null)
                                        {
                                            // ElementData is cloned from the source solid, so the
                                            // mesh and the solid do not share one ElementData
                                            // instance. ItemData is built fresh, with the same
                                            // Low/None rule the fast solid uses.
                                            meshData.ElementData = (ElementData)solidData.ElementData.Clone();
                                            meshData.ItemData = new ItemData(ObjectType.ProfileItem, EntityType.ProfileItem);

                                            if (this.profile.HasRealProfile())
                                            {
                                                meshData.ItemData.Precision = PrecisionType.Low;
                                            }
                                            else
                                            {
                                                meshData.ItemData.Precision = PrecisionType.None;
                                            }

                                            meshData.ItemData.Id = this.profileItem.Id;
                                        }
                                    }
                                }
                            }

                            // This check sits outside the length and curve checks, so any earlier
                            // failure leaves meshData null and the method falls through to return
                            // null.
                            if (meshData != null)
                            {
                                if (graphicsItem.SetGraphicsData(meshData))
                                {
                                    return graphicsItem;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Builds one high-precision solid per real contour, so that profiles made of several
        /// closed contours can be drawn. The solids are then packed into a single
        /// RealProfileItemSolids collection. It returns null if no contour produced a valid solid.
        /// </summary>
        protected override GraphicsItem GetRealProfileItemSolidCollection()
        {
            if (this.profileItem != null)
            {
                if (this.profile != null)
                {
                    if (this.profile.HasRealProfile()
                        && this.profileItem.Length > 0)
                    {
                        List<GraphicsItem> graphicsItemList = new List<GraphicsItem>();
                        // GetContours returns several faces, unlike the single face from
                        // GetContour. A null or empty result leaves the list empty, and the method
                        // then returns null.
                        var contours = this.profile.GetContours(true, 0.01);
                        if (contours != null)
                        {
                            if (contours.Count > 0)
                            {
                                foreach (var contour in contours)
                                {
                                    if (contour != null)
                                    {
                                        SolidData solidData = new SolidData();
                                        // Each contour gets its own GraphicsItem only so that
                                        // SetGraphicsData can validate the solid. Contours it
                                        // rejects are left out of the collection without any
                                        // error.
                                        GraphicsItem graphicsItem = new GraphicsItem(GraphicsType.RealProfileItemSolid);

                                        ExtrudedSolid solid = new ExtrudedSolid();
                                        solid.Face = contour;
                                        solid.Extrusion = new Vector3D(this.profileItem.Length, 0, 0);
                                        solid.Extrusion.Round(0.01, false);

                                        solidData.ItemData = new ItemData(ObjectType.ProfileItem, EntityType.ProfileItem);
                                        solidData.ItemData.Precision = PrecisionType.High;
                                        solidData.ItemData.Id = this.profileItem.Id;

                                        solidData.Solid = solid;
                                        solidData.ElementData = new ElementData(ElementType.ProfileItem, ElementSubtype.BeamProfileItem);
                                        solidData.ElementData.Id = this.profileItem.Id;
                                        // Unlike the single-solid builders, each solid in a
                                        // collection also receives the profile item's Cam3D
                                        // metadata.
                                        solidData.Solid.Metadata = this.profileItem.Cam3DMetadata;

                                        if (solidData != null)
                                        {
                                            if (graphicsItem.SetGraphicsData(solidData))
                                            {
                                                graphicsItemList.Add(graphicsItem);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (graphicsItemList != null)
                        {
                            if (graphicsItemList.Count > 0)
                            {
                                // The collection's ItemData is filled in field by field rather
                                // than replaced, and it is given no Id, unlike the per-contour
                                // solids.
                                GraphicsItem graphicsItem = new GraphicsItem(GraphicsType.RealProfileItemSolids);
                                SolidCollectionData solidCollectionData = new SolidCollectionData();
                                solidCollectionData.ItemData.ObjectType = ObjectType.ProfileItem;
                                solidCollectionData.ItemData.EntityType = EntityType.ProfileItem;
                                solidCollectionData.ItemData.Precision = PrecisionType.High;

                                // The SolidData is moved into the collection, and the temporary
                                // wrapper is disposed right after. The collection keeps the data
                                // objects taken from the wrappers, not the wrappers themselves.
                                foreach (GraphicsItem solidItem in graphicsItemList)
                                {
                                    solidCollectionData.Solids.Add(solidItem.GetSolidData());
                                    solidItem.Dispose();
                                }

                                // GraphicsData is assigned directly instead of through
                                // SetGraphicsData, so the collection goes through no validation
                                // step.
                                graphicsItem.GraphicsData = solidCollectionData;
                                return graphicsItem;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// This is the fast counterpart of the real collection builder. It uses the non-real
        /// contours, and Precision is Low or None depending on HasRealProfile. Unlike the real
        /// version, it runs even when the profile has no real profile.
        /// </summary>
        protected override GraphicsItem GetFastProfileItemSolidCollection()
        {
            if (this.profileItem != null)
            {
                if (this.profile != null)
                {
                    if (this.profileItem.Length > 0)
                    {
                        List<GraphicsItem> graphicsItemList = new List<GraphicsItem>();
                        var contours = this.profile.GetContours(false, 0.01);
                        if (contours != null)
                        {
                            if (contours.Count > 0)
                            {
                                foreach (Face3D contour in contours)
                                {
                                    if (contour != null)
                                    {
                                        SolidData solidData = new SolidData();
                                        // The per-contour wrapper uses the FastProfileItemSolid
                                        // type, while the finished collection is typed
                                        // FastProfileItemSolids. GetProfileItemMeshCollection
                                        // later looks up that collection type.
                                        GraphicsItem graphicsItem = new GraphicsItem(GraphicsType.FastProfileItemSolid);

                                        ExtrudedSolid solid = new ExtrudedSolid();
                                        solid.Face = contour;
                                        solid.Extrusion = new Vector3D(this.profileItem.Length, 0, 0);
                                        solid.Extrusion.Round(0.01, false);

                                        solidData.ItemData = new ItemData(ObjectType.ProfileItem, EntityType.ProfileItem);
                                        if (this.profile.HasRealProfile())
                                        {
                                            solidData.ItemData.Precision = PrecisionType.Low;
                                        }
                                        else
                                        {
                                            solidData.ItemData.Precision = PrecisionType.None;
                                        }

                                        solidData.ItemData.Id = this.profileItem.Id;

                                        solidData.Solid = solid;
                                        solidData.ElementData = new ElementData(ElementType.ProfileItem, ElementSubtype.BeamProfileItem);
                                        solidData.ElementData.Id = this.profileItem.Id;
                                        // Cam3D metadata is attached to each fast solid here as
                                        // well, matching the real collection.
                                        solidData.Solid.Metadata = this.profileItem.Cam3DMetadata;

                                        if (solidData != null)
                                        {
                                            if (graphicsItem.SetGraphicsData(solidData))
                                            {
                                                graphicsItemList.Add(graphicsItem);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (graphicsItemList != null)
                        {
                            if (graphicsItemList.Count > 0)
                            {
                                GraphicsItem graphicsItem = new GraphicsItem(GraphicsType.FastProfileItemSolids);
                                SolidCollectionData solidCollectionData = new SolidCollectionData();
                                solidCollectionData.ItemData.ObjectType = ObjectType.ProfileItem;
                                solidCollectionData.ItemData.EntityType = EntityType.ProfileItem;

                                // The collection repeats the Low/None precision rule used by its
                                // member solids.
                                if (this.profile.HasRealProfile())
                                {
                                    solidCollectionData.ItemData.Precision = PrecisionType.Low;
                                }
                                else
                                {
                                    solidCollectionData.ItemData.Precision = PrecisionType.None;
                                }

                                // Each validated solid is copied into the collection, and then its
                                // temporary wrapper is disposed.
                                foreach (GraphicsItem solidItem in graphicsItemList)
                                {
                                    solidCollectionData.Solids.Add(solidItem.GetSolidData());
                                    solidItem.Dispose();
                                }

                                graphicsItem.GraphicsData = solidCollectionData;
                                return graphicsItem;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Tessellates every solid in the FastProfileItemSolids collection already on
        /// graphicsEntity into a ProfileItemMeshes collection. It returns null when that collection
        /// is absent or no solid yields a valid mesh.
        /// </summary>
        protected override GraphicsItem GetProfileItemMeshCollection()
        {
            if (this.profileItem != null)
            {
                if (this.profile != null)
                {
                    if (this.profileItem.Length > 0)
                    {
                        List<GraphicsItem> graphicsItemList = new List<GraphicsItem>();

                        if (this.graphicsEntity != null)
                        {
                            // This depends on GetFastProfileItemSolidCollection having added its
                            // result to the entity earlier in the same GetGraphicsEntity pass.
                            GraphicsItem fastProfileItemSolids = this.graphicsEntity.GetItem(
                                GraphicsType.FastProfileItemSolids);
                            if (fastProfileItemSolids != null)
                            {
                                var solidCollectionData = fastProfileItemSolids.GetSolidCollectionData();
                                if (solidCollectionData != null)
                                {
                                    // The count is checked on SolidList, while the loop walks
                                    // Solids. A null SolidList counts as empty and skips the loop.
                                    if (solidCollectionData.SolidList?.Count > 0)
                                    {
                                        foreach (var solidData in solidCollectionData.Solids)
                                        {
                                            SolidData solid = solidData;
                                            if (solid != null)
                                            {
                                                if (solid.Solid != null)
                                                {
                                                    if (solid.Solid.NbCurves > 0)
                                                    {
                                                        // Solids that are null, have no Solid, have no
                                                        // curves, or fail conversion or validation are
                                                        // silently skipped. The remaining meshes still form
                                                        // a collection.
                                                        GraphicsItem meshItem = new GraphicsItem(GraphicsType.ProfileItemMesh);
                                                        var meshData = solid.Solid.ConvertToMesh(0.5);

                                                        if (meshData != null)
                                                        {
                                                            // As in the single mesh builder, each mesh gets a
                                                            // cloned ElementData from its source solid and a
                                                            // freshly built ItemData that carries the item's Id.
                                                            meshData.ElementData = (ElementData)solid.ElementData.Clone();
                                                            meshData.ItemData = new ItemData(ObjectType.ProfileItem, EntityType.ProfileItem);

                                                            if (this.profile.HasRealProfile())
                                                            {
                                                                meshData.ItemData.Precision = PrecisionType.Low;
                                                            }
                                                            else
                                                            {
                                                                meshData.ItemData.Precision = PrecisionType.None;
                                                            }

                                                            meshData.ItemData.Id = this.profileItem.Id;
                                                        }

                                                        if (meshData != null)
                                                        {
                                                            if (meshItem.SetGraphicsData(meshData))
                                                            {
                                                                graphicsItemList.Add(meshItem);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (graphicsItemList != null)
                        {
                            if (graphicsItemList.Count > 0)
                            {
                                // The result is typed ProfileItemMeshes, which keeps it separate
                                // from the single ProfileItemMesh item on the same entity.
                                GraphicsItem graphicsItem = new GraphicsItem(GraphicsType.ProfileItemMeshes);
                                MeshCollectionData meshCollectionData = new MeshCollectionData();
                                meshCollectionData.ItemData.ObjectType = ObjectType.ProfileItem;
                                meshCollectionData.ItemData.EntityType = EntityType.ProfileItem;

                                if (this.profile.HasRealProfile())
                                {
                                    meshCollectionData.ItemData.Precision = PrecisionType.Low;
                                }
                                else
                                {
                                    meshCollectionData.ItemData.Precision = PrecisionType.None;
                                }

                                // Each mesh's data is moved into the collection, and then its
                                // temporary wrapper is disposed.
                                foreach (GraphicsItem meshItem in graphicsItemList)
                                {
                                    meshCollectionData.Meshes.Add(meshItem.GetMeshData());
                                    meshItem.Dispose();
                                }

                                // The boolean returned by SetGraphicsData is ignored here. The
                                // item is returned whether or not the data was accepted.
                                graphicsItem.SetGraphicsData(meshCollectionData);
                                return graphicsItem;
                            }
                        }
                    }
                }
            }

            return null;
        }
        #endregion
    }
}
