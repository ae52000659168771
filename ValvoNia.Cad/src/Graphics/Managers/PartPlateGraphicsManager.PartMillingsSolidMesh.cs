/*
 * Builds and caches the graphics entities for a plate part's milling and scribing toolings:
 * milling solids become mesh entities, and scribing toolpaths become planar curve entities. Each
 * getter first builds a GraphicsEntityData key. If partObject already holds data under that key
 * and useCache is set, it returns the stored entities of the expected type. Otherwise it builds
 * new entities, registers each with partObject and returns them. The mesh getter draws its input
 * from PartMillingsSolidBrep, while the two scribing getters read toolings.Scribings under one
 * shared key.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;

namespace ValvoNia.Cad.Graphics.Managers
{
    public sealed partial class PartPlateGraphicsManager : PartGraphicsManager
    {
        /// <summary>
        /// Returns one mesh per milling solid. The result is null when partObject is null, when no
        /// BRep sources exist, or when the cache is hit but holds nothing under the key.
        /// </summary>
        public List<MeshEntity> PartMillingsSolidMesh
        {
            get
            {
                if (partObject != null)
                {
                    // The key is the milling tooling type at low mesh detail and undeformed, and
                    // it is the only thing tying this getter to its cache. Changing any field here
                    // makes earlier cached meshes unreachable.
                    GraphicsEntityData entityData = new GraphicsEntityData(EntityType.PartMillingTooling,
                        ObjectType, ModellingType.Mesh, RepresentationLevel.Low, DeformationState.Undeformed,
                        EntityDisplayType.Default);

                    if (partObject.HasData(entityData))
                    {
                        // When data exists but useCache is false, control falls through and the
                        // meshes are rebuilt, and each new mesh is added to partObject again.
                        if (useCache)
                        {
                            List<GraphicsEntity> entities = partObject.GetEntities(entityData);
                            if (entities != null && entities.Count > 0)
                            {
                                List<MeshEntity> results = new List<MeshEntity>();
                                foreach (GraphicsEntity entity in entities)
                                {
                                    // Entities of other types stored under the same key are
                                    // silently skipped, so the returned list can be shorter than
                                    // what partObject holds.
                                    if (entity is MeshEntity mesh)
                                        results.Add(mesh);
                                }

                                return results;
                            }

                            // A cache hit with no entities returns null instead of rebuilding, so
                            // callers must handle null even when data is registered.
                            return null;
                        }
                    }
                    
                    // Depends on the BRep getter having produced solids. An empty or null list
                    // from it yields null here.
                    List<BRepEntity> solidSources = PartMillingsSolidBrep;
                    if (solidSources != null && solidSources.Count > 0)
                    {
                        List<MeshEntity> results = new List<MeshEntity>();
                        {
                            foreach (BRepEntity source in solidSources)
                            {
                                // One mesh entity is created for every source, including null or
                                // failed ones, so the result count always equals
                                // solidSources.Count.
                                MeshEntity entity = new MeshEntity(entityData, part.Cam3DMetadata);
                                
                                try
                                {
                                    // A null source or one that carries an error gets an
                                    // InvalidGraphics error with an empty message instead of a
                                    // mesh.
                                    if (source != null && !source.HasError)
                                    {
                                        // The source's data is copied onto the entity before the
                                        // geometry is converted, so the copy happens before
                                        // meshing.
                                        entity.CopyFrom(source);
                                        EyeshotHelper.ToMesh(source, entity, true);
                                    }
                                    else
                                        entity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                    
                                }
                                catch (Exception e)
                                {
                                    // The message joins the exception type and message, e.g. an
                                    // InvalidOperationException with "bad face" gives
                                    // "System.InvalidOperationException : bad face".
                                    entity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, e.GetType() + " : " + e.Message);
                                }

                                // Update runs for every entity, whether or not it carries an
                                // error, so failed meshes still go through the configured update
                                // mode.
                                entity.Update(entityUpdateMode);
                                
                                // Registering the entity under its key is what lets a later call
                                // with useCache find it through HasData and GetEntities.
                                partObject.AddEntity(entity);
                                results.Add(entity);
                            }
                        }
                        
                        return results;
                    }
                }

                return null;
            }
        }


        /// <summary>
        /// Returns planar curve entities for the scribing toolpaths, fed by GetGeometries3D. It
        /// shares its cache key with PartScribingsWithOptionsGeometryCurves.
        /// </summary>
        public List<PlanarEntity> PartScribingsGeometryCurves
        {
            get
            {
                if (partObject != null)
                {
                    // The key differs from the milling key in modelling type (Curves) and
                    // representation level (Wire).
                    GraphicsEntityData entityData = new GraphicsEntityData(EntityType.PartScribingTooling,
                        ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Undeformed,
                        EntityDisplayType.Default);

                    if (partObject.HasData(entityData))
                    {
                        // As with the meshes, a registered but empty cache returns null, and
                        // useCache false forces a rebuild that registers new entities again.
                        if (useCache)
                        {
                            List<GraphicsEntity> entities = partObject.GetEntities(entityData);
                            if (entities != null && entities.Count > 0)
                            {
                                List<PlanarEntity> results = new List<PlanarEntity>();
                                foreach (GraphicsEntity entity in entities)
                                {
                                    if (entity is PlanarEntity planar)
                                        results.Add(planar);
                                }

                                return results;
                            }

                            return null;
                        }
                    }

                    // Both the tooling collection and its scribing list must be non-empty;
                    // otherwise the getter returns null.
                    if (toolings != null && toolings.Count > 0)
                    {
                        List<PartScribing> systems = toolings.Scribings;
                        if (systems != null && systems.Count > 0)
                        {
                            List<PlanarEntity> results = new List<PlanarEntity>();
                            {
                                foreach (PartScribing system in systems)
                                {
                                    // Only PlanarCurve models produce entities. Other Model3D
                                    // results are skipped without an error entity, so the output
                                    // can hold fewer items than geometries.
                                    List<Model3D> geometries = system.GetGeometries3D(0.01, null, true, false, false);
                                    if (geometries != null && geometries.Count > 0)
                                    {
                                        foreach (Model3D model3D in geometries)
                                        {
                                            if (model3D is PlanarCurve)
                                            {
                                                PlanarEntity entity = new PlanarEntity(entityData, part.Cam3DMetadata);
                                                // Metadata is applied in three steps: part first
                                                // (constructor), then profileItem, then the scribing
                                                // system.
                                                entity.CopyFrom(profileItem.Cam3DMetadata);
                                                entity.CopyFrom(system.Cam3DMetadata);

                                                try
                                                {
                                                    PlanarCurve model = (PlanarCurve)model3D;
                                                    // The null-conditional on Curves makes a null curve
                                                    // list compare false, so it is treated the same as
                                                    // an empty contour and gets an InvalidGeometry
                                                    // error.
                                                    if (model.Contour != null && model.Contour.Curves?.Count > 0)
                                                    {
                                                        entity.Geometry = model;
                                                        // The contour is rounded through entity.Geometry
                                                        // after assignment, with the same 0.01 value passed
                                                        // when the geometries were requested.
                                                        entity.Geometry.Contour.Round(0.01);
                                                    }
                                                    else
                                                        entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }
                                                catch (Exception e)
                                                {
                                                    // Exceptions from the cast, the check or the
                                                    // rounding are recorded on the entity in "Type :
                                                    // message" form, and the loop continues.
                                                    entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry,
                                                        e.GetType() + " : " + e.Message);
                                                }

                                                entity.Update(entityUpdateMode);
                                                
                                                partObject.AddEntity(entity);
                                                results.Add(entity);
                                            }
                                        }
                                    }
                                }
                            }

                            // Can return an empty list when scribings exist but none yields a
                            // PlanarCurve. Null is kept for the missing-input cases.
                            return results;
                        }
                    }
                }

                return null;
            }   
        }
        /// <summary>
        /// Uses exactly the same key as PartScribingsGeometryCurves. With useCache set, whichever
        /// of the two getters builds first fills the cache that the other then returns.
        /// </summary>
        public List<PlanarEntity> PartScribingsWithOptionsGeometryCurves
        {
            get
            {
                if (partObject != null)
                {
                    GraphicsEntityData entityData = new GraphicsEntityData(EntityType.PartScribingTooling,
                        ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Undeformed,
                        EntityDisplayType.Default);

                    if (partObject.HasData(entityData))
                    {
                        if (useCache)
                        {
                            List<GraphicsEntity> entities = partObject.GetEntities(entityData);
                            if (entities != null && entities.Count > 0)
                            {
                                List<PlanarEntity> results = new List<PlanarEntity>();
                                foreach (GraphicsEntity entity in entities)
                                {
                                    if (entity is PlanarEntity planar)
                                        results.Add(planar);
                                }

                                return results;
                            }

                            return null;
                        }
                    }

                    if (toolings != null && toolings.Count > 0)
                    {
                        List<PartScribing> systems = toolings.Scribings;
                        if (systems != null && systems.Count > 0)
                        {
                            List<PlanarEntity> results = new List<PlanarEntity>();
                            {
                                foreach (PartScribing system in systems)
                                {
                                    // The only difference from the other scribing getter is this
                                    // source call, which takes no null argument in the second
                                    // position.
                                    List<Model3D> geometries = system.GetGeometryModels(0.01, true, false, false);
                                    if (geometries != null && geometries.Count > 0)
                                    {
                                        foreach (Model3D model3D in geometries)
                                        {
                                            if (model3D is PlanarCurve)
                                            {
                                                PlanarEntity entity = new PlanarEntity(entityData, part.Cam3DMetadata);
                                                entity.CopyFrom(profileItem.Cam3DMetadata);
                                                entity.CopyFrom(system.Cam3DMetadata);

                                                try
                                                {
                                                    PlanarCurve model = (PlanarCurve)model3D;
                                                    if (model.Contour != null && model.Contour.Curves?.Count > 0)
                                                    {
                                                        entity.Geometry = model;
                                                        // Rounding runs after assignment, so the stored
                                                        // geometry is the rounded contour.
                                                        entity.Geometry.Contour.Round(0.01);
                                                    }
                                                    else
                                                        entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }
                                                catch (Exception e)
                                                {
                                                    entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry,
                                                        e.GetType() + " : " + e.Message);
                                                }

                                                // Every PlanarCurve entity is updated and
                                                // registered, even one carrying a geometry error.
                                                entity.Update(entityUpdateMode);
                                                
                                                partObject.AddEntity(entity);
                                                results.Add(entity);
                                            }
                                        }
                                    }
                                }
                            }

                            return results;
                        }
                    }
                }

                // Reached when partObject, toolings or scribings are missing. Callers get null
                // rather than an empty list.
                return null;
            }   
        }
    }
}
