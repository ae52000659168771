using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Extensions;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using System;
using System.Collections.Generic;
using Color = System.Drawing.Color;
using PlanarEntity = ValvoNia.Cad.Graphics.Entities.PlanarEntity;

namespace ValvoNia.Cad.Graphics.Managers
{
    /// <summary>
    /// Manager for beam parts representations.
    /// </summary>
    public sealed partial class PartBeamGraphicsManager : PartGraphicsManager
    {
        #region Properties

        /// <summary>
        /// Gets the part millings
        /// </summary>
        public System.Collections.Generic.List<PlanarEntity> PartMillingsGeometryCurves
        {
            // Three near-identical getters share one flow: if the part object is missing, return
            // null; if caching is allowed and the part already holds entities for this key, return
            // those; otherwise rebuild from the millings. Each call that rebuilds registers new
            // entities on the part object, so rebuilding always appends to it.
            get
            {
                // Validate if we have the part object
                if (this.partObject != null)
                {
                    // Check if the part has milling tool geometry
                    var data = new GraphicsEntityData(EntityType.PartMillingTooling, this.ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Undeformed, EntityDisplayType.Default);
                    // The key matches on entity type, object type, curves, wire level, undeformed
                    // state and default display type. Entities stored under any other combination
                    // are not seen here, and new entities are registered under this same key.
                    if (this.partObject.HasData(data))
                    {
                        // Use what's saved on cache if it has use cache flag
                        if (this.useCache)
                        {
                            // Get the milling geometries from cache
                            var entities = this.partObject.GetEntities(data);
                            // An empty cached list is treated like no cache at all and falls
                            // through to a rebuild. A non-empty cache is returned even if it holds
                            // no planar entities, giving an empty list rather than null.
                            if (entities != null && entities.Count > 0)
                            {
                                // Parse to planar entities list
                                var planars = new System.Collections.Generic.List<PlanarEntity>();
                                foreach (var entity in entities)
                                {
                                    if (entity is PlanarEntity planarEntity)
                                    {
                                        // Entities of other types stored under the same key are
                                        // dropped silently, so the returned count can be lower
                                        // than the cached count.
                                        planars.Add(entity as PlanarEntity);
                                    }
                                }

                                return planars;
                            }
                        }
                    }

                    // Do not load from toolings, always recreate
                    if (this.toolings != null && this.toolings.Count > 0)
                    {
                        // Get the toolings as milling operations
                        var millings = this.toolings.Millings;
                        // The result is null, not empty, when there are no toolings or no
                        // millings. Callers must handle null as well as an empty list.
                        if (millings != null && millings.Count > 0)
                        {
                            // Recreate the curves and set as milling groups
                            var planars = new List<PlanarEntity>();
                            foreach (var milling in millings)
                            {
                                // Get the geometry 3d
                                var geometries = milling.GetGeometries3D(0.01, null, true, false, false);
                                if (geometries != null && geometries.Count > 0)
                                {
                                    // Draw the tooling geometries
                                    foreach (var geometry in geometries)
                                    {
                                        // Validate if the geometry is a curve
                                        if (geometry is PlanarCurve curve)
                                        {
                                            // Create the milling design planar entity
                                            var planarEntity = new PlanarEntity(data, this.part.Cam3DMetadata);
                                            // Metadata is layered as part, then profile item, then
                                            // milling, so later copies can override earlier values
                                            // for the same field. Any reorder changes which source
                                            // wins.
                                            planarEntity.CopyFrom(this.profileItem.Cam3DMetadata);
                                            planarEntity.CopyFrom(milling.Cam3DMetadata);

                                            // A geometry failure is recorded on the entity instead
                                            // of being thrown. The entity is still updated,
                                            // registered and returned, so callers must check its
                                            // error.
                                            try
                                            {
                                                // Validate the curve
                                                if (curve.Contour?.Curves?.Count > 0)
                                                {
                                                    // Asociate geometry and round it
                                                    planarEntity.Geometry = curve;
                                                    // The rounding works on the contour of the curve
                                                    // object that was passed in, not on a copy. The
                                                    // milling's own geometry may change too if it shares
                                                    // that instance.
                                                    planarEntity.Geometry.Contour.Round(0.01);
                                                }
                                                else
                                                {
                                                    // An empty or missing contour is marked as invalid
                                                    // with an empty message. This lets empty geometry be
                                                    // told apart from an exception, whose message
                                                    // carries the exception type.
                                                    planarEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                // If rounding throws after the geometry was
                                                // assigned, the entity keeps the partly processed
                                                // geometry and also carries the error.
                                                planarEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, $"{ex.GetType()}: {ex.Message}");
                                            }

                                            // Update entity
                                            planarEntity.Update(this.entityUpdateMode);

                                            // Add entity
                                            this.partObject.AddEntity(planarEntity);

                                            // Add entity to the cahe collection
                                            planars.Add(planarEntity);
                                        }
                                    }
                                }
                            }

                            // The returned list holds only the entities built in this call.
                            // Entities registered earlier under the same key stay on the part
                            // object.
                            return planars;
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the part millings with options geometry curves.
        /// </summary>
        public System.Collections.Generic.List<PlanarEntity> PartMillingsWithOptionsGeometryCurves
        {
            // This getter works like the millings getter and uses the same cache key. It differs
            // only in the geometry source, which is the milling's geometry models. Because the key
            // is shared, either getter can return entities that the other one built.
            get
            {
                // Validate if we have the part object
                if (this.partObject != null)
                {
                    // Check if the part has milling tool geometry
                    var data = new GraphicsEntityData(EntityType.PartMillingTooling, this.ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Undeformed, EntityDisplayType.Default);
                    // The key is identical to the millings getter, so when caching is on this
                    // returns whatever that getter stored, and the reverse also holds.
                    if (this.partObject.HasData(data))
                    {
                        // Use what's saved on cache if it has use cache flag
                        if (this.useCache)
                        {
                            // Get the milling geometries from cache
                            var entities = this.partObject.GetEntities(data);
                            // An empty cache falls through to a rebuild, the same as in the
                            // millings getter.
                            if (entities != null && entities.Count > 0)
                            {
                                // Parse to planar entities list
                                var planars = new System.Collections.Generic.List<PlanarEntity>();
                                foreach (var entity in entities)
                                {
                                    if (entity is PlanarEntity planarEntity)
                                    {
                                        planars.Add(entity as PlanarEntity);
                                    }
                                }

                                return planars;
                            }
                        }
                    }

                    // Do not load from toolings, always recreate
                    if (this.toolings != null && this.toolings.Count > 0)
                    {
                        // Get the toolings as milling operations
                        var millings = this.toolings.Millings;
                        // The result is null when there are no toolings or no millings.
                        if (millings != null && millings.Count > 0)
                        {
                            // Recreate the curves and set as milling groups
                            var planars = new List<PlanarEntity>();
                            foreach (var milling in millings)
                            {
                                // Get the geometry 3d
                                var geometries = milling.GetGeometryModels(0.01, true, false, false);
                                if (geometries != null && geometries.Count > 0)
                                {
                                    // Draw the tooling geometries
                                    foreach (var geometry in geometries)
                                    {
                                        // Validate if the geometry is a curve
                                        if (geometry is PlanarCurve curve)
                                        {
                                            // Create the milling design planar entity
                                            var planarEntity = new PlanarEntity(data, this.part.Cam3DMetadata);
                                            // Metadata is layered as part, then profile item, then
                                            // milling, so the milling's values take precedence.
                                            planarEntity.CopyFrom(this.profileItem.Cam3DMetadata);
                                            planarEntity.CopyFrom(milling.Cam3DMetadata);

                                            // A failure is stored as an entity error, and the
                                            // entity is still registered and returned.
                                            try
                                            {
                                                // Validate the curve
                                                if (curve.Contour?.Curves?.Count > 0)
                                                {
                                                    // Asociate geometry and round it
                                                    planarEntity.Geometry = curve;
                                                    // Rounding changes the contour object taken from the
                                                    // milling's model in place.
                                                    planarEntity.Geometry.Contour.Round(0.01);
                                                }
                                                else
                                                {
                                                    // An empty contour gets an error with an empty
                                                    // message.
                                                    planarEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                // The exception type and message are kept so the
                                                // display can report the cause.
                                                planarEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, $"{ex.GetType()}: {ex.Message}");
                                            }

                                            // Update entity
                                            planarEntity.Update(this.entityUpdateMode);

                                            // Add entity
                                            this.partObject.AddEntity(planarEntity);

                                            // Add entity to the cahe collection
                                            planars.Add(planarEntity);
                                        }
                                    }
                                }
                            }

                            // Only the entities built in this call are returned.
                            return planars;
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the part millings with options planar geometry curves.
        /// </summary>
        public System.Collections.Generic.List<PlanarEntity> PartMillingsWithOptionsPlanarGeometryCurves
        {
            // This getter keys on an unknown deformation state and the manager's display type. Its
            // cache is therefore separate from the two getters above, and it changes as the
            // display type changes.
            get
            {
                // Validate if we have the part object
                if (this.partObject != null)
                {
                    // Check if the part has milling tool geometry
                    var data = new GraphicsEntityData(EntityType.PartMillingTooling, this.ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Unknown, this.displayType);
                    // Because the display type is part of the key, changing it finds no cache and
                    // triggers a rebuild under the new key.
                    if (this.partObject.HasData(data))
                    {
                        // Use what's saved on cache if it has use cache flag
                        if (this.useCache)
                        {
                            // Get the milling geometries from cache
                            var entities = this.partObject.GetEntities(data);
                            // An empty cache falls through to a rebuild.
                            if (entities != null && entities.Count > 0)
                            {
                                // Parse to planar entities list
                                var planars = new System.Collections.Generic.List<PlanarEntity>();
                                foreach (var entity in entities)
                                {
                                    if (entity is PlanarEntity planarEntity)
                                    {
                                        planars.Add(entity as PlanarEntity);
                                    }
                                }

                                return planars;
                            }
                        }
                    }

                    // Do not load from toolings, always recreate
                    if (this.toolings != null && this.toolings.Count > 0)
                    {
                        // Get the toolings as milling operations
                        var millings = this.toolings.Millings;
                        // The result is null when there are no toolings or no millings.
                        if (millings != null && millings.Count > 0)
                        {
                            // Recreate the curves and set as milling groups
                            var planars = new List<PlanarEntity>();
                            foreach (var milling in millings)
                            {
                                // Get the geometry 3d
                                var geometries = milling.GetGeometryModels(0.01, true, true, this.reverseNegativeView);
                                if (geometries != null && geometries.Count > 0)
                                {
                                    // Draw the tooling geometries
                                    foreach (var geometry in geometries)
                                    {
                                        // Validate if the geometry is a curve
                                        if (geometry is PlanarCurve curve)
                                        {
                                            // Create the milling design planar entity
                                            var planarEntity = new PlanarEntity(data, this.part.Cam3DMetadata);
                                            // Metadata is layered as part, then profile item, then
                                            // milling, with the last copy winning.
                                            planarEntity.CopyFrom(this.profileItem.Cam3DMetadata);
                                            planarEntity.CopyFrom(milling.Cam3DMetadata);

                                            // A failure is stored on the entity, which is still
                                            // registered and returned.
                                            try
                                            {
                                                // Validate the curve
                                                if (curve.Contour?.Curves?.Count > 0)
                                                {
                                                    // Asociate geometry and round it
                                                    planarEntity.Geometry = curve;
                                                    // Rounding is done in place with a tolerance of
                                                    // 0.01, the same value used for geometry generation.
                                                    planarEntity.Geometry.Contour.Round(0.01);
                                                }
                                                else
                                                {
                                                    // An empty contour gets an error with an empty
                                                    // message.
                                                    planarEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                planarEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, $"{ex.GetType()}: {ex.Message}");
                                            }

                                            // Update entity
                                            planarEntity.Update(this.entityUpdateMode);

                                            // Add entity
                                            this.partObject.AddEntity(planarEntity);

                                            // Add entity to the cahe collection
                                            planars.Add(planarEntity);
                                        }
                                    }
                                }
                            }

                            // Only the entities built in this call are returned. Earlier
                            // registrations remain on the part object.
                            return planars;
                        }
                    }
                }

                return null;
            }
        }
        #endregion
    }
}
