/*
 * Turns a plate part's tooling data into cached graphics entities: one property converts marking
 * text curves into solid BRep bodies, and two build planar wire curves from the part's millings.
 * Each property follows the same pattern. It builds a GraphicsEntityData key, returns the entities
 * already stored on partObject when that key has data and useCache is true, and otherwise rebuilds
 * the geometry, registers each new entity on partObject and returns it. Conversion failures caught
 * inside the loops are recorded as GraphicsError values on the entities rather than thrown, and
 * each property returns null when partObject is null or there is nothing to build.
 */
using devDept.Eyeshot.Control;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Graphics.Managers
{
    public sealed partial class PartPlateGraphicsManager : PartGraphicsManager
	{
        /// <summary>
        /// Builds solid bodies for the part markings from PartMarkingsGeometryCurves, converting
        /// each text geometry with EyeshotHelper.ToBrep inside a temporary Design environment.
        /// </summary>
        public List<BRepEntity> PartMarkingsSolidBrep
        {
            get
            {
                if (partObject != null)
                {
                    // This is the key for marking BReps: cached entities are looked up under it
                    // and newly built ones are stored under it.
                    GraphicsEntityData entityData = new GraphicsEntityData(EntityType.PartMarkingTooling, ObjectType, ModellingType.Brep, RepresentationLevel.High, DeformationState.Undeformed, EntityDisplayType.Default);

                    if (partObject.HasData(entityData))
                    {
                        // When caching is off, existing data is ignored and the bodies are rebuilt
                        // and added to partObject again.
                        if (useCache == true)
                        {
                            List<GraphicsEntity> graphicsEntities = partObject.GetEntities(entityData);
                            // Only BRepEntity instances are returned; other entity types stored
                            // under the same key are filtered out.
                            if (graphicsEntities != null && graphicsEntities.Count > 0)
                            {
                                List<BRepEntity> returnEntities = new List<BRepEntity>();
                                foreach (GraphicsEntity graphicsEntity in graphicsEntities)
                                {
                                    if (graphicsEntity is BRepEntity == true)
                                    {
                                        returnEntities.Add(graphicsEntity as BRepEntity);
                                    }
                                }

                                return returnEntities;
                            }
                            else
                            {
                                // When data is registered but no entities are found, an entity
                                // carrying an InvalidGraphics error is stored on partObject, while
                                // the caller receives an empty list rather than null.
                                List<BRepEntity> returnEntities = new List<BRepEntity>();

                                BRepEntity errorFreeEntity = new BRepEntity(entityData, part.Cam3DMetadata);
                                errorFreeEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");

                                partObject.AddEntity(errorFreeEntity);

                                return returnEntities;
                            }
                        }
                    }

                    // The Design serves only the BRep conversion and is disposed in the finally
                    // block, including when no markings exist or an exception escapes.
                    Design geometries3DCreator = EyeshotHelper.Build3DEnvironment();

                    try
                    {
                        // Reading this property may itself build and cache the marking text
                        // curves.
                        List<PlanarTextEntity> markingsGeometryCurves = PartMarkingsGeometryCurves;
                        if (markingsGeometryCurves != null && markingsGeometryCurves.Count > 0)
                        {
                            List<BRepEntity> planarEntities = new List<BRepEntity>();

                            foreach (PlanarTextEntity entity in markingsGeometryCurves)
                            {
                                // This entity is created for every text entity, but it is stored
                                // and returned only if it ends up with an error.
                                BRepEntity errorFreeEntity = new BRepEntity(entityData, part.Cam3DMetadata);

                                try
                                {
                                    // A null text entity, or one already carrying an error, gets
                                    // an InvalidGraphics error instead of a conversion.
                                    if (entity != null && entity.HasError == false)
                                    {
                                        // One text entity can yield several BReps; each becomes
                                        // its own BRepEntity, which is copied from the text
                                        // entity's data, updated and stored.
                                        List<devDept.Eyeshot.Entities.Brep> brep = EyeshotHelper.ToBrep(entity.Geometry, geometries3DCreator);

                                        if (brep != null && brep.Count > 0)
                                        {
                                            foreach (devDept.Eyeshot.Entities.Brep brepItem in brep)
                                            {
                                                BRepEntity brepEntity = new BRepEntity(entityData, part.Cam3DMetadata);
                                                brepEntity.Entity = brepItem;
                                                brepEntity.CopyFrom(entity);
                                                brepEntity.Update(entityUpdateMode);
                                                partObject.AddEntity(brepEntity);

                                                planarEntities.Add(brepEntity);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        errorFreeEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // The message combines the exception type, a fixed text and
                                    // the exception message.
                                    errorFreeEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, ex.GetType() + ExceptionMessages.CreationOfBrepEntityFailed + ex.Message);
                                }

                                // An error clears everything collected so far from the returned
                                // list, although earlier bodies stay stored on partObject. For
                                // example, with three texts where the second fails, the result is
                                // the second's error entity followed by the third's bodies.
                                if (errorFreeEntity.Error != null)
                                {
                                    {
                                        planarEntities.Clear();
                                        errorFreeEntity.Update(entityUpdateMode);
                                        partObject.AddEntity(errorFreeEntity);
                                        planarEntities.Add(errorFreeEntity);
                                    }
                                }
                            }

                            // This list is empty when every conversion produced no BReps and no
                            // error occurred.
                            return planarEntities;
                        }
                    }
                    finally
                    {
                        if (geometries3DCreator != null)
                        {
                            geometries3DCreator.Dispose();
                        }
                    }
                }

                // Reached when partObject is null or the markings list is null or empty.
                return null;
            }
        }
        /// <summary>
        /// Builds one planar wire entity for each PlanarCurve that the part's millings produce
        /// through GetGeometries3D.
        /// </summary>
        public List<PlanarEntity> PartMillingsGeometryCurves
        {
            get
            {
                if (partObject != null)
                {
                    // Built with the same arguments as in PartMillingsWithOptionsGeometryCurves,
                    // so both properties read and write entities under an equal key.
                    GraphicsEntityData entityData = new GraphicsEntityData(EntityType.PartMillingTooling, ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Undeformed, EntityDisplayType.Default);


                    if (partObject.HasData(entityData))
                    {
                        if (useCache == true)
                        {
                            List<GraphicsEntity> graphicsEntities = partObject.GetEntities(entityData);

                            if (graphicsEntities != null && graphicsEntities.Count > 0)
                            {
                                List<PlanarEntity> returnEntities = new List<PlanarEntity>();
                                foreach (GraphicsEntity graphicsEntity in graphicsEntities)
                                {
                                    if (graphicsEntity is PlanarEntity == true)
                                    {
                                        returnEntities.Add(graphicsEntity as PlanarEntity);
                                    }
                                }

                                return returnEntities;
                            }

                            // Unlike the markings property, an empty cache yields null and nothing
                            // is rebuilt.
                            return null;
                        }
                    }

                    // The field is read once, so the count check and the Millings access use the
                    // same instance.
                    PartToolings toolings = this.toolings;

                    if (toolings != null && toolings.Count > 0)
                    {
                        List<PartMilling> millings = toolings.Millings;

                        if (millings != null && millings.Count > 0)
                        {
                            List<PlanarEntity> planarEntities = new List<PlanarEntity>();

                            foreach (PartMilling millingItem in millings)
                            {
                                // The 0.01 passed here matches the rounding value applied to the
                                // contour below.
                                List<Model3D> model3Ds = millingItem.GetGeometries3D(0.01, null, true, false, false);

                                if (model3Ds != null && model3Ds.Count > 0)
                                {
                                    foreach (Model3D model3D in model3Ds)
                                    {
                                        // Models that are not a PlanarCurve are skipped and
                                        // produce no entity.
                                        if (model3D is PlanarCurve == true)
                                        {
                                            PlanarEntity planarEntity = new PlanarEntity(entityData, part.Cam3DMetadata);

                                            // Metadata is copied first from profileItem and then
                                            // from the milling, on top of the part metadata given
                                            // to the constructor.
                                            planarEntity.CopyFrom(profileItem.Cam3DMetadata);
                                            planarEntity.CopyFrom(millingItem.Cam3DMetadata);

                                            try
                                            {
                                                PlanarCurve planarCurve = (PlanarCurve)model3D;

                                                // A missing contour, or one without curves, marks
                                                // the entity InvalidGeometry and leaves its Geometry
                                                // unset.
                                                if (planarCurve.Contour?.Curves?.Count > 0)
                                                {
                                                    planarEntity.Geometry = planarCurve;
                                                    planarEntity.Geometry.Contour.Round(0.01);
                                                }
                                                else
                                                {
                                                    planarEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                // Any exception during the cast, the assignment or
                                                // the rounding is recorded with the exception type
                                                // and message instead of stopping the loop.
                                                planarEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, ex.GetType() + ExceptionMessages.CreationOfPlanarEntityFailed + ex.Message);
                                            }


                                            // Every PlanarCurve yields an entity, valid or
                                            // errored, which is updated, stored on partObject and
                                            // returned.
                                            planarEntity.Update(entityUpdateMode);
                                            partObject.AddEntity(planarEntity);

                                            planarEntities.Add(planarEntity);
                                        }
                                    }
                                }
                            }

                            // This list is empty when millings exist but none produced a
                            // PlanarCurve.
                            return planarEntities;
                        }
                    }
                }

                // Reached when partObject is null, or when toolings or millings are null or empty.
                return null;
            }
        }
        /// <summary>
        /// Works like PartMillingsGeometryCurves, except that the curves come from
        /// GetGeometryModels, which is called without the null argument.
        /// </summary>
        public List<PlanarEntity> PartMillingsWithOptionsGeometryCurves
        {
            get
            {
                if (partObject != null)
                {
                    GraphicsEntityData entityData = new GraphicsEntityData(EntityType.PartMillingTooling, ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Undeformed, EntityDisplayType.Default);


                    if (partObject.HasData(entityData))
                    {
                        if (useCache == true)
                        {
                            List<GraphicsEntity> graphicsEntities = partObject.GetEntities(entityData);

                            if (graphicsEntities != null && graphicsEntities.Count > 0)
                            {
                                List<PlanarEntity> returnEntities = new List<PlanarEntity>();
                                foreach (GraphicsEntity graphicsEntity in graphicsEntities)
                                {
                                    if (graphicsEntity is PlanarEntity == true)
                                    {
                                        returnEntities.Add(graphicsEntity as PlanarEntity);
                                    }
                                }

                                return returnEntities;
                            }

                            // An empty cache returns null without rebuilding.
                            return null;
                        }
                    }

                    PartToolings toolings = this.toolings;

                    if (toolings != null && toolings.Count > 0)
                    {
                        List<PartMilling> millings = toolings.Millings;

                        if (millings != null && millings.Count > 0)
                        {
                            List<PlanarEntity> planarEntities = new List<PlanarEntity>();

                            foreach (PartMilling millingItem in millings)
                            {
                                // Only this call differs from the other milling property;
                                // everything after it is handled the same way.
                                List<Model3D> model3Ds = millingItem.GetGeometryModels(0.01,  true, false, false);

                                if (model3Ds != null && model3Ds.Count > 0)
                                {
                                    foreach (Model3D model3D in model3Ds)
                                    {
                                        if (model3D is PlanarCurve == true)
                                        {
                                            PlanarEntity planarEntity = new PlanarEntity(entityData, part.Cam3DMetadata);

                                            planarEntity.CopyFrom(profileItem.Cam3DMetadata);
                                            planarEntity.CopyFrom(millingItem.Cam3DMetadata);

                                            try
                                            {
                                                PlanarCurve planarCurve = (PlanarCurve)model3D;

                                                // A missing or empty contour gives InvalidGeometry,
                                                // and any exception below gives InvalidGraphics with
                                                // the exception type and message.
                                                if (planarCurve.Contour?.Curves?.Count > 0)
                                                {
                                                    planarEntity.Geometry = planarCurve;
                                                    planarEntity.Geometry.Contour.Round(0.01);
                                                }
                                                else
                                                {
                                                    planarEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                planarEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, ex.GetType() + ExceptionMessages.CreationOfPlanarEntityFailed + ex.Message);
                                            }

                                            // Errored entities are updated and stored just like
                                            // valid ones, so the cache keeps a record of each
                                            // failure.
                                            planarEntity.Update(entityUpdateMode);
                                            partObject.AddEntity(planarEntity);

                                            planarEntities.Add(planarEntity);
                                        }
                                    }
                                }
                            }

                            return planarEntities;
                        }
                    }
                }

                // Null when partObject is null or the part has no toolings or millings.
                return null;
            }
        }
	}
}
