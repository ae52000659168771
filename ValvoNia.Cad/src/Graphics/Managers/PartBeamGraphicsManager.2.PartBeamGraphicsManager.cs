/*
 * Builds and caches the graphics entities for a beam part's macro tooling solids, as meshes, and
 * for its hole toolings, as planar outlines. Each property builds a GraphicsEntityData key and
 * asks partObject whether it holds data under that key. With useCache set, it returns the stored
 * entities of the expected type; if none come back, it stores an InvalidGraphics marker and
 * returns an empty list. Otherwise it generates entities from the source data, records any failure
 * in each entity's Error, calls Update with entityUpdateMode, adds each entity to partObject under
 * the same key and returns them. It returns null when partObject is missing or there is no source
 * data.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Macro;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using devDept.Graphics;
using ICurve3D = ValvoNia.Cad.Geometry.Geometry3D.ICurve3D;
using Point3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;
using PlanarEntity = ValvoNia.Cad.Graphics.Entities.PlanarEntity;

#endregion

namespace ValvoNia.Cad.Graphics.Managers
{
    /// <summary>
    /// Part Beam Graphics Manager
    /// </summary>
    public sealed partial class PartBeamGraphicsManager : PartGraphicsManager
    {
        #region entities methods

        /// <summary>
        /// Get part macros solid mesh
        /// </summary>
        public List<MeshEntity> PartMacrosSolidMesh
        {
            get
            {
                // Stays null unless cached or generated entities are found, so callers must handle
                // both a null and an empty list.
                List<MeshEntity> results=null;
                if (partObject != null)
                {                  
                    // The same key is used for the lookup and for storing the generated meshes:
                    // macro tooling, mesh, low representation, undeformed, default display.
                    var partMacroSolidsCriteria = new GraphicsEntityData(EntityType.PartMacroTooling, ObjectType, ModellingType.Mesh, RepresentationLevel.Low, DeformationState.Undeformed, EntityDisplayType.Default);                
                    // now get the bodies from macro tooling macros
                    if (partObject.HasData(partMacroSolidsCriteria))
                    {
                        // When useCache is false, existing data is ignored and the meshes are
                        // rebuilt and passed to AddEntity again.
                        if (useCache)
                        {
                            List<GraphicsEntity> macroSolidEntities = partObject.GetEntities(partMacroSolidsCriteria);
                            if (macroSolidEntities != null && macroSolidEntities.Count > 0)
                            {
                                results = new List<MeshEntity>();
                                // Entities under the key that are not MeshEntity are skipped, so a
                                // non-empty cache can still yield an empty list.
                                foreach (var macroSolidGraphicsEntity in macroSolidEntities)
                                {
                                    if (macroSolidGraphicsEntity is MeshEntity)
                                    {
                                        results.Add(macroSolidGraphicsEntity as MeshEntity);
                                    }    

                                }

                            return results;
                            }
                            // The key reports data but nothing usable was retrieved, so a marker
                            // flagged InvalidGraphics is stored under the key and an empty list is
                            // returned.
                            var invalidEntity = new MeshEntity(partMacroSolidsCriteria, part.Cam3DMetadata);
                            invalidEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics,"");
                            partObject.AddEntity(invalidEntity);

                            return new List<MeshEntity>();
                        }   
                    }
                    // The source solids come from PartMacrosSolidBrep; if that is null or empty,
                    // the getter falls through to return null.
                    List<BRepEntity> entities = PartMacrosSolidBrep;
                    if (entities != null && entities.Count > 0)
                    {
                        results = new List<MeshEntity>();
                        foreach (BRepEntity e in entities)
                        {
                            // One mesh entity is created per BRep entry, including null or faulty
                            // ones, so the result count always equals the source count and
                            // failures travel in Error.
                            MeshEntity graphicsEntity=new MeshEntity(partMacroSolidsCriteria, part.Cam3DMetadata);
                            try
                            {

                                // Copies the entity data from the BRep before ToMesh fills in the
                                // mesh; a null or errored source gets no geometry at all.
                                if (e != null && !e.HasError)
                                {
                                    graphicsEntity.CopyFrom(e);
                                    EyeshotHelper.ToMesh(e, graphicsEntity, true);

                                }
                                else
                                {
                                    // Bad input is tagged InvalidGraphics with empty text, whereas
                                    // a thrown exception is tagged InvalidGeometry with its
                                    // message.
                                    graphicsEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics,"");
                            }
                            }
                            catch (Exception ex)
                            {
                                graphicsEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, ex.Message);
                            }

                            // Update runs even for entities carrying an error, so they are still
                            // stored and returned.
                            graphicsEntity.Update(this.entityUpdateMode);

                            partObject.AddEntity(graphicsEntity);
                            results.Add(graphicsEntity);
                            

                        }     
                        return results;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Get Part Holes Geometry Curves
        /// </summary>
        public List<PlanarEntity> PartHolesGeometryCurves
        {
            get
            {
                List<PlanarEntity> results = null;
                if (partObject != null)
                {
                    // The hole outline key is hole tooling, curves, wire level, undeformed and
                    // default display, so these outlines are cached apart from the planar variant
                    // below.
                    var partHoleGeomCriteria = new GraphicsEntityData(EntityType.PartHoleTooling, ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (partObject.HasData(partHoleGeomCriteria))
                    {
                        // This cache branch follows the same pattern as the mesh property: filter
                        // by type, or store an InvalidGraphics marker and return an empty list.
                        if (useCache) 
                        {
                            List<GraphicsEntity> entities = partObject.GetEntities(partHoleGeomCriteria);
                            if (entities != null && entities.Count > 0)
                            {
                                results = new List<PlanarEntity>();
                                foreach (var e in entities)
                                {
                                    if (e is PlanarEntity)
                                    {
                                        results.Add(e as PlanarEntity);
                                    }
                                }
                                return results;
                            }

                            var invalidEntity = new PlanarEntity(partHoleGeomCriteria, part.Cam3DMetadata);

                            invalidEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics,"");
                            partObject.AddEntity(invalidEntity);
                            return new List<PlanarEntity>();
                        }
                    }
                    // The null-conditional makes a null toolings compare false, so both a null and
                    // an empty toolings lead to the null return.
                    if (this.toolings?.Count > 0)
                    {
                        List<PartHole> profileItems = toolings.Holes;

                        if (profileItems != null && profileItems.Count > 0)
                        {
                            results = new List<PlanarEntity>();

                            foreach (PartHole partHole in profileItems)
                            {
                                // Requests the hole geometry with a tolerance of 0.01 and flags
                                // true, false, false; the flags differ from those in
                                // PartHolesPlanarGeometryCurves.
                                List<Model3D> geometryModels = partHole.GetGeometryModels(0.01, true, false, false);

                                if (geometryModels != null && geometryModels.Count > 0)
                                {
                                    foreach (Model3D geometry in geometryModels)
                                    {
                                        // Only PlanarCurve models become entities; any other
                                        // Model3D is dropped without an error entry.
                                        if (geometry is PlanarCurve)
                                        {
                                            PlanarEntity geometryEntity =new PlanarEntity(partHoleGeomCriteria, part.Cam3DMetadata);
                                            geometryEntity.CopyFrom(profileItem.Cam3DMetadata);
                                            geometryEntity.CopyFrom(partHole.Cam3DMetadata);

                                            try
                                            {
                                                PlanarCurve planarCurve = (PlanarCurve)geometry;
                                                // A contour with at least one curve is accepted; a
                                                // null contour, a null curve list or an empty one
                                                // leaves the entity with an InvalidGeometry error
                                                // and no geometry.
                                                if (planarCurve.Contour?.Curves?.Count > 0)
                                                {
                                                    geometryEntity.Geometry = planarCurve;

                                                    // Rounds the stored contour to the same 0.01 used
                                                    // when generating it.
                                                    geometryEntity.Geometry.Contour.Round(0.01);
                                                }
                                                else
                                                {
                                                    geometryEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry,"");
                                                }

                                            }
                                            catch (Exception ex)
                                            {
                                                // An exception while casting or rounding is recorded
                                                // on this entity only, so the remaining holes are
                                                // still processed.
                                                geometryEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, ex.Message);
                                            }

                                            // The entity is updated and stored whether or not it
                                            // carries an error, which keeps failed holes visible
                                            // in the cache.
                                            geometryEntity.Update(this.entityUpdateMode);

                                            partObject.AddEntity(geometryEntity);
                                            results.Add(geometryEntity);
                                        }

                                    }
                                }
                            }
                            // Returns an empty rather than a null list when holes exist but none
                            // produced a planar curve.
                            return results;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Get Part Holes Planar Geometry Curves
        /// </summary>
        public List<PlanarEntity> PartHolesPlanarGeometryCurves
        {
            get
            {
                List<PlanarEntity> results = null;
                if (partObject != null)
                {
                    // Differs from the undeformed key by using DeformationState.Unknown and the
                    // displayType field, so entities stored here never match the other hole
                    // property's lookups.
                    var partHoleGeomCriteria = new GraphicsEntityData(EntityType.PartHoleTooling, ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Unknown, displayType);
                    if (partObject.HasData(partHoleGeomCriteria))
                    {
                        // Cache handling matches the other two properties: matching PlanarEntity
                        // items, or an InvalidGraphics marker plus an empty list.
                        if (useCache)
                        {
                            List<GraphicsEntity> entities = partObject.GetEntities(partHoleGeomCriteria);
                            if (entities != null && entities.Count > 0)
                            {
                                results = new List<PlanarEntity>();
                                foreach (var e in entities)
                                {
                                    if (e is PlanarEntity)
                                    {
                                        results.Add(e as PlanarEntity);
                                    }
                                }
                                return results;
                            }

                            var invalidEntity = new PlanarEntity(partHoleGeomCriteria, part.Cam3DMetadata);

                            invalidEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics,"");
                            partObject.AddEntity(invalidEntity);
                            return new List<PlanarEntity>();
                        }
                    }
                    // As above, a null or empty toolings skips generation and the getter returns
                    // null.
                    if (this.toolings?.Count > 0)
                    {
                        List<PartHole> profileItems = toolings.Holes;

                        if (profileItems != null && profileItems.Count > 0)
                        {
                            results = new List<PlanarEntity>();

                            foreach (PartHole partHole in profileItems)
                            {

                                // Passes true as the third flag and reverseNegativeView as the
                                // fourth, where the undeformed variant passes false for both.
                                List<Model3D> geometryModels = partHole.GetGeometryModels(0.01, true, true, reverseNegativeView);

                                if (geometryModels != null && geometryModels.Count > 0)
                                {
                                    foreach (Model3D geometry in geometryModels)
                                    {
                                        if (geometry is PlanarCurve)
                                        {
                                            PlanarEntity geometryEntity = new PlanarEntity(partHoleGeomCriteria, part.Cam3DMetadata);
                                            geometryEntity.CopyFrom(profileItem.Cam3DMetadata);
                                            geometryEntity.CopyFrom(partHole.Cam3DMetadata);

                                            try
                                            {
                                                PlanarCurve planarCurve = (PlanarCurve)geometry;
                                                // The same rule applies as for the undeformed
                                                // outlines: an empty or missing contour gives an
                                                // InvalidGeometry error instead of geometry.
                                                if (planarCurve.Contour?.Curves?.Count > 0)
                                                {
                                                    geometryEntity.Geometry = planarCurve;

                                                    geometryEntity.Geometry.Contour.Round(0.01);
                                                }
                                                else
                                                {
                                                    geometryEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry,"");
                                                }

                                            }
                                            catch (Exception ex)
                                            {
                                                geometryEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, ex.Message);
                                            }

                                            // Update runs before AddEntity here as well, so stored
                                            // entities are already refreshed with
                                            // entityUpdateMode.
                                            geometryEntity.Update(this.entityUpdateMode);

                                            partObject.AddEntity(geometryEntity);
                                            results.Add(geometryEntity);
                                        }

                                    }
                                }
                            }
                            // The list holds one entry per planar curve across all holes, so one
                            // hole can contribute several entities.
                            return results;
                        }
                    }
                }
                return null;
            }
        }
       

#endregion

    }
}
