/*
 * Builds, or returns from cache, planar wire entities for a beam part's outline contours, in two
 * display variants. Each property first looks on partObject for entities stored under a
 * GraphicsEntityData key and, when useCache is true and that key is present, returns the
 * PlanarEntity instances among them. Otherwise it takes each tooling contour of type Outline, asks
 * it for geometry models, and turns each ExtrudedFace or PlanarCurve into a PlanarEntity with
 * curves rounded to 0.01 and metadata merged from part, profile item and contour. Each new entity
 * is updated with entityUpdateMode and added to partObject, so a later cached read under the same
 * key can find it. The two properties differ only in the key's deformation state and display type
 * and in the flags passed to GetGeometryModels.
 */
using ValvoNia.Cad.Cam.Toolings;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ValvoNia.Cad.Graphics.Managers
{
    public sealed partial class PartBeamGraphicsManager : PartGraphicsManager
    {
        /// <summary>
        /// Returns null when partObject is null, when toolings is null or empty, when no contour
        /// has type Outline, or when a cache lookup finds nothing; returns a possibly empty list
        /// when outline contours exist but none yield a usable model.
        /// </summary>
        public List<PlanarEntity> PartContoursGeometryCurves
        {
            get
            {
                if (partObject != null)
                {
                    // The key fixes the deformation state to Undeformed and the display type to
                    // Default, whatever the manager's own displayType is; the cache lookup and
                    // every entity built below share this same key.
                    var geometryDisplayData = new GraphicsEntityData(EntityType.PartContourTooling, ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (partObject.HasData(geometryDisplayData))
                    {
                        // With useCache false, an existing key does not stop the build below,
                        // which then adds a fresh set of entities to partObject under the same
                        // key.
                        if (useCache == true)
                        {
                            // Only items that are PlanarEntity are kept; other entity kinds stored
                            // under this key are dropped from the result.
                            var bradavan = partObject.GetEntities(geometryDisplayData);
                            if (bradavan != null && bradavan.Count > 0)
                            {
                                List<PlanarEntity> bradavanPlanarEntities = new List<PlanarEntity>();
                                foreach (var entity in bradavan)
                                {
                                    if (entity is PlanarEntity)
                                    {
                                        bradavanPlanarEntities.Add(entity as PlanarEntity);
                                    }
                                }
                                return bradavanPlanarEntities;
                            }
                            // A key that is present but maps to no entities ends the getter with
                            // null rather than falling through to rebuild.
                            return null;
                        }
                    }

                    // The guard tests the count of toolings itself, while the loop below reads
                    // toolings.Contours, which is filtered separately.
                    var ptr = toolings;
                    if (ptr != null && ptr.Count > 0)
                    {
                        // Contours of any type other than Outline are skipped, so an entity list
                        // is built only from outline contours.
                        var contours = toolings.Contours.Where(cnt => cnt.Type == PartContourType.Outline).ToList();
                        if (contours != null && contours.Count > 0)
                        {
                            var localPlanarEntities = new List<PlanarEntity>();
                            foreach (var cnt in contours)
                            {
                                // The 0.01 tolerance matches the rounding applied to every path
                                // below; models of types other than ExtrudedFace and PlanarCurve
                                // are ignored in the loop that follows.
                                var geometryModels = cnt.GetGeometryModels(0.01, true, false, false);
                                if (geometryModels != null && geometryModels.Count > 0)
                                {
                                    foreach (var geometryModel in geometryModels)
                                    {
                                        if (geometryModel is ExtrudedFace trimmedSurface)
                                        {
                                            // A face without an outline, or with an outline
                                            // holding no curves, produces no entity at all, unlike
                                            // the PlanarCurve branch, which still adds an entity
                                            // marked with an error.
                                            if (trimmedSurface.Face == null || trimmedSurface.Face.Outline == null || trimmedSurface.Face.Outline.Curves == null || trimmedSurface.Face.Outline.Curves.Count == 0)
                                            {
                                                continue;
                                            }
                                            // Metadata is gathered in a fixed order: part metadata
                                            // at construction, then the profile item's, then the
                                            // contour's.
                                            var geomEnt = new PlanarEntity(geometryDisplayData, part.Cam3DMetadata);
                                            geomEnt.CopyFrom(profileItem.Cam3DMetadata);
                                            geomEnt.CopyFrom(cnt.Cam3DMetadata);
                                            geomEnt.Geometry = new PlanarCurve();
                                            // The plane is built from a new Point3D() and the
                                            // face's extrusion vector, so the drawn curves carry
                                            // the face's extrusion as the plane orientation.
                                            geomEnt.Geometry.Plane = new PlanarSurface(new Point3D(), trimmedSurface.Extrusion);

                                            geomEnt.Geometry.Curves = new List<Path3D>();
                                            // Rounding is applied to the object returned by Clone
                                            // rather than to the face's own outline; the outline
                                            // is always the first path in Curves.
                                            Path3D path = (Path3D)trimmedSurface.Face.Outline.Clone();
                                            path.Round(0.01);
                                            geomEnt.Geometry.Curves.Add(path);

                                            // Each inline with at least one curve is appended
                                            // after the outline in its original order; for
                                            // example, an outline plus two inlines, one of them
                                            // with no curves, gives a Curves list of two paths.
                                            if (trimmedSurface.Face.Inlines != null && trimmedSurface.Face.Inlines.Count > 0)
                                            {
                                                foreach (var holeContour in trimmedSurface.Face.Inlines)
                                                {
                                                    if (holeContour != null && holeContour.Curves != null && holeContour.Curves.Count > 0)
                                                    {
                                                        Path3D holeCurve = (Path3D)holeContour.Clone();
                                                        holeCurve.Round(0.01);
                                                        geomEnt.Geometry.Curves.Add(holeCurve);
                                                    }
                                                }
                                            }

                                            // The entity is updated before being stored and
                                            // returned, so the cache and the caller receive the
                                            // same updated instance.
                                            geomEnt.Update(entityUpdateMode);
                                            partObject.AddEntity(geomEnt);
                                            localPlanarEntities.Add(geomEnt);
                                            continue;
                                        }
                                        else if (geometryModel is PlanarCurve curve)
                                        {
                                            var geomEnt = new PlanarEntity(geometryDisplayData, part.Cam3DMetadata);
                                            geomEnt.CopyFrom(profileItem.Cam3DMetadata);
                                            geomEnt.CopyFrom(cnt.Cam3DMetadata);
                                            // Model-level GraphicsMetadata is copied last, after
                                            // part, profile item and contour metadata.
                                            if (geometryModel.ObjectData is GraphicsMetadata)
                                            {
                                                geomEnt.CopyFrom((GraphicsMetadata)geometryModel.ObjectData);
                                            }

                                            // The model object itself, not a copy, becomes the
                                            // entity geometry, so Round(0.01) on its contour acts
                                            // on the instance GetGeometryModels returned.
                                            try
                                            {
                                                var planarCurve = (PlanarCurve)geometryModel;
                                                if (planarCurve.Contour != null && planarCurve.Contour.Curves != null && planarCurve.Contour.Curves.Count > 0)
                                                {
                                                    geomEnt.Geometry = planarCurve;
                                                    geomEnt.Geometry.Contour.Round(0.01);
                                                }
                                                else
                                                {
                                                    // An empty or missing contour does not drop the
                                                    // entity: it is still updated, added to partObject
                                                    // and returned, carrying an InvalidGeometry error.
                                                    geomEnt.Error = new Model.GraphicsError(ObjectErrorType.InvalidGeometry);
                                                }
                                            }
                                            catch (Exception exc)
                                            {
                                                // Any exception in the cast or rounding is recorded
                                                // on the entity as its type name and message joined
                                                // by " - ", and processing continues with the next
                                                // model.
                                                geomEnt.Error = new Model.GraphicsError(ObjectErrorType.Error, exc.GetType() + " - " + exc.Message);
                                            }

                                            geomEnt.Update(entityUpdateMode);
                                            partObject.AddEntity(geomEnt);
                                            localPlanarEntities.Add(geomEnt);
                                        }

                                    }
                                }
                            }
                            // All contours add to one list, so the result holds entities from
                            // every outline contour in contour order and, within each, in model
                            // order.
                            return localPlanarEntities;
                        }
                    }
                }
                // Reached when partObject is null or when no outline contours were found; a cache
                // hit or a completed build returns earlier.
                return null;
            }
        }

        /// <summary>
        /// Follows the same cache-then-build path as PartContoursGeometryCurves, with the same null
        /// and empty-list outcomes, but under a different key and different model-generation flags.
        /// </summary>
        public List<PlanarEntity> PartContoursPlanarGeometryCurves
        {
            get
            {
                if (partObject != null)
                {
                    // The key uses DeformationState.Unknown and the manager's displayType field,
                    // so its cache entries are kept apart from those of
                    // PartContoursGeometryCurves.
                    var geometryDisplayData = new GraphicsEntityData(EntityType.PartContourTooling, ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Unknown, displayType);
                    if (partObject.HasData(geometryDisplayData))
                    {
                        // As in the other property, a present key with useCache false leads to a
                        // rebuild that adds another set of entities under this key.
                        if (useCache == true)
                        {
                            var bradavan = partObject.GetEntities(geometryDisplayData);
                            if (bradavan != null && bradavan.Count > 0)
                            {
                                List<PlanarEntity> bradavanPlanarEntities = new List<PlanarEntity>();
                                foreach (var entity in bradavan)
                                {
                                    if (entity is PlanarEntity)
                                    {
                                        bradavanPlanarEntities.Add(entity as PlanarEntity);
                                    }
                                }
                                return bradavanPlanarEntities;
                            }
                            // A present key with no entities gives null here too, without
                            // rebuilding.
                            return null;
                        }
                    }

                    var ptr = toolings;
                    if (ptr != null && ptr.Count > 0)
                    {
                        var contours = toolings.Contours.Where(cnt => cnt.Type == PartContourType.Outline).ToList();
                        if (contours != null && contours.Count > 0)
                        {
                            var localPlanarEntities = new List<PlanarEntity>();
                            foreach (var cnt in contours)
                            {
                                // The third flag is true here, and the fourth comes from
                                // reverseNegativeView, where the other property passes false for
                                // both; the two properties differ in these values and in the key.
                                var geometryModels = cnt.GetGeometryModels(0.01, true, true, reverseNegativeView);
                                if (geometryModels != null && geometryModels.Count > 0)
                                {
                                    foreach (var geometryModel in geometryModels)
                                    {
                                        if (geometryModel is ExtrudedFace trimmedSurface)
                                        {
                                            if (trimmedSurface.Face == null || trimmedSurface.Face.Outline == null || trimmedSurface.Face.Outline.Curves == null || trimmedSurface.Face.Outline.Curves.Count == 0)
                                            {
                                                continue;
                                            }
                                            // Entity construction, metadata order, plane, and
                                            // rounding of the outline and non-empty inlines follow
                                            // the same steps as in the ExtrudedFace branch of the
                                            // other property.
                                            var geomEnt = new PlanarEntity(geometryDisplayData, part.Cam3DMetadata);
                                            geomEnt.CopyFrom(profileItem.Cam3DMetadata);
                                            geomEnt.CopyFrom(cnt.Cam3DMetadata);
                                            geomEnt.Geometry = new PlanarCurve();
                                            geomEnt.Geometry.Plane = new PlanarSurface(new Point3D(), trimmedSurface.Extrusion);
                                            geomEnt.Geometry.Curves = new List<Path3D>();
                                            Path3D path = (Path3D)trimmedSurface.Face.Outline.Clone();
                                            path.Round(0.01);
                                            geomEnt.Geometry.Curves.Add(path);

                                            if (trimmedSurface.Face.Inlines != null && trimmedSurface.Face.Inlines.Count > 0)
                                            {
                                                foreach (var holeContour in trimmedSurface.Face.Inlines)
                                                {
                                                    if (holeContour != null && holeContour.Curves != null && holeContour.Curves.Count > 0)
                                                    {
                                                        Path3D holeCurve = (Path3D)holeContour.Clone();
                                                        holeCurve.Round(0.01);
                                                        geomEnt.Geometry.Curves.Add(holeCurve);
                                                    }
                                                }
                                            }

                                            geomEnt.Update(entityUpdateMode);
                                            partObject.AddEntity(geomEnt);
                                            localPlanarEntities.Add(geomEnt);
                                            continue;
                                        }
                                        else if (geometryModel is PlanarCurve curve)
                                        {
                                            var geomEnt = new PlanarEntity(geometryDisplayData, part.Cam3DMetadata);
                                            geomEnt.CopyFrom(profileItem.Cam3DMetadata);
                                            geomEnt.CopyFrom(cnt.Cam3DMetadata);
                                            if (geometryModel.ObjectData is GraphicsMetadata)
                                            {
                                                geomEnt.CopyFrom((GraphicsMetadata)geometryModel.ObjectData);
                                            }

                                            try
                                            {
                                                var planarCurve = (PlanarCurve)geometryModel;
                                                // The model instance is assigned as geometry and its
                                                // contour rounded in place; an empty contour leaves
                                                // an InvalidGeometry error instead.
                                                if (planarCurve.Contour != null && planarCurve.Contour.Curves != null && planarCurve.Contour.Curves.Count > 0)
                                                {
                                                    geomEnt.Geometry = planarCurve;
                                                    geomEnt.Geometry.Contour.Round(0.01);
                                                }
                                                else
                                                {
                                                    // The flagged entity still goes through Update and
                                                    // is stored and returned like a valid one.
                                                    geomEnt.Error = new Model.GraphicsError(ObjectErrorType.InvalidGeometry);
                                                }
                                            }
                                            catch (Exception exc)
                                            {
                                                geomEnt.Error = new Model.GraphicsError(ObjectErrorType.Error, exc.GetType() + " - " + exc.Message);
                                            }

                                            geomEnt.Update(entityUpdateMode);
                                            partObject.AddEntity(geomEnt);
                                            localPlanarEntities.Add(geomEnt);
                                        }
                                    }
                                }
                            }

                            // Holds every entity built across all outline contours, which may be
                            // empty if no model passed the checks.
                            return localPlanarEntities;
                        }
                    }
                }
                return null;
            }
        }
    }
}
