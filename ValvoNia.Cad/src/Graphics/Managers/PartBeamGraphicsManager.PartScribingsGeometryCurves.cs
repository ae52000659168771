/*
 * Builds wire-level planar curve entities for a beam part's scribing toolings through three
 * read-only properties that follow one pattern. Each getter first forms a GraphicsEntityData key.
 * When partObject already holds data for that key and useCache is set, the getter returns the
 * stored entities filtered to PlanarEntity. Otherwise it asks every scribing in toolings for
 * geometry, wraps each PlanarCurve in a PlanarEntity carrying part, profile item and scribing
 * metadata, rounds its contour, updates it with entityUpdateMode and registers it with partObject.
 * The first two getters build identical keys and differ only in the geometry call, while the third
 * keys on DeformationState.Unknown and displayType and forwards reverseNegativeView.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Macro.MacroManager;

namespace ValvoNia.Cad.Graphics.Managers
{
    public sealed partial class PartBeamGraphicsManager : PartGraphicsManager
    {
        /// <summary>
        /// Gets the part scribing geometry curves.
        /// </summary>
        public List<PlanarEntity> PartScribingsGeometryCurves
        {
            // Returns null when partObject is null, when toolings or its scribings are null or
            // empty, or when the cache holds no entities; returns a list, possibly empty, when
            // scribings exist but yield no planar curves.
            get
            {
                if (partObject != null)
                {
                    var entityData = new GraphicsEntityData(EntityType.PartScribingTooling, ObjectType,
                        ModellingType.Curves,
                        RepresentationLevel.Wire, DeformationState.Undeformed, EntityDisplayType.Default);

                    // The cache is read only when both conditions hold; with useCache false, every
                    // read regenerates the entities and adds them to partObject again, even if the
                    // key already has data.
                    if (partObject.HasData(entityData) && useCache)
                    {
                        var entities = partObject.GetEntities(entityData);

                        if (entities != null && entities.Count > 0)
                        {
                            var entityList = new List<PlanarEntity>();
                            foreach (var entity in entities)
                            {
                                if (entity is PlanarEntity)
                                {
                                    entityList.Add(entity as PlanarEntity);
                                }
                            }

                            return entityList;
                        }

                        // A cache hit with an empty or null entity collection returns null rather
                        // than falling through to regeneration.
                        return null;
                    }

                    // The property pattern matches only a non-null toolings with Count above zero;
                    // anything else skips to the final null.
                    if (toolings is { Count: > 0 })
                    {
                        var tmpScribings = toolings.Scribings;
                        if (tmpScribings != null && tmpScribings.Count > 0)
                        {
                            var entities = new List<PlanarEntity>();

                            foreach (var scribing in tmpScribings)
                            {
                                // Receives 0.01, the same value later passed to Contour.Round,
                                // plus a null and three literal flags; only the PlanarCurve items
                                // in the result become entities and other geometry types are
                                // ignored.
                                var tmpGeometries = scribing.GetGeometries3D(0.01, null, true, false, false);
                                if (tmpGeometries != null && tmpGeometries.Count > 0)
                                {
                                    foreach (var geometry in tmpGeometries)
                                    {
                                        if (geometry is PlanarCurve)
                                        {
                                            // Metadata is layered in a fixed order: the entity
                                            // starts from the part's metadata, then copies the
                                            // profile item's and finally the scribing's. A null
                                            // profileItem throws here, outside the try block.
                                            var curveEntity = new PlanarEntity(entityData, part.Cam3DMetadata);

                                            curveEntity.CopyFrom(profileItem.Cam3DMetadata);
                                            curveEntity.CopyFrom(scribing.Cam3DMetadata);

                                            try
                                            {
                                                var planarCurve = geometry as PlanarCurve;
                                                // The null-conditional chain treats a missing
                                                // contour or curve list as a count of zero, so such
                                                // a curve gets an InvalidGeometry error with an
                                                // empty message and no geometry.
                                                if (planarCurve.Contour?.Curves?.Count > 0)
                                                {
                                                    curveEntity.Geometry = planarCurve;
                                                    // Rounding runs only after Geometry is assigned and
                                                    // only for contours with at least one curve.
                                                    curveEntity.Geometry.Contour.Round(0.01);
                                                }
                                                else
                                                {
                                                    curveEntity.Error =
                                                        new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                // The message joins the runtime type name and the
                                                // exception message, for example an
                                                // InvalidOperationException with message "x" gives
                                                // "System.InvalidOperationException - x".
                                                curveEntity.Error =
                                                    new GraphicsError(ObjectErrorType.InvalidGeometry,
                                                        ex.GetType() + " - " + ex.Message);
                                            }

                                            // Entities carrying an error are still updated, stored
                                            // in partObject and returned, so callers must check
                                            // Error rather than assume every entity has geometry.
                                            curveEntity.Update(entityUpdateMode);
                                            partObject.AddEntity(curveEntity);

                                            entities.Add(curveEntity);
                                        }
                                    }
                                }
                            }

                            return entities;
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the part scribing with options geometry curves.
        /// </summary>
        public List<PlanarEntity> PartScribingsWithOptionsGeometryCurves
        {
            // Follows the same flow as PartScribingsGeometryCurves with the same null and empty
            // results; only the geometry source changes, from GetGeometries3D to
            // GetGeometryModels.
            get
            {
                if (partObject != null)
                {
                    var entityData = new GraphicsEntityData(EntityType.PartScribingTooling, ObjectType,
                        ModellingType.Curves,
                        RepresentationLevel.Wire, DeformationState.Undeformed, EntityDisplayType.Default);

                    // The key equals the one built by PartScribingsGeometryCurves, so a cache hit
                    // here can return entities the other property generated, and the other way
                    // round.
                    if (partObject.HasData(entityData) && useCache)
                    {
                        var entities = partObject.GetEntities(entityData);

                        if (entities != null && entities.Count > 0)
                        {
                            var entityList = new List<PlanarEntity>();
                            foreach (var entity in entities)
                            {
                                if (entity is PlanarEntity)
                                {
                                    entityList.Add(entity as PlanarEntity);
                                }
                            }

                            return entityList;
                        }

                        // As above, an empty cache entry yields null without regenerating.
                        return null;
                    }

                    if (toolings is { Count: > 0 })
                    {
                        var tmpScribings = toolings.Scribings;
                        if (tmpScribings != null && tmpScribings.Count > 0)
                        {
                            var entities = new List<PlanarEntity>();

                            foreach (var scribing in tmpScribings)
                            {
                                // GetGeometryModels receives 0.01 and three literal flags; the
                                // third property passes the last two as true and
                                // reverseNegativeView instead.
                                var tmpGeometries = scribing.GetGeometryModels(0.01, true, false, false);
                                if (tmpGeometries != null && tmpGeometries.Count > 0)
                                {
                                    foreach (var geometry in tmpGeometries)
                                    {
                                        if (geometry is PlanarCurve)
                                        {
                                            // The metadata order is the same as above: part first,
                                            // then profile item, then scribing.
                                            var curveEntity = new PlanarEntity(entityData, part.Cam3DMetadata);

                                            curveEntity.CopyFrom(profileItem.Cam3DMetadata);
                                            curveEntity.CopyFrom(scribing.Cam3DMetadata);

                                            try
                                            {
                                                var planarCurve = geometry as PlanarCurve;
                                                // A contour that is null or has no curves is
                                                // recorded as an error instead of a geometry.
                                                if (planarCurve.Contour?.Curves?.Count > 0)
                                                {
                                                    curveEntity.Geometry = planarCurve;
                                                    curveEntity.Geometry.Contour.Round(0.01);
                                                }
                                                else
                                                {
                                                    curveEntity.Error =
                                                        new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                // Exceptions raised while checking or rounding the
                                                // contour are kept on the entity, so one bad curve
                                                // does not stop the loop over the remaining
                                                // scribings.
                                                curveEntity.Error =
                                                    new GraphicsError(ObjectErrorType.InvalidGeometry,
                                                        ex.GetType() + " - " + ex.Message);
                                            }

                                            curveEntity.Update(entityUpdateMode);
                                            // Each generated entity is registered with partObject,
                                            // which is what later makes the cache branch return
                                            // data for this key.
                                            partObject.AddEntity(curveEntity);

                                            entities.Add(curveEntity);
                                        }
                                    }
                                }
                            }

                            return entities;
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the part scribing with options planar geometry curves.
        /// </summary>
        public List<PlanarEntity> PartScribingsWithOptionsPlanarGeometryCurves
        {
            // Uses the same flow as the other two properties but its own cache key and geometry
            // flags, so its entities are stored separately from theirs.
            get
            {
                if (partObject != null)
                {
                    // The key uses DeformationState.Unknown and the displayType field instead of
                    // Undeformed and Default; a different displayType value therefore selects a
                    // different cache entry.
                    var entityData = new GraphicsEntityData(EntityType.PartScribingTooling, ObjectType,
                        ModellingType.Curves,
                        RepresentationLevel.Wire,
                        DeformationState.Unknown, displayType);

                    // With useCache set, a hit returns whatever was stored under the current
                    // displayType without rebuilding.
                    if (partObject.HasData(entityData) && useCache)
                    {
                        var entities = partObject.GetEntities(entityData);

                        if (entities != null && entities.Count > 0)
                        {
                            var entityList = new List<PlanarEntity>();
                            foreach (var entity in entities)
                            {
                                if (entity is PlanarEntity)
                                {
                                    entityList.Add(entity as PlanarEntity);
                                }
                            }

                            return entityList;
                        }

                        // An empty cache entry yields null here too.
                        return null;
                    }

                    if (toolings is { Count: > 0 })
                    {
                        var tmpScribings = toolings.Scribings;
                        if (tmpScribings != null && tmpScribings.Count > 0)
                        {
                            var entities = new List<PlanarEntity>();

                            foreach (var scribing in tmpScribings)
                            {
                                // reverseNegativeView is forwarded unchanged but is not part of
                                // the cache key, so a cache hit returns entities built with
                                // whichever value was in effect when they were stored.
                                var tmpGeometries =
                                    scribing.GetGeometryModels(0.01,
                                        true, true, reverseNegativeView);
                                if (tmpGeometries != null && tmpGeometries.Count > 0)
                                {
                                    foreach (var geometry in tmpGeometries)
                                    {
                                        if (geometry is PlanarCurve)
                                        {
                                            // Metadata is layered the same way: part at
                                            // construction, then profile item, then scribing.
                                            var curveEntity = new PlanarEntity(entityData, part.Cam3DMetadata);

                                            curveEntity.CopyFrom(profileItem.Cam3DMetadata);
                                            curveEntity.CopyFrom(scribing.Cam3DMetadata);

                                            try
                                            {
                                                var planarCurve = geometry as PlanarCurve;
                                                // Contours that are null or have no curves get an
                                                // InvalidGeometry error with an empty message.
                                                if (planarCurve.Contour?.Curves?.Count > 0)
                                                {
                                                    curveEntity.Geometry = planarCurve;
                                                    curveEntity.Geometry.Contour.Round(0.01);
                                                }
                                                else
                                                {
                                                    curveEntity.Error =
                                                        new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                // Recorded as "type - message", the same format as
                                                // the other two properties.
                                                curveEntity.Error =
                                                    new GraphicsError(ObjectErrorType.InvalidGeometry,
                                                        ex.GetType() + " - " + ex.Message);
                                            }

                                            // Update runs for every entity, with or without an
                                            // error, before it is stored and returned.
                                            curveEntity.Update(entityUpdateMode);
                                            partObject.AddEntity(curveEntity);

                                            entities.Add(curveEntity);
                                        }
                                    }
                                }
                            }

                            // The returned list holds exactly the entities added to partObject
                            // during this call, in scribing order and then geometry order.
                            return entities;
                        }
                    }
                }

                return null;
            }
        }
    }
}
