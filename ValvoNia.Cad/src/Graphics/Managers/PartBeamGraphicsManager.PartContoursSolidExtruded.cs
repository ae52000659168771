/*
 * Builds the solid graphics for a beam part's outline contour toolings at three levels: extruded,
 * B-rep and mesh. Each level is a property that first looks in the part object's entity store and
 * otherwise generates new entities and stores them. The extruded level comes from the outline
 * contours' extruded face models, the B-rep level is derived one-to-one from the extruded list,
 * and the mesh level one-to-one from the B-rep list, so reading the mesh property can trigger the
 * whole chain. Each level is keyed by its own GraphicsEntityData, which differs by modelling type
 * and representation level, and that key keeps the three sets apart in the store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;

namespace ValvoNia.Cad.Graphics.Managers
{
    public sealed partial class PartBeamGraphicsManager : PartGraphicsManager
    {
        /// <summary>
        /// Returns the extruded solids of outline contours, or null when there is no part object,
        /// no tooling, no outline contour, or a cached lookup finds nothing. Generated entities are
        /// added to the part object as they are made, so a later call with the cache enabled
        /// returns them instead of rebuilding.
        /// </summary>
        public List<ExtrudedEntity> PartContoursSolidExtruded
        {
            get
            {
                if (partObject != null)
                {
                    // This key identifies the set in the store; the B-rep and mesh properties use
                    // the same entity type with a different modelling type and level, so the sets
                    // do not collide.
                    GraphicsEntityData entityData = new GraphicsEntityData(EntityType.PartContourTooling,
                        ObjectType,
                        ModellingType.Solid,
                        RepresentationLevel.Medium,
                        DeformationState.Undeformed,
                        EntityDisplayType.Default);

                    // When data exists but the cache is disabled, execution falls through to
                    // regeneration and a fresh set of entities is added to the part object.
                    if (partObject.HasData(entityData))
                    {
                        if (useCache)
                        {
                            List<GraphicsEntity> entities = partObject.GetEntities(entityData);

                            // Stored entities of another type are skipped, and an empty stored
                            // list returns null rather than an empty list.
                            if (entities != null && entities.Count > 0)
                            {
                                List<ExtrudedEntity> result = new List<ExtrudedEntity>();
                                foreach (GraphicsEntity entity in entities)
                                {
                                    if (entity is ExtrudedEntity)
                                    {
                                        result.Add(entity as ExtrudedEntity);
                                    }
                                }
                                return result;
                            }
                            return null;
                        }
                    }

                    var toolings = this.toolings;

                    // The null-conditional makes a null tooling collection compare as false, so
                    // null counts the same as empty.
                    if (toolings?.Count > 0)
                    {
                        //all outline contour tooling
                        List<PartContour> partContours = this.toolings.Contours;
                        // Only Outline contours are used; Where followed by ToList never yields
                        // null, so the count is the real guard. Example: three contours of which
                        // two are Outline give two candidates, and zero Outline contours falls
                        // through to return null.
                        List<PartContour> contours = partContours.Where(cnt => cnt.Type == PartContourType.Outline).ToList();
                        if (contours != null && contours.Count > 0)
                        {
                            List<ExtrudedEntity> result = new List<ExtrudedEntity>();
                            foreach (PartContour contour in contours)
                            {
                                // The contour's model generator is called with fixed arguments,
                                // and only the ExtrudedFace models in its output are kept.
                                List<Model3D> solidExtrudedModels = contour.GetGeometryModels(0.01,
                                    true,
                                     false,
                                    false);
                                if (solidExtrudedModels != null && solidExtrudedModels.Count > 0)
                                {
                                    foreach (Model3D model in solidExtrudedModels)
                                    {
                                        if (model is ExtrudedFace)
                                        {
                                            ExtrudedFace extrudedFace = (ExtrudedFace)model;
                                            if (extrudedFace.Face != null)
                                            {
                                                Face3D face = extrudedFace.Face;
                                                // A face whose outline has no curves yields no
                                                // entity, so the result can be shorter than the
                                                // contour list, or empty but not null.
                                                if (face?.Outline?.Curves?.Count > 0)
                                                {
                                                    // The entity's geometry is set to a clone of the
                                                    // extruded face rather than to the face object
                                                    // returned by the contour.
                                                    ExtrudedEntity entity = new ExtrudedEntity(entityData, part.Cam3DMetadata)
                                                    {
                                                        Geometry = (ExtrudedFace)extrudedFace.Clone()
                                                    };

                                                    // Metadata is layered in this order: the part's at
                                                    // construction, then the profile item's, then the
                                                    // contour's, all after the update call.
                                                    entity.Update(entityUpdateMode);
                                                    entity.CopyFrom(profileItem.Cam3DMetadata);
                                                    entity.CopyFrom(contour.Cam3DMetadata);
                                                    partObject.AddEntity(entity);
                                                    result.Add(entity);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            return result;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the high-level B-rep solids of the outline contours, using the same
        /// cache-then-generate pattern as the extruded property.
        /// </summary>
        public List<BRepEntity> PartContoursSolidBrep
        {
            get
            {
                if (partObject != null)
                {
                    GraphicsEntityData entityData = new GraphicsEntityData(EntityType.PartContourTooling,
                        ObjectType,
                        ModellingType.Brep,
                        RepresentationLevel.High,
                        DeformationState.Undeformed,
                        EntityDisplayType.Default);

                    if (partObject.HasData(entityData))
                    {
                        if (useCache)
                        {
                            List<GraphicsEntity> entities = partObject.GetEntities(entityData);

                            if (entities != null && entities.Count > 0)
                            {
                                List<BRepEntity> result = new List<BRepEntity>();
                                foreach (GraphicsEntity entity in entities)
                                {
                                    if (entity is BRepEntity)
                                    {
                                        result.Add(entity as BRepEntity);
                                    }
                                }
                                return result;
                            }
                            return null;
                        }
                    }

                    // Reading this property fetches or builds the extruded level first, so one
                    // B-rep request can fill both levels in the store.
                    List<ExtrudedEntity> contourEntities = PartContoursSolidExtruded;
                    if (contourEntities?.Count > 0)
                    {
                        List<BRepEntity> result = new List<BRepEntity>();
                        foreach (ExtrudedEntity extrudedEntity in contourEntities)
                        {
                            // Every extruded entity yields exactly one B-rep entity, whether or
                            // not conversion succeeds, so the two lists keep the same length and
                            // order. Example: two extruded entities, the second with HasError,
                            // give two B-rep entities, and the second carries an InvalidGraphics
                            // error with an empty message.
                            BRepEntity brepEntity = new BRepEntity(entityData, part.Cam3DMetadata);
                            try {
                                if (extrudedEntity != null) {
                                    if (!extrudedEntity.HasError) {
                                        brepEntity.CopyFrom(extrudedEntity);
                                        // CopyFrom runs before the conversion call, which receives
                                        // both the source entity and the target it fills.
                                        EyeshotHelper.ToBrep(extrudedEntity, brepEntity);
                                    }
                                    else {
                                        brepEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                    }
                                }
                                else {
                                    brepEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                }
                            }
                            catch (Exception ex) {
                                // Any exception during copying or conversion is stored as an
                                // Unknown error made of the exception type name and its message,
                                // so one failing contour does not stop the others.
                                brepEntity.Error = new GraphicsError(ObjectErrorType.Unknown, ex.GetType()?.ToString() + " " + ex.Message);
                            }
                            // Update and storage also run for entities that carry an error, so
                            // failed entries are cached alongside valid ones.
                            brepEntity.Update(entityUpdateMode);
                            partObject.AddEntity(brepEntity);
                            result.Add(brepEntity);
                        }
                        return result;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the low-level mesh of the outline contour solids, using the same
        /// cache-then-generate pattern as the other two properties.
        /// </summary>
        public List<MeshEntity> PartContoursSolidMesh
        {
            get
            {
                if (partObject != null)
                {
                    GraphicsEntityData entityData = new GraphicsEntityData(EntityType.PartContourTooling,
                        ObjectType,
                        ModellingType.Mesh,
                        RepresentationLevel.Low,
                        DeformationState.Undeformed,
                        EntityDisplayType.Default);

                    if (partObject.HasData(entityData))
                    {
                        if (useCache)
                        {
                            List<GraphicsEntity> entities = partObject.GetEntities(entityData);

                            if (entities != null && entities.Count > 0)
                            {
                                List<MeshEntity> result = new List<MeshEntity>();
                                foreach (GraphicsEntity entity in entities)
                                {
                                    if (entity is MeshEntity)
                                    {
                                        result.Add(entity as MeshEntity);
                                    }
                                }
                                return result;
                            }
                            return null;
                        }
                    }

                    // This pulls the B-rep level, which in turn pulls the extruded level, so a
                    // single mesh request can fill all three sets.
                    List<BRepEntity> contourEntities = PartContoursSolidBrep;
                    if (contourEntities?.Count > 0)
                    {
                        List<MeshEntity> result = new List<MeshEntity>();
                        foreach (BRepEntity brepEntity in contourEntities)
                        {
                            // As in the B-rep stage, each B-rep entity yields one mesh entity, and
                            // a B-rep that failed earlier becomes a mesh entity with an
                            // InvalidGraphics error.
                            MeshEntity meshEntity = new MeshEntity(entityData, part.Cam3DMetadata);
                            try {
                                if (brepEntity != null) {
                                    if (!brepEntity.HasError) {
                                        meshEntity.CopyFrom(brepEntity);
                                        // Conversion is attempted only for a B-rep without an
                                        // error, so an earlier failure passes down the chain and
                                        // is not retried here.
                                        EyeshotHelper.ToMesh(brepEntity, meshEntity, true);
                                    }
                                    else {
                                        meshEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                    }
                                }
                                else {
                                    meshEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                }
                            }
                            catch (Exception ex) {
                                meshEntity.Error = new GraphicsError(ObjectErrorType.Unknown, ex.GetType()?.ToString() + " " + ex.Message);
                            }
                            meshEntity.Update(entityUpdateMode);
                            partObject.AddEntity(meshEntity);
                            result.Add(meshEntity);
                        }
                        return result;
                    }
                }
                // Null is also returned when the B-rep level produced nothing, which includes
                // every case where the extruded level returned null.
                return null;

            }
        }

    }
}
