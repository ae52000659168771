/*
 * Three property getters build or fetch the graphics entities for a part's chamfer toolings, one
 * getter per representation: wire curves, extruded solids and B-rep solids. Each checks
 * partObject, then keys a cache on partObject with a GraphicsEntityData descriptor; when data is
 * present and useCache is set, it returns the stored entities filtered to its own entity type.
 * Otherwise it builds one entity per geometry model of each chamfer in toolings.Chamfers,
 * registers each with partObject.AddEntity and returns them. The B-rep getter reads the extruded
 * getter, so it can trigger extruded creation first. Per-entity failures are recorded as
 * GraphicsError values, and outer failures are logged and give null.
 */
using devDept.Eyeshot;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Graphics.Managers
{
    public sealed partial class PartPlateGraphicsManager : PartGraphicsManager
    {
        /// <summary>
        /// Wire representation: one PlanarEntity per chamfer model, holding the extruded face's
        /// rounded outline as a curve on a plane built from the extrusion. Returns null when there
        /// is no part object, no toolings or no chamfers, and returns an empty list when chamfers
        /// exist but yield no models.
        /// </summary>
        public List<PlanarEntity> PartChamfersGeometryCurves
        {
            get
            {
                try
                {
                    //Check
                    if (partObject == null)
                    {
                        return null;
                    }
                    // The cache key combines the chamfer tooling entity type with Curves modelling
                    // and Wire level. The two solid getters below use Solid/Medium and Brep/High,
                    // so the three representations are stored under separate keys on the same
                    // partObject.
                    GraphicsEntityData dataTarget = new GraphicsEntityData(EntityType.PartChamferTooling, ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Undeformed, EntityDisplayType.Default);
                    // cache
                    if (partObject.HasData(dataTarget))
                    {
                        // With useCache false, stored data is ignored and control falls through to
                        // the creation branch, which adds a new set of entities to partObject.
                        if (useCache)
                        {
                            List<GraphicsEntity> entities = partObject.GetEntities(dataTarget);
                            // Only PlanarEntity instances are returned. Entities stored under this
                            // key that carry an error are still returned, because creation stores
                            // every entity whether or not its geometry succeeded.
                            if (entities != null && entities.Count > 0)
                            {
                                List<PlanarEntity> result = new List<PlanarEntity>();
                                foreach (GraphicsEntity entity in entities)
                                {
                                    if (entity is PlanarEntity)
                                    {
                                        result.Add(entity as PlanarEntity);
                                    }
                                }
                                return result;
                            }
                            else
                            {
                                // Data is reported for the key but no entities come back. A
                                // placeholder entity flagged InvalidGraphics is stored on
                                // partObject, but the caller receives an empty list that does not
                                // contain it.
                                List<PlanarEntity> result = new List<PlanarEntity>();
                                PlanarEntity entity = new PlanarEntity(dataTarget, part.Cam3DMetadata);
                                entity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                partObject.AddEntity(entity);
                                return result;
                            }
                        }
                    }
                    //create
                    if (toolings != null && toolings.Count > 0)
                    {
                        // Only the chamfer toolings are used here, even though the toolings
                        // collection can hold other items.
                        List<PartChamfer> chamfers = toolings.Chamfers;
                        if (chamfers != null && chamfers.Count > 0)
                        {
                            List<PlanarEntity> result = new List<PlanarEntity>();
                            foreach (PartChamfer chamfer in chamfers)
                            {
                                // The same arguments are passed in the extruded getter, so both
                                // representations work from matching model lists. The tolerance
                                // value also matches the one used for rounding the profile below.
                                List<Model3D> models = chamfer.GetGeometryModels(0.01, true, false, false);
                                if (models != null && models.Count > 0)
                                {
                                    foreach (Model3D model in models)
                                    {
                                        // Each model produces exactly one entity, including failed
                                        // ones, so the returned count equals the total number of
                                        // models across all chamfers.
                                        PlanarEntity planarEntity = new PlanarEntity(dataTarget, part.Cam3DMetadata);
                                        // Metadata is applied in three layers: the part's metadata
                                        // at construction, then the profile item's, then the
                                        // chamfer's, which is copied last.
                                        planarEntity.CopyFrom(profileItem.Cam3DMetadata);
                                        planarEntity.CopyFrom(chamfer.Cam3DMetadata);
                                        try
                                        {
                                            // Only ExtrudedFace models can produce curves. Every
                                            // other model type leaves the entity without geometry
                                            // and flagged InvalidGeometry.
                                            if (model is ExtrudedFace)
                                            {
                                                ExtrudedFace extruded = (ExtrudedFace)model;
                                                if (extruded.Face != null)
                                                {
                                                    Face3D face = extruded.Face;
                                                    // An outline with no curves would produce an empty
                                                    // profile. Such an outline is rejected here, before
                                                    // any geometry object is created.
                                                    if (face != null && face.Outline != null && face.Outline.Curves != null && face.Outline.Curves.Count > 0)
                                                    {
                                                        planarEntity.Geometry = new PlanarCurve();
                                                        Path3D profile;
                                                        {
                                                            // The face's outline is cloned and the clone is
                                                            // rounded, so the rounding runs on the copy rather
                                                            // than on the face's own outline.
                                                            profile = (Path3D)extruded.Face.Outline.Clone();
                                                            profile.Round(0.01);
                                                        }
                                                        {
                                                            // The plane is built from a default Point3D and the
                                                            // model's extrusion vector, so it follows the
                                                            // extrusion direction rather than the outline's own
                                                            // position.
                                                            planarEntity.Geometry.Plane = new PlanarSurface(new Point3D(), extruded.Extrusion);
                                                        }
                                                        {
                                                            planarEntity.Geometry.Curves = new List<Path3D>();
                                                            planarEntity.Geometry.Curves.Add(profile);
                                                        }
                                                        {
                                                            // These checks run after the profile has been added.
                                                            // They flag the entity if the stored list or the
                                                            // profile's own curve list ends up null or empty.
                                                            if (planarEntity.Geometry.Curves == null || planarEntity.Geometry.Curves.Count == 0)
                                                            {
                                                                planarEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                            }
                                                            else if (planarEntity.Geometry.Curves[0].Curves == null || planarEntity.Geometry.Curves[0].Curves.Count == 0)
                                                            {
                                                                planarEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // A face exists but its outline is missing or has no
                                                        // curves.
                                                        planarEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                    }
                                                }
                                                else
                                                {
                                                    // The model is an ExtrudedFace but has no face.
                                                    planarEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }
                                            }
                                            else
                                            {
                                                planarEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // The error text joins the exception's type name and
                                            // message with a colon, for example
                                            // "System.ArgumentException:value out of range".
                                            // Processing continues with the next model instead of
                                            // aborting the whole list.
                                            planarEntity.Error = new GraphicsError(ObjectErrorType.Exception, ex.GetType() + ":" + ex.Message);
                                        }
                                        // Update runs before the entity is stored and returned,
                                        // using the manager's entityUpdateMode. It also runs for
                                        // errored entities, which are still stored and returned.
                                        planarEntity.Update(entityUpdateMode);
                                        partObject.AddEntity(planarEntity);
                                        result.Add(planarEntity);
                                    }
                                }
                            }
                            // The list can be empty when every chamfer returned no models. This is
                            // distinct from the null returned when there are no toolings or no
                            // chamfers.
                            return result;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception outside the per-model try, such as one thrown by
                    // GetGeometryModels or the cache calls, is only written to debug output. The
                    // getter then returns null, and entities added before the failure stay on
                    // partObject.
                    System.Diagnostics.Debug.WriteLine(ex);
                }
                return null;
            }
        }

        /// <summary>
        /// Extruded solid representation: one ExtrudedEntity per chamfer model, holding a clone of
        /// the whole ExtrudedFace. Its null, empty and cache rules match the wire getter above.
        /// </summary>
        public List<ExtrudedEntity> PartChamfersSolidExtruded
        {
            get
            {
                try
                {
                    //Check
                    if (partObject == null)
                    {
                        return null;
                    }
                    // The key uses Solid modelling at Medium level. This key is also where the
                    // B-rep getter's source entities are stored.
                    GraphicsEntityData dataTarget = new GraphicsEntityData(EntityType.PartChamferTooling, ObjectType, ModellingType.Solid, RepresentationLevel.Medium, DeformationState.Undeformed, EntityDisplayType.Default);
                    // cache
                    if (partObject.HasData(dataTarget))
                    {
                        // With useCache false, stored data is ignored and control falls through to
                        // creation, as in the wire getter.
                        if (useCache)
                        {
                            List<GraphicsEntity> entities = partObject.GetEntities(dataTarget);
                            if (entities != null && entities.Count > 0)
                            {
                                List<ExtrudedEntity> result = new List<ExtrudedEntity>();
                                foreach (GraphicsEntity entity in entities)
                                {
                                    // Only ExtrudedEntity instances stored under this key are
                                    // returned, including those flagged with errors.
                                    if (entity is ExtrudedEntity)
                                    {
                                        result.Add(entity as ExtrudedEntity);
                                    }
                                }
                                return result;
                            }
                            else
                            {
                                // Empty stored data leads to an InvalidGraphics placeholder on
                                // partObject, while the caller gets an empty list.
                                List<ExtrudedEntity> result = new List<ExtrudedEntity>();
                                ExtrudedEntity entity = new ExtrudedEntity(dataTarget, part.Cam3DMetadata);
                                entity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                partObject.AddEntity(entity);
                                return result;
                            }
                        }
                    }
                    //create
                    if (toolings != null && toolings.Count > 0)
                    {
                        List<PartChamfer> chamfers = toolings.Chamfers;
                        if (chamfers != null && chamfers.Count > 0)
                        {
                            List<ExtrudedEntity> result = new List<ExtrudedEntity>();
                            foreach (PartChamfer chamfer in chamfers)
                            {
                                // Same call and arguments as the wire getter, so models correspond
                                // one to one between the two representations.
                                List<Model3D> models = chamfer.GetGeometryModels(0.01, true, false, false);
                                if (models != null && models.Count > 0)
                                {
                                    foreach (Model3D model in models)
                                    {
                                        ExtrudedEntity entity = new ExtrudedEntity(dataTarget, part.Cam3DMetadata);
                                        // Metadata layering matches the wire getter: part, then
                                        // profile item, then chamfer.
                                        entity.CopyFrom(profileItem.Cam3DMetadata);
                                        entity.CopyFrom(chamfer.Cam3DMetadata);
                                        try
                                        {
                                            if (model is ExtrudedFace)
                                            {
                                                ExtrudedFace extruded = (ExtrudedFace)model;
                                                if (extruded.Face != null)
                                                {
                                                    Face3D face = extruded.Face;
                                                    // The outline is only checked here, not rounded. The
                                                    // geometry stored below is the face as produced by
                                                    // the chamfer.
                                                    if (face != null && face.Outline != null && face.Outline.Curves != null && face.Outline.Curves.Count > 0)
                                                    {
                                                        // The entity holds a clone of the extruded face
                                                        // rather than the model instance itself.
                                                        entity.Geometry = (ExtrudedFace)extruded.Clone();
                                                    }
                                                    else
                                                    {
                                                        entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                    }
                                                }
                                                else
                                                {
                                                    entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }
                                            }
                                            else
                                            {
                                                // Non-extruded models get no geometry and are
                                                // flagged InvalidGeometry, matching the wire getter.
                                                entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // The error text uses the same type-and-message format
                                            // as the wire getter, and the loop moves on to the
                                            // next model.
                                            entity.Error = new GraphicsError(ObjectErrorType.Exception, ex.GetType() + ":" + ex.Message);
                                        }
                                        // Every entity is updated, stored and returned, whether or
                                        // not it has an error. These stored entities are what the
                                        // B-rep getter converts later.
                                        entity.Update(entityUpdateMode);
                                        partObject.AddEntity(entity);
                                        result.Add(entity);
                                    }
                                }
                            }
                            return result;
                        }
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex);
                }
                return null;
            }
        }

        /// <summary>
        /// B-rep representation: one BRepEntity per extruded entity, converted through
        /// EyeshotHelper.ToBrep. Its source is the PartChamfersSolidExtruded getter, not the
        /// chamfer models directly.
        /// </summary>
        public List<BRepEntity> PartChamfersSolidBrep
        {
            get
            {
                try
                {
                    //Check
                    if (partObject == null)
                    {
                        return null;
                    }
                    // The key uses Brep modelling at High level, so converted solids are cached
                    // apart from their extruded sources.
                    GraphicsEntityData dataTarget = new GraphicsEntityData(EntityType.PartChamferTooling, ObjectType, ModellingType.Brep, RepresentationLevel.High, DeformationState.Undeformed, EntityDisplayType.Default);
                    // cache
                    if (partObject.HasData(dataTarget))
                    {
                        // With useCache false, stored data is ignored and the conversion runs
                        // again from the extruded getter.
                        if (useCache)
                        {
                            List<GraphicsEntity> entities = partObject.GetEntities(dataTarget);
                            if (entities != null && entities.Count > 0)
                            {
                                List<BRepEntity> result = new List<BRepEntity>();
                                foreach (GraphicsEntity entity in entities)
                                {
                                    // Only BRepEntity instances stored under this key are
                                    // returned.
                                    if (entity is BRepEntity)
                                    {
                                        result.Add(entity as BRepEntity);
                                    }
                                }
                                return result;
                            }
                            else
                            {
                                // Empty stored data leads to an InvalidGraphics placeholder on
                                // partObject, and the caller gets an empty list.
                                List<BRepEntity> result = new List<BRepEntity>();
                                BRepEntity entity = new BRepEntity(dataTarget, part.Cam3DMetadata);
                                entity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                partObject.AddEntity(entity);
                                return result;
                            }
                        }
                    }
                    //create
                    List<ExtrudedEntity> solidsExtruded = PartChamfersSolidExtruded;
                    // The extruded getter above supplies the source entities. A null result from
                    // it, or an empty list, makes this getter return null as well.
                    if (solidsExtruded != null && solidsExtruded.Count > 0)
                    {
                        List<BRepEntity> result = new List<BRepEntity>();
                        foreach (ExtrudedEntity solidExtruded in solidsExtruded)
                        {
                            // A B-rep entity is created for every source, including null or
                            // errored ones, so the result count matches the extruded list.
                            BRepEntity solidBrep = new BRepEntity(dataTarget, part.Cam3DMetadata);
                            try
                            {
                                // Sources that are null or already carry an error are not
                                // converted, and the resulting B-rep is flagged InvalidGraphics.
                                if (solidExtruded != null && !solidExtruded.HasError)
                                {
                                    // The source's data is copied first, and then
                                    // EyeshotHelper.ToBrep fills solidBrep from the extruded
                                    // source.
                                    solidBrep.CopyFrom(solidExtruded);
                                    EyeshotHelper.ToBrep(solidExtruded, solidBrep);
                                }
                                else
                                {
                                    solidBrep.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                }
                            }
                            catch (Exception ex)
                            {
                                // A conversion exception is recorded on this entity only, and the
                                // remaining sources are still converted.
                                solidBrep.Error = new GraphicsError(ObjectErrorType.Exception, ex.GetType() + ":" + ex.Message);
                            }
                            solidBrep.Update(entityUpdateMode);
                            partObject.AddEntity(solidBrep);
                            result.Add(solidBrep);
                        }
                        // This list holds every created B-rep entity, including failed ones, which
                        // have also been stored on partObject.
                        return result;
                    }
                }
                catch (Exception ex)
                {
                    // Failures outside the per-entity try are logged to debug output, and the
                    // getter returns null.
                    System.Diagnostics.Debug.WriteLine(ex);
                }
                return null;
            }
        }
    }
}
