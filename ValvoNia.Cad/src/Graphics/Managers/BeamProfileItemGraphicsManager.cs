/*
 * Builds and stores the graphics entities for a beam's profile section: planar contour curves, a
 * solid extruded along X by the item length, a B-rep and a mesh, each at a low and a high ("Real")
 * representation level. Every property keys its entity by a GraphicsEntityData made from the
 * entity type, the Beam object type, the modelling type and the level, and stores the result in
 * profileObject through AddEntity. The solid kinds form a chain: a mesh property reads a B-rep
 * property, which reads an extruded property, which reads the profile contour, so one call can
 * create and store up to three entities. ComputeEntities reads the properties in that order
 * according to updateMode, and keeps only what they store.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Linq;

namespace ValvoNia.Cad.Graphics.Managers
{
    /// <summary>
    /// Beam manager; profileItem, profile, profileObject, model, useCache, updateMode and
    /// entityUpdateMode are not declared here and come from ProfileItemGraphicsManager.
    /// </summary>
    public sealed class BeamProfileItemGraphicsManager : ProfileItemGraphicsManager
    {
        #region IGraphicsManager Members
        /// <summary>
        /// Every key built below passes this value, so each entity this class stores carries Beam
        /// as its object type.
        /// </summary>
        public override ObjectType ObjectType
        {
            get { return ObjectType.Beam; }
        }
        #endregion

        #region ProfileSectionGeometryCurves
        /// <summary>
        /// Low-level section curves, built from the contour requested with false, which is the same
        /// contour the high level falls back to when no real profile exists.
        /// </summary>
        public PlanarEntity ProfileSectionGeometryCurves
        {
            get
            {
                // Without a profile object there is nowhere to look up or store the entity, so the
                // getter returns null.
                if (profileObject != null)
                {
                    // This key differs from RealProfileSectionGeometryCurves only by
                    // RepresentationLevel.Low, and from the solid properties only by
                    // ModellingType.Curves.
                    GraphicsEntityData entityData = new GraphicsEntityData(EntityType.ProfileSection, this.ObjectType, ModellingType.Curves, RepresentationLevel.Low, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (profileObject.HasData(entityData))
                    {
                        // With caching on and the key already known, a stored entity is reused; if
                        // GetEntities yields none, a new entity flagged InvalidGraphics is stored
                        // and returned, so the caller never gets null here. With caching off the
                        // curves are rebuilt even when the key is stored.
                        if (useCache)
                        {
                            var entities = profileObject.GetEntities(entityData);
                            var entity = entities?.FirstOrDefault();
                            if (entity != null)
                            {
                                // The as cast yields null when the stored entity is not a
                                // PlanarEntity.
                                return entity as PlanarEntity;
                            }
                            entity = new PlanarEntity(entityData, profileItem.Cam3DMetadata);
                            entity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                            profileObject.AddEntity(entity);
                            return entity as PlanarEntity;
                        }
                    }
                    // The entity starts with no error; any check or exception below only sets
                    // Error, and the entity is still updated, stored and returned.
                    var curvesEntity = new PlanarEntity(entityData, profileItem.Cam3DMetadata);
                    try
                    {
                        curvesEntity.Geometry = new ValvoNia.Cad.Geometry.Model.PlanarCurve();
                        curvesEntity.Geometry.Curves = new System.Collections.Generic.List<Path3D>();
                        // The contour is requested and then rounded with the same 0.01 value; a
                        // null contour makes Round throw, which ends in the catch below.
                        var face3d = profile.GetContour(false, 0.01);
                        face3d.Round(0.01);
                        // All section paths share one plane through the origin, built with
                        // Vector3D.AxisX.
                        curvesEntity.Geometry.Plane = new ValvoNia.Cad.Geometry.Geometry3D.PlanarSurface(new ValvoNia.Cad.Geometry.Geometry3D.Point3D(0, 0, 0),
                            ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisX);
                        // The outline becomes path 0 when it has curves; otherwise the first kept
                        // inner path takes index 0.
                        if (face3d.Outline?.Curves?.Count > 0)
                        {
                            curvesEntity.Geometry.Curves.Add(face3d.Outline);
                        }
                        // Inner paths that are null or hold no curves are skipped, so only
                        // non-empty paths enter the list.
                        if (face3d.Inlines?.Count > 0)
                        {
                            foreach (var inline in face3d.Inlines)
                            {
                                if (inline != null)
                                {
                                    if (inline.Curves?.Count > 0)
                                    {
                                        curvesEntity.Geometry.Curves.Add(inline);
                                        continue;
                                    }
                                }
                            }
                        }
                        // An empty list, as when the outline and every inner path are empty, flags
                        // the entity InvalidGeometry.
                        if (curvesEntity.Geometry.Curves?.Count == 0)
                        {
                            curvesEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                        }
                        else
                        {
                            if (curvesEntity.Geometry.Curves[0].Curves?.Count == 0)
                            {
                                curvesEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception while building becomes an InvalidGeometry error whose text
                        // is the exception's full type name, a colon and its message.
                        curvesEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, $"{ex.GetType()?.ToString()}: {ex.Message}");
                    }
                    // Update runs with entityUpdateMode before the entity is stored, also for
                    // entities that carry an error.
                    curvesEntity.Update(entityUpdateMode);
                    // Storing under the key lets later cached reads with the same key return this
                    // entity.
                    profileObject.AddEntity(curvesEntity);
                    return curvesEntity;
                }
                return (null);
            }
        }
        #endregion

        #region RealProfileSectionGeometryCurves
        /// <summary>
        /// High-level section curves; uses the real profile contour when one exists, otherwise the
        /// same contour as the low level, stored under the High key.
        /// </summary>
        public PlanarEntity RealProfileSectionGeometryCurves
        {
            get
            {
                if (profileObject != null)
                {
                    GraphicsEntityData entityData = new GraphicsEntityData(EntityType.ProfileSection, this.ObjectType, ModellingType.Curves, RepresentationLevel.High, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (profileObject.HasData(entityData))
                    {
                        // Unlike the low level, a known key with no stored entity returns null and
                        // stores nothing; ComputeEntities reads that null as the signal to build
                        // the low-level curves instead.
                        if (useCache)
                        {
                            var entities = profileObject.GetEntities(entityData);
                            var entity = entities?.FirstOrDefault();
                            if (entity != null)
                            {
                                return entity as PlanarEntity;
                            }
                            return (null);
                        }
                    }
                    var curvesEntity = new PlanarEntity(entityData, profileItem.Cam3DMetadata);
                    try
                    {
                        curvesEntity.Geometry = new ValvoNia.Cad.Geometry.Model.PlanarCurve();
                        curvesEntity.Geometry.Curves = new System.Collections.Generic.List<Path3D>();
                        Face3D face3d = null;
                        // HasRealProfile decides the contour argument: true for the real contour,
                        // false for the plain one.
                        if (profile.HasRealProfile())
                        {
                            face3d = profile.GetContour(true, 0.01);
                        }
                        else
                        {
                            face3d = profile.GetContour(false, 0.01);
                        }
                        face3d.Round(0.01);
                        curvesEntity.Geometry.Plane = new ValvoNia.Cad.Geometry.Geometry3D.PlanarSurface(new ValvoNia.Cad.Geometry.Geometry3D.Point3D(0, 0, 0),
                            ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisX);
                        if (face3d.Outline?.Curves?.Count > 0)
                        {
                            curvesEntity.Geometry.Curves.Add(face3d.Outline);
                        }
                        if (face3d.Inlines?.Count > 0)
                        {
                            foreach (var inline in face3d.Inlines)
                            {
                                if (inline != null)
                                {
                                    if (inline.Curves?.Count > 0)
                                    {
                                        curvesEntity.Geometry.Curves.Add(inline);
                                        continue;
                                    }
                                }
                            }
                        }
                        // Same validity checks as the low-level curves: no paths, or a first path
                        // with no curves, flags InvalidGeometry.
                        if (curvesEntity.Geometry.Curves?.Count == 0)
                        {
                            curvesEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                        }
                        else
                        {
                            if (curvesEntity.Geometry.Curves[0].Curves?.Count == 0)
                            {
                                curvesEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are recorded the same way as at the low level, so callers see
                        // an entity with Error set rather than an exception.
                        curvesEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, $"{ex.GetType()?.ToString()}: {ex.Message}");
                    }
                    curvesEntity.Update(entityUpdateMode);
                    profileObject.AddEntity(curvesEntity);
                    return curvesEntity;
                }
                return (null);
            }
        }
        #endregion

        #region ProfileSectionSolidExtruded

        /// <summary>
        /// Low-level solid: the plain contour used as a face and extruded along X by the profile
        /// item length.
        /// </summary>
        public ExtrudedEntity ProfileSectionSolidExtruded
        {
            get
            {
                if (profileObject != null)
                {
                    GraphicsEntityData entityData = new GraphicsEntityData(EntityType.ProfileSection, this.ObjectType, ModellingType.Solid, RepresentationLevel.Low, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (profileObject.HasData(entityData))
                    {
                        // Cached lookup behaves as in ProfileSectionGeometryCurves: a known key
                        // with no entity stores and returns a new ExtrudedEntity flagged
                        // InvalidGraphics.
                        if (useCache)
                        {
                            var entities = profileObject.GetEntities(entityData);
                            var entity = entities?.FirstOrDefault();
                            if (entity != null)
                            {
                                return entity as ExtrudedEntity;
                            }
                            entity = new ExtrudedEntity(entityData, profileItem.Cam3DMetadata);
                            entity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                            profileObject.AddEntity(entity);
                            return entity as ExtrudedEntity;
                        }
                    }
                    var extrudedEntity = new ExtrudedEntity(entityData, profileItem.Cam3DMetadata);
                    try
                    {
                        extrudedEntity.Geometry = new ValvoNia.Cad.Geometry.Model.ExtrudedFace();
                        // Face may be null; Round is skipped then, but the Outline check below
                        // reads Face, so a null face throws and ends in the catch with
                        // InvalidGeometry and the exception text.
                        extrudedEntity.Geometry.Face = profile.GetContour(false, 0.01);
                        if (extrudedEntity.Geometry.Face != null)
                        {
                            extrudedEntity.Geometry.Face.Round(0.01);
                        }
                        // The extrusion runs along X only; for example a Length of 6000 gives the
                        // vector (6000, 0, 0), which is then rounded to 0.01.
                        extrudedEntity.Geometry.Extrusion = new Vector3D(profileItem.Length, 0, 0);
                        extrudedEntity.Geometry.Extrusion.Round(0.01, false);
                        // Written as a negated comparison so a null Outline or a null Curves list
                        // also counts as invalid, since comparing a null int? with 0 gives false.
                        if (!(extrudedEntity.Geometry.Face.Outline?.Curves?.Count > 0))
                        {
                            extrudedEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                        }
                        // A zero extrusion, for example from a Length of 0, flags the solid even
                        // when the face is good; both checks set the same error, so the second
                        // only overwrites it.
                        if (extrudedEntity.Geometry.Extrusion.IsZero)
                        {
                            extrudedEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                        }
                    }
                    catch (Exception ex)
                    {
                        extrudedEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, $"{ex.GetType()?.ToString()}: {ex.Message}");
                    }
                    // The entity is updated and stored whether or not it carries an error, so the
                    // B-rep property can read its HasError.
                    extrudedEntity.Update(entityUpdateMode);
                    profileObject.AddEntity(extrudedEntity);
                    return extrudedEntity;
                }
                return (null);
            }
        }
        #endregion

        #region RealProfileSectionSolidExtruded

        /// <summary>
        /// High-level solid; like ProfileSectionSolidExtruded but the face comes from the real
        /// contour when HasRealProfile is true.
        /// </summary>
        public ExtrudedEntity RealProfileSectionSolidExtruded
        {
            get
            {
                if (profileObject != null)
                {
                    GraphicsEntityData entityData = new GraphicsEntityData(EntityType.ProfileSection, this.ObjectType, ModellingType.Solid, RepresentationLevel.High, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (profileObject.HasData(entityData))
                    {
                        // A known key without a stored entity returns null here, with nothing
                        // stored, which ComputeEntities uses to fall back to the low-level solid.
                        if (useCache)
                        {
                            var entities = profileObject.GetEntities(entityData);
                            var entity = entities?.FirstOrDefault();
                            if (entity != null)
                            {
                                return entity as ExtrudedEntity;
                            }
                            return (null);
                        }
                    }
                    var extrudedEntity = new ExtrudedEntity(entityData, profileItem.Cam3DMetadata);
                    try
                    {
                        extrudedEntity.Geometry = new ValvoNia.Cad.Geometry.Model.ExtrudedFace();
                        Face3D face = null;
                        // Without a real profile the face equals the low-level one, only stored
                        // under the High key.
                        if (profile.HasRealProfile())
                        {
                            face = profile.GetContour(true, 0.01);
                        }
                        else
                        {
                            face = profile.GetContour(false, 0.01);
                        }
                        extrudedEntity.Geometry.Face = face;
                        if (extrudedEntity.Geometry.Face != null)
                        {
                            extrudedEntity.Geometry.Face.Round(0.01);
                        }
                        // Extrusion and validity checks match the low level: a missing outline or
                        // a zero vector flags InvalidGeometry.
                        extrudedEntity.Geometry.Extrusion = new Vector3D(profileItem.Length, 0, 0);
                        extrudedEntity.Geometry.Extrusion.Round(0.01, false);
                        if (!(extrudedEntity.Geometry.Face.Outline?.Curves?.Count > 0))
                        {
                            extrudedEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                        }
                        if (extrudedEntity.Geometry.Extrusion.IsZero)
                        {
                            extrudedEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                        }
                    }
                    catch (Exception ex)
                    {
                        extrudedEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, $"{ex.GetType()?.ToString()}: {ex.Message}");
                    }
                    extrudedEntity.Update(entityUpdateMode);
                    profileObject.AddEntity(extrudedEntity);
                    return extrudedEntity;
                }
                return (null);
            }
        }
        #endregion

        #region ProfileSectionSolidBrep

        /// <summary>
        /// Low-level B-rep, converted from the low-level extruded solid instead of being built from
        /// the contour.
        /// </summary>
        public BRepEntity ProfileSectionSolidBrep
        {
            get
            {
                if (profileObject != null)
                {
                    GraphicsEntityData entityData = new GraphicsEntityData(EntityType.ProfileSection, this.ObjectType, ModellingType.Brep, RepresentationLevel.Low, DeformationState.Undeformed, EntityDisplayType.Default);
                    // Cached lookup as in the other low-level properties; a known key with no
                    // entity stores and returns a new BRepEntity flagged InvalidGraphics.
                    if (profileObject.HasData(entityData))
                    {
                        if (useCache)
                        {
                            var entities = profileObject.GetEntities(entityData);
                            var entity = entities?.FirstOrDefault();
                            if (entity != null)
                            {
                                return entity as BRepEntity;
                            }
                            entity = new BRepEntity(entityData, profileItem.Cam3DMetadata);
                            entity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                            profileObject.AddEntity(entity);
                            return entity as BRepEntity;
                        }
                    }
                    var brepEntity = new BRepEntity(entityData, profileItem.Cam3DMetadata);
                    try
                    {
                        // Reading ProfileSectionSolidExtruded may build and store the extruded
                        // entity as a side effect, or return its cached entry.
                        var entitySolidExtrusion = this.ProfileSectionSolidExtruded;
                        // A null source, or one with an error, including a stored entity flagged
                        // InvalidGraphics, is not converted; the B-rep is flagged InvalidGraphics.
                        if (entitySolidExtrusion != null && !entitySolidExtrusion.HasError)
                        {
                            // CopyFrom runs on the source entity before ToBrep reads it and writes
                            // into brepEntity.
                            brepEntity.CopyFrom(entitySolidExtrusion);
                            EyeshotHelper.ToBrep(entitySolidExtrusion, brepEntity);
                        }
                        else
                        {
                            brepEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions here are recorded as ObjectErrorType.Exception, not the
                        // InvalidGeometry used by the curve and extruded properties.
                        brepEntity.Error = new GraphicsError(ObjectErrorType.Exception, $"{ex.GetType()?.ToString()}: {ex.Message}");
                    }
                    brepEntity.Update(entityUpdateMode);
                    profileObject.AddEntity(brepEntity);
                    return brepEntity;
                }
                return (null);
            }
        }
        #endregion

        #region RealProfileSectionSolidBrep

        /// <summary>
        /// High-level B-rep; its source solid is chosen by HasRealProfile.
        /// </summary>
        public BRepEntity RealProfileSectionSolidBrep
        {
            get
            {
                if (profileObject != null)
                {
                    GraphicsEntityData entityData = new GraphicsEntityData(EntityType.ProfileSection, this.ObjectType, ModellingType.Brep, RepresentationLevel.High, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (profileObject.HasData(entityData))
                    {
                        // A known key with no stored entity returns null without storing anything.
                        if (useCache)
                        {
                            var entities = profileObject.GetEntities(entityData);
                            var entity = entities?.FirstOrDefault();
                            if (entity != null)
                            {
                                return entity as BRepEntity;
                            }
                            return (null);
                        }
                    }
                    var brepEntity = new BRepEntity(entityData, profileItem.Cam3DMetadata);
                    try
                    {
                        ExtrudedEntity entitySolidExtrusion = null;
                        // With a real profile the source is the high-level solid; without one the
                        // high-level B-rep is converted from the low-level solid and stored under
                        // the High key.
                        if (profile.HasRealProfile())
                        {
                            entitySolidExtrusion = this.RealProfileSectionSolidExtruded;
                        }
                        else
                        {
                            entitySolidExtrusion = this.ProfileSectionSolidExtruded;
                        }
                        // The same error rule as the low level: a missing or flagged source leaves
                        // this entity flagged InvalidGraphics.
                        if (entitySolidExtrusion != null && !entitySolidExtrusion.HasError)
                        {
                            brepEntity.CopyFrom(entitySolidExtrusion);
                            EyeshotHelper.ToBrep(entitySolidExtrusion, brepEntity);
                        }
                        else
                        {
                            brepEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                        }
                    }
                    catch (Exception ex)
                    {
                        brepEntity.Error = new GraphicsError(ObjectErrorType.Exception, $"{ex.GetType()?.ToString()}: {ex.Message}");
                    }
                    brepEntity.Update(entityUpdateMode);
                    profileObject.AddEntity(brepEntity);
                    return brepEntity;
                }
                return (null);
            }
        }
        #endregion

        #region ProfileSectionSolidMesh

        /// <summary>
        /// Low-level mesh, converted from the low-level B-rep, which in turn may build the extruded
        /// solid and the contour.
        /// </summary>
        public MeshEntity ProfileSectionSolidMesh
        {
            get
            {
                if (profileObject != null)
                {
                    GraphicsEntityData entityData = new GraphicsEntityData(EntityType.ProfileSection, this.ObjectType, ModellingType.Mesh, RepresentationLevel.Low, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (profileObject.HasData(entityData))
                    {
                        // Cached lookup as in the other low-level properties; a known key with no
                        // entity stores and returns a new MeshEntity flagged InvalidGraphics.
                        if (useCache)
                        {
                            var entities = profileObject.GetEntities(entityData);
                            var entity = entities?.FirstOrDefault();
                            if (entity != null)
                            {
                                return entity as MeshEntity;
                            }
                            entity = new MeshEntity(entityData, profileItem.Cam3DMetadata);
                            entity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                            profileObject.AddEntity(entity);
                            return entity as MeshEntity;
                        }
                    }
                    var meshEntity = new MeshEntity(entityData, profileItem.Cam3DMetadata);
                    try
                    {
                        // Reading ProfileSectionSolidBrep can run the whole chain, B-rep then
                        // extruded solid then contour, each stored under its own key.
                        var entitySolidBrep = this.ProfileSectionSolidBrep;
                        // A missing or flagged B-rep is not converted, so an error anywhere lower
                        // in the chain ends as InvalidGraphics on the mesh.
                        if (entitySolidBrep != null && !entitySolidBrep.HasError)
                        {
                            meshEntity.CopyFrom(entitySolidBrep);
                            // CopyFrom runs first, then ToMesh reads the B-rep and writes into
                            // meshEntity, with true as its third argument.
                            EyeshotHelper.ToMesh(entitySolidBrep, meshEntity, true);
                        }
                        else
                        {
                            meshEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                        }
                    }
                    catch (Exception ex)
                    {
                        meshEntity.Error = new GraphicsError(ObjectErrorType.Exception, $"{ex.GetType()?.ToString()}: {ex.Message}");
                    }
                    meshEntity.Update(entityUpdateMode);
                    profileObject.AddEntity(meshEntity);
                    return meshEntity;
                }
                return (null);
            }
        }
        #endregion

        #region RealProfileSectionSolidMesh

        /// <summary>
        /// High-level mesh; its source B-rep is chosen by HasRealProfile, like the high-level
        /// B-rep's source solid.
        /// </summary>
        public MeshEntity RealProfileSectionSolidMesh
        {
            get
            {
                if (profileObject != null)
                {
                    GraphicsEntityData entityData = new GraphicsEntityData(EntityType.ProfileSection, this.ObjectType, ModellingType.Mesh, RepresentationLevel.High, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (profileObject.HasData(entityData))
                    {
                        // A known key with no stored entity returns null without storing anything.
                        if (useCache)
                        {
                            var entities = profileObject.GetEntities(entityData);
                            var entity = entities?.FirstOrDefault();
                            if (entity != null)
                            {
                                return entity as MeshEntity;
                            }
                            return (null);
                        }
                    }
                    var meshEntity = new MeshEntity(entityData, profileItem.Cam3DMetadata);
                    try
                    {
                        BRepEntity entitySolidBrep = null;
                        // With a real profile the chain runs through the high-level B-rep and
                        // solid; without one the high-level mesh is converted from the low-level
                        // B-rep.
                        if (profile.HasRealProfile())
                        {
                            entitySolidBrep = this.RealProfileSectionSolidBrep;
                        }
                        else
                        {
                            entitySolidBrep = this.ProfileSectionSolidBrep;
                        }
                        if (entitySolidBrep != null && !entitySolidBrep.HasError)
                        {
                            meshEntity.CopyFrom(entitySolidBrep);
                            EyeshotHelper.ToMesh(entitySolidBrep, meshEntity, true);
                        }
                        else
                        {
                            meshEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                        }
                    }
                    catch (Exception ex)
                    {
                        meshEntity.Error = new GraphicsError(ObjectErrorType.Exception, $"{ex.GetType()?.ToString()}: {ex.Message}");
                    }
                    meshEntity.Update(entityUpdateMode);
                    profileObject.AddEntity(meshEntity);
                    return meshEntity;
                }
                return (null);
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Passes the profile item and null to the base constructor; this class adds no state of
        /// its own.
        /// </summary>
        public BeamProfileItemGraphicsManager(ValvoNia.Cad.Cam3D.ProfileItems.ProfileItem profileItem)
            : base(profileItem, null)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Fills profileObject with this beam's entities by reading the properties only for what
        /// they store; each local e is discarded.
        /// </summary>
        protected override void ComputeEntities()
        {
            // If any required piece is missing, nothing is built and profileObject is left
            // unchanged.
            if (profileItem == null || profile == null || profileObject == null || model == null)
            {
                return;
            }

            // NoUpdate skips all building.
            if (updateMode == UpdateMode.NoUpdate)
            {
                return;
            }

            // Full builds every group; ByLevel builds curve groups only when IsWireLevel holds,
            // low solids when IsLowLevel holds and high solids when IsHighLevel holds.
            if ((updateMode == UpdateMode.Full || (updateMode == UpdateMode.ByLevel && IsWireLevel())))
            {
                var e = ExtrusionGeometryCurves;
            }

            if ((updateMode == UpdateMode.Full || (updateMode == UpdateMode.ByLevel && IsWireLevel())))
            {
                var e = ProfileSectionGeometryCurves;
            }

            if ((updateMode == UpdateMode.Full || (updateMode == UpdateMode.ByLevel && IsWireLevel())))
            {
                // The high-level curves return null only for a known key with no stored entity
                // while caching is on; the low-level curves are then read instead.
                if (RealProfileSectionGeometryCurves == null)
                {
                    var e = ProfileSectionGeometryCurves;
                }
            }

            // Low-level solids are read as extruded, then B-rep, then mesh, so with caching on
            // each later property finds its source already stored.
            if ((updateMode == UpdateMode.Full || (updateMode == UpdateMode.ByLevel && IsLowLevel())))
            {
                var e = ProfileSectionSolidExtruded;
            }

            if ((updateMode == UpdateMode.Full || (updateMode == UpdateMode.ByLevel && IsHighLevel())))
            {
                // A null from the high-level solid falls back to the low-level solid.
                if (RealProfileSectionSolidExtruded == null)
                {
                    var e = ProfileSectionSolidExtruded;
                }
            }

            if ((updateMode == UpdateMode.Full || (updateMode == UpdateMode.ByLevel && IsLowLevel())))
            {
                var e = ProfileSectionSolidBrep;
            }

            if ((updateMode == UpdateMode.Full || (updateMode == UpdateMode.ByLevel && IsHighLevel())))
            {
                // RealProfileSectionSolidBrep reads the high-level solid again; with caching on
                // and its key stored, it gets the entity built in the block above.
                if (RealProfileSectionSolidBrep == null)
                {
                    var e = ProfileSectionSolidBrep;
                }
            }

            if ((updateMode == UpdateMode.Full || (updateMode == UpdateMode.ByLevel && IsLowLevel())))
            {
                var e = ProfileSectionSolidMesh;
            }

            if ((updateMode == UpdateMode.Full || (updateMode == UpdateMode.ByLevel && IsHighLevel())))
            {
                // A null from the high-level mesh falls back to the low-level mesh, which reuses
                // the low-level B-rep when caching is on.
                if (RealProfileSectionSolidMesh == null)
                {
                    var e = ProfileSectionSolidMesh;
                }
            }
        }
        #endregion
    }
}
