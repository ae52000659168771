/*
 * Builds, and caches on the part's graphics object, the display entities for a plate part's
 * scribing toolings in three forms: planar wire curves, swept solid faces and
 * boundary-representation solids. Each getter first checks the part object for entities stored
 * under its own GraphicsEntityData key. If caching is on and that key exists, it returns the
 * stored entities, or null when none are stored. Otherwise it generates new entities, adds each
 * one to the part object and returns them. The B-rep getter does not read toolings itself; it
 * converts the output of the swept-solid getter, so it uses that getter's cache and generation
 * rules.
 */
namespace ValvoNia.Cad.Graphics.Managers
{
    #region

    using System;
    using System.Collections.Generic;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using ValvoNia.Cad.Geometry.Model;
    using ValvoNia.Cad.Graphics.Entities;
    using ValvoNia.Cad.Graphics.Model;

    #endregion

    public sealed partial class PartPlateGraphicsManager : PartGraphicsManager
    {
        /// <summary>
        /// Returns one PlanarEntity per PlanarCurve model produced by the scribings, or null when
        /// there is no part object, no toolings or no scribings.
        /// </summary>
        public List<PlanarEntity> PartScribingsWithOptionsPlanarGeometryCurves
        {
            get
            {
                if (partObject != null)
                {
                    // The key combines the scribing entity type with wire-level curves and the
                    // manager's current display type, so entities cached for one display type are
                    // not returned for another.
                    var entityData = new GraphicsEntityData(EntityType.PartScribingTooling, ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Unknown, displayType);
                    if (partObject.HasData(entityData))
                    {
                        // When caching is off, an existing key does not stop generation; newly
                        // built entities are added to the part object again.
                        if (useCache)
                        {
                            var cachedEntities = partObject.GetEntities(entityData);
                            if (cachedEntities != null && cachedEntities.Count > 0)
                            {
                                var cachedResult = new List<PlanarEntity>();
                                foreach (var cachedEntity in cachedEntities)
                                    if (cachedEntity is PlanarEntity)
                                        cachedResult.Add(cachedEntity as PlanarEntity);
                                return cachedResult;
                            }

                            // A key that exists but whose cached list is null or empty yields
                            // null, not an empty list, and nothing is regenerated.
                            return null;
                        }
                    }

                    var partToolings = toolings;
                    if (partToolings != null && partToolings.Count > 0)
                    {
                        var scribings = toolings.Scribings;
                        if (scribings != null && scribings.Count > 0)
                        {
                            var result = new List<PlanarEntity>();
                            foreach (var scribing in scribings)
                            {
                                // The last argument passes the manager's reverseNegativeView
                                // setting into geometry generation; the swept-solid getter passes
                                // false there.
                                var models = scribing.GetGeometryModels(0.01, true, true, reverseNegativeView);
                                if (models != null && models.Count > 0)
                                    foreach (var model in models)
                                        if (model is PlanarCurve)
                                        {
                                            // Metadata is applied in a fixed order: the part's at
                                            // construction, then the profile item's, then the
                                            // scribing's.
                                            var entity = new PlanarEntity(entityData, part.Cam3DMetadata);
                                            entity.CopyFrom(profileItem.Cam3DMetadata);
                                            entity.CopyFrom(scribing.Cam3DMetadata);
                                            try
                                            {
                                                var curve = (PlanarCurve)model;
                                                // A curve with no contour or no contour curves still
                                                // produces an entity, marked InvalidGeometry; for
                                                // example, three models of which two are PlanarCurve
                                                // and one of those has an empty contour give two
                                                // entities, one carrying that error.
                                                if (curve.Contour != null && (curve.Contour.Curves?.Count ?? 0) > 0)
                                                {
                                                    // The contour is rounded in place on the model's own
                                                    // curve, because the entity stores the model object
                                                    // itself rather than a clone.
                                                    entity.Geometry = curve;
                                                    entity.Geometry.Contour.Round(0.01);
                                                }
                                                else
                                                    entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                            }
                                            catch (Exception ex)
                                            {
                                                // Any exception while assigning or rounding the
                                                // geometry is recorded on the entity as an
                                                // InternalError with the exception type and message,
                                                // so one bad curve does not stop the loop.
                                                entity.Error = new GraphicsError(ObjectErrorType.InternalError, ex.GetType() + ": " + ex.Message);
                                            }

                                            // Update, AddEntity and the result list run for every
                                            // entity, including ones that carry an error.
                                            entity.Update(entityUpdateMode);
                                            partObject.AddEntity(entity);
                                            result.Add(entity);
                                        }
                            }

                            // Returns an empty list when the scribings produce no PlanarCurve
                            // models.
                            return result;
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Returns one SweptEntity per swept face that has a non-empty outline, under a Solid,
        /// Medium, Undeformed, Default display key; it also feeds PartScribingsSolidBrep.
        /// </summary>
        public List<SweptEntity> PartScribingsSolidSwept
        {
            get
            {
                if (partObject != null)
                {
                    var entityData = new GraphicsEntityData(EntityType.PartScribingTooling, ObjectType, ModellingType.Solid, RepresentationLevel.Medium, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (partObject.HasData(entityData))
                    {
                        if (useCache)
                        {
                            var cachedEntities = partObject.GetEntities(entityData);
                            if (cachedEntities != null && cachedEntities.Count > 0)
                            {
                                var cachedResult = new List<SweptEntity>();
                                foreach (var cachedEntity in cachedEntities)
                                    if (cachedEntity is SweptEntity)
                                        cachedResult.Add(cachedEntity as SweptEntity);
                                return cachedResult;
                            }

                            return null;
                        }
                    }

                    var partToolings = toolings;
                    if (partToolings != null && partToolings.Count > 0)
                    {
                        var scribings = toolings.Scribings;
                        if (scribings != null && scribings.Count > 0)
                        {
                            var result = new List<SweptEntity>();
                            foreach (var scribing in scribings)
                            {
                                // Unlike the planar getter, faces without outline curves are
                                // skipped entirely here, so no error entities are produced and the
                                // result may have fewer items than there are models.
                                var models = scribing.GetGeometryModels(0.01, true, false, false);
                                if (models != null && models.Count > 0)
                                    foreach (var model in models)
                                        if (model is SweptFace sweptFace)
                                            if (sweptFace.Face != null && (sweptFace.Face.Outline?.Curves?.Count ?? 0) > 0)
                                            {
                                                var entity = new SweptEntity(entityData, part.Cam3DMetadata);
                                                entity.CopyFrom(profileItem.Cam3DMetadata);
                                                entity.CopyFrom(scribing.Cam3DMetadata);
                                                // The entity gets a clone of the face rather than
                                                // the model instance.
                                                entity.Geometry = (SweptFace)sweptFace.Clone();
                                                entity.Update(entityUpdateMode);
                                                partObject.AddEntity(entity);
                                                result.Add(entity);
                                            }
                            }

                            // An empty list is returned when scribings exist but yield no usable
                            // faces.
                            return result;
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Converts each swept entity into a BRepEntity under a Brep, High, Undeformed, Default
        /// key.
        /// </summary>
        public List<BRepEntity> PartScribingsSolidBrep
        {
            get
            {
                if (partObject != null)
                {
                    var entityData = new GraphicsEntityData(EntityType.PartScribingTooling, ObjectType, ModellingType.Brep, RepresentationLevel.High, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (partObject.HasData(entityData))
                    {
                        if (useCache)
                        {
                            var cachedEntities = partObject.GetEntities(entityData);
                            if (cachedEntities != null && cachedEntities.Count > 0)
                            {
                                var cachedResult = new List<BRepEntity>();
                                foreach (var cachedEntity in cachedEntities)
                                    if (cachedEntity is BRepEntity)
                                        cachedResult.Add(cachedEntity as BRepEntity);
                                return cachedResult;
                            }

                            return null;
                        }
                    }

                    // Reading the swept getter here can itself add swept entities to the part
                    // object when they are not cached or caching is off.
                    var sweptEntities = PartScribingsSolidSwept;
                    if (sweptEntities != null && sweptEntities.Count > 0)
                    {
                        var result = new List<BRepEntity>();
                        foreach (var sweptEntity in sweptEntities)
                        {
                            // One BRepEntity is created per swept entity, so the result count
                            // always equals the swept count.
                            var entity = new BRepEntity(entityData, part.Cam3DMetadata);
                            try
                            {
                                // Swept entities that are null or already carry an error are not
                                // converted; the B-rep entity is marked InvalidGraphics instead.
                                if (sweptEntity != null && !sweptEntity.HasError)
                                {
                                    // Copying from the swept entity before conversion gives the
                                    // B-rep entity the swept entity's data, which the conversion
                                    // then fills with solid geometry.
                                    entity.CopyFrom(sweptEntity);
                                    EyeshotHelper.ToBrep(sweptEntity, entity);
                                }
                                else
                                    entity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                            }
                            catch (Exception ex)
                            {
                                // Conversion failures are recorded as InternalError on the entity,
                                // and processing continues with the next swept entity.
                                entity.Error = new GraphicsError(ObjectErrorType.InternalError, ex.GetType() + ": " + ex.Message);
                            }

                            entity.Update(entityUpdateMode);
                            partObject.AddEntity(entity);
                            result.Add(entity);
                        }

                        return result;
                    }
                }

                // Null is returned when there is no part object or the swept getter yields null or
                // an empty list.
                return null;
            }
        }
    }
}
