/*
 * Turns a part's tooling breaks into cut entities at three levels of detail: planar curves, half
 * planes and solid regions. Each property builds a GraphicsEntityData key and, when partObject
 * already holds data for it and caching is on, returns only the cached entities of its own type.
 * Otherwise it creates one entity per geometry model of each break, registers it with partObject
 * and returns the new list. The solid-region property builds on the curve property, so reading it
 * can also create and register curve entities. Each property returns null when partObject is null
 * or there is nothing to build from.
 */
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Graphics.Managers
{
    public sealed partial class PartBeamGraphicsManager : PartGraphicsManager
    {

        /// <summary>
        /// Get the part geometric curves
        /// </summary>
        public List<PlanarEntity> PartCutsGeometryCurves
        {
            get
            {
                if (partObject != null)
                {
                    // The key combines the cut tooling type, this object's type, curve modelling,
                    // low representation and the undeformed state; the other two properties vary
                    // modelling type and level, so their cached sets are kept apart.
                    GraphicsEntityData data = new GraphicsEntityData(EntityType.PartCutTooling, ObjectType, ModellingType.Curves, RepresentationLevel.Low, DeformationState.Undeformed);
                    if (partObject.HasData(data))
                    {
                        // When data exists but caching is off, this block is skipped and the build
                        // path below runs again, adding another set of entities through AddEntity.
                        if (useCache)
                        {
                            List<GraphicsEntity> partCuts = partObject.GetEntities(data);
                            // Only entities that are PlanarEntity are returned, so a cached list
                            // of other entity types yields an empty list rather than null.
                            if (partCuts != null && partCuts.Count > 0)
                            {
                                List<PlanarEntity> res = new List<PlanarEntity>();
                                foreach (var item in partCuts)
                                {
                                    if (item is PlanarEntity)
                                    {
                                        res.Add(item as PlanarEntity);
                                    }
                                }
                                return res;
                            }
                            else
                            {
                                // With data registered but no entities found, an entity marked
                                // InvalidGraphics is added under the same key and an empty list is
                                // returned, without trying to rebuild from the toolings.
                                List<PlanarEntity> res = new List<PlanarEntity>();
                                PlanarEntity curve = new PlanarEntity(data, part.Cam3DMetadata);
                                curve.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                partObject.AddEntity(curve);
                                return res;
                            }
                        }
                    }

                    // Build path: one entity per geometry model of each break, for example two
                    // breaks with three and one models give four entities, in break order and then
                    // model order.
                    if (toolings != null && toolings.Count > 0)
                    {
                        var breaks = toolings.Breaks;
                        if (breaks != null && breaks.Count > 0)
                        {
                            var res = new List<PlanarEntity>();

                            foreach (var brk in breaks)
                            {
                                var models = brk.GetGeometryModels();
                                if (models != null && models.Count > 0)
                                {
                                    foreach (var model in models)
                                    {
                                        // Metadata is applied in order: the part's metadata at
                                        // construction, then the profile item's, then the break's,
                                        // so the break's values are copied last.
                                        var entity = new PlanarEntity(data, part.Cam3DMetadata);
                                        entity.CopyFrom(profileItem.Cam3DMetadata);
                                        entity.CopyFrom(brk.Cam3DMetadata);
                                        // Every model still produces an entity: a bad model gets
                                        // an error instead of being skipped, so the returned count
                                        // matches the model count.
                                        try
                                        {
                                            if (model is Geometry.Model.PlanarCurve)
                                            {
                                                var planarCurve = (Geometry.Model.PlanarCurve)model;
                                                // A null Curves collection makes the
                                                // null-conditional comparison false, so it is
                                                // treated like an empty contour and marked
                                                // InvalidGeometry.
                                                if (planarCurve.Contour != null && planarCurve.Contour.Curves?.Count > 0)
                                                    entity.Geometry = (Geometry.Model.PlanarCurve)planarCurve.Clone();
                                                else
                                                    entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                            }
                                            else
                                                entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                        }
                                        catch (Exception e)
                                        {
                                            // The error text records the exception type name and
                                            // message, so the failure reason stays with the
                                            // entity.
                                            entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, e.GetType()?.ToString() + " : " + e.Message);
                                        }
                                        // The update runs for errored entities too, before
                                        // registration, using the manager's update mode.
                                        entity.Update(entityUpdateMode);
                                        partObject.AddEntity(entity);
                                        res.Add(entity);
                                    }
                                }
                            }
                            // Returns an empty list when every break has no models, and null only
                            // when there are no toolings or no breaks.
                            return res;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Get the part half planes
        /// </summary>
        public List<HalfPlaneEntity> PartCutsHalfPlane
        {
            get
            {
                if (partObject != null)
                {
                    // Uses surface modelling at medium level as the key, so half planes are cached
                    // separately from the curves and regions.
                    GraphicsEntityData data = new GraphicsEntityData(EntityType.PartCutTooling, ObjectType, ModellingType.Surface, RepresentationLevel.Medium, DeformationState.Undeformed);
                    if (partObject.HasData(data))
                    {
                        if (useCache)
                        {
                            // Same cache rules as the curve property: only HalfPlaneEntity items
                            // are kept, and an empty cache adds an InvalidGraphics placeholder and
                            // returns an empty list.
                            List<GraphicsEntity> partCuts = partObject.GetEntities(data);
                            if (partCuts != null && partCuts.Count > 0)
                            {
                                List<HalfPlaneEntity> res = new List<HalfPlaneEntity>();
                                foreach (var item in partCuts)
                                {
                                    if (item is HalfPlaneEntity)
                                    {
                                        res.Add(item as HalfPlaneEntity);
                                    }
                                }
                                return res;
                            }
                            else
                            {
                                List<HalfPlaneEntity> res = new List<HalfPlaneEntity>();
                                HalfPlaneEntity curve = new HalfPlaneEntity(data, part.Cam3DMetadata);
                                curve.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                partObject.AddEntity(curve);
                                return res;
                            }
                        }
                    }

                    // Half planes are built straight from the break models, not from
                    // PartCutsGeometryCurves, so they do not depend on the curve entities being
                    // valid.
                    if (toolings != null && toolings.Count > 0)
                    {
                        var breaks = toolings.Breaks;
                        if (breaks != null && breaks.Count > 0)
                        {
                            var res = new List<HalfPlaneEntity>();

                            foreach (var brk in breaks)
                            {
                                var models = brk.GetGeometryModels();
                                if (models != null && models.Count > 0)
                                {
                                    foreach (var model in models)
                                    {
                                        var entity = new HalfPlaneEntity(data, part.Cam3DMetadata);
                                        entity.CopyFrom(profileItem.Cam3DMetadata);
                                        entity.CopyFrom(brk.Cam3DMetadata);
                                        try
                                        {
                                            if (model is Geometry.Model.PlanarCurve)
                                            {
                                                var planarCurve = (Geometry.Model.PlanarCurve)model;
                                                // Only the curve's plane is used, cloned into a new
                                                // HalfPlane; the contour is ignored, so a curve with
                                                // no contour but a plane still gives a valid half
                                                // plane.
                                                if (planarCurve.Plane != null)
                                                {
                                                    entity.Geometry = new Geometry.Model.HalfPlane();
                                                    entity.Geometry.Plane = (Geometry.Geometry3D.PlanarSurface)planarCurve.Plane.Clone();
                                                }
                                                else
                                                    entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                            }
                                            else
                                                entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                        }
                                        catch (Exception e)
                                        {
                                            // Exceptions from the clone or cast are stored as
                                            // InvalidGeometry with the exception type and message.
                                            entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, e.GetType()?.ToString() + " : " + e.Message);
                                        }
                                        entity.Update(entityUpdateMode);
                                        partObject.AddEntity(entity);
                                        res.Add(entity);
                                    }
                                }
                            }
                            // Each entity is updated and registered with partObject even when
                            // marked with an error.
                            return res;
                        }
                    }
                }
                return null;
            }
        }


        /// <summary>
        /// Get the part solid region
        /// </summary>
        public List<RegionEntity> PartCutsSolidRegion
        {
            get
            {
                if (partObject != null)
                {
                    // Region modelling at high level gives the third, separate cache key.
                    GraphicsEntityData data = new GraphicsEntityData(EntityType.PartCutTooling, ObjectType, ModellingType.Region, RepresentationLevel.High, DeformationState.Undeformed);
                    if (partObject.HasData(data))
                    {
                        if (useCache)
                        {
                            // Same cache rules apply: only RegionEntity items are returned, and an
                            // empty cache adds an InvalidGraphics placeholder and returns an empty
                            // list.
                            List<GraphicsEntity> partCuts = partObject.GetEntities(data);
                            if (partCuts != null && partCuts.Count > 0)
                            {
                                List<RegionEntity> res = new List<RegionEntity>();
                                foreach (var item in partCuts)
                                {
                                    if (item is RegionEntity)
                                    {
                                        res.Add(item as RegionEntity);
                                    }
                                }
                                return res;
                            }
                            else
                            {
                                List<RegionEntity> res = new List<RegionEntity>();
                                RegionEntity solidRegion = new RegionEntity(data, part.Cam3DMetadata);
                                solidRegion.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                partObject.AddEntity(solidRegion);
                                return res;
                            }
                        }
                    }

                    // Regions come from the curve entities rather than the breaks, so this read
                    // may build and register curves under their own key as a side effect, or
                    // return cached curves when caching is on.
                    var curves = this.PartCutsGeometryCurves;
                    // A null or empty curve list leaves the method returning null, which happens
                    // when partObject has no curves to offer.
                    if (curves != null && curves.Count > 0)
                    {
                        // Each curve yields two regions, so four curves give eight entities,
                        // alternating original and flipped.
                        var res = new List<RegionEntity>();

                        foreach (var curve in curves)
                        {
                            //Solid entity
                            RegionEntity solidRegion = new RegionEntity(data, part.Cam3DMetadata);
                            // A null curve or one already carrying an error gives a region marked
                            // InvalidGraphics, so curve failures carry through to the regions.
                            try
                            {
                                if (curve != null)
                                {
                                    if (!curve.HasError)
                                    {
                                        // Copying from the curve entity first carries its metadata
                                        // over; the geometry is then cloned so the region does not
                                        // share the curve's object.
                                        solidRegion.CopyFrom(curve);
                                        solidRegion.Geometry = (Geometry.Model.PlanarCurve)curve.Geometry.Clone();
                                    }
                                    else
                                        solidRegion.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                }
                                else
                                    solidRegion.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                            }
                            catch (Exception e)
                            {
                                solidRegion.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, e.GetType()?.ToString() + " : " + e.Message);
                            }
                            // Each region is updated before it is registered and added to the
                            // result, errored or not.
                            solidRegion.Update(entityUpdateMode);

                            //Add the cloned profile curve
                            partObject.AddEntity(solidRegion);
                            res.Add(solidRegion);

                            //Opposite solid curve
                            solidRegion = new RegionEntity(data, part.Cam3DMetadata);
                            try
                            {
                                if (curve != null)
                                {
                                    if (!curve.HasError)
                                    {
                                        solidRegion.CopyFrom(curve);
                                        solidRegion.Geometry = (Geometry.Model.PlanarCurve)curve.Geometry.Clone();
                                        // Flipping after the clone gives the second region of each
                                        // pair the opposite normal to the first, while the curve's
                                        // own geometry is left alone.
                                        solidRegion.Entity.FlipNormal();
                                    }
                                    else
                                        solidRegion.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                }
                                else
                                    solidRegion.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                            }
                            catch (Exception e)
                            {
                                // An exception from the flip or clone marks only this second
                                // region, and the first region of the pair keeps its own state.
                                solidRegion.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, e.GetType()?.ToString() + " : " + e.Message);
                            }
                            solidRegion.Update(entityUpdateMode);

                            //Add the cloned profile solid curve
                            partObject.AddEntity(solidRegion);
                            // Both regions share the same key, so a later cached read returns them
                            // together in the same alternating order.
                            res.Add(solidRegion);
                        }
                        return res;
                    }
                }
                // Reached when partObject is null or the curve list is null or empty.
                return null;
            }
        }

    }
}
