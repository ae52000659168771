/*
 * Builds and caches the cross-section graphics of a beam part as either a set of planar curves or
 * an extruded solid, each at a low or a high representation level. Every getter first builds a
 * lookup key from entity type, object type, modelling type, level, deformation state and display
 * type. If the part object already holds data for that key and useCache is set, the getter returns
 * the first stored entity. Otherwise it creates a new entity, applies metadata from the part and
 * then the profile item, and fills it from the profile contour rounded at 0.01. It records an
 * error instead of throwing, then updates the entity and adds it to partObject. The high-level
 * getters use the real contour when the profile has one.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Graphics.Managers
{
    public sealed partial class PartBeamGraphicsManager : PartGraphicsManager
    {
        #region Properties

        /// <summary>
        /// Every key built below uses this value, so all section entities are stored and looked up
        /// under the beam object type.
        /// </summary>
        public override ObjectType ObjectType
        {
            get
            {
                return ObjectType.Beam;
            }
        }

        /// <summary>
        /// Low-level curve outline of the section, built from the standard contour of the profile.
        /// </summary>
        public PlanarEntity ProfileSectionGeometryCurves
        {
            get
            {
                // Without a part object there is nowhere to look up or store the entity, so
                // callers must handle a null result.
                if (partObject == null) return null;

                GraphicsEntityData geometryEntityData = new GraphicsEntityData(EntityType.ProfileSection,
                    this.ObjectType, ModellingType.Curves, RepresentationLevel.Low, DeformationState.Undeformed,
                    EntityDisplayType.Default);

                // The cache is read only when both conditions hold. With useCache off, a new
                // entity is built and added on every read, even if matching data exists.
                if (partObject.HasData(geometryEntityData))
                {
                    if (useCache)
                    {
                        GraphicsEntity cacheEntity = partObject.GetEntities(geometryEntityData)?.FirstOrDefault();
                        if (cacheEntity != null)
                        {
                            return cacheEntity as PlanarEntity;
                        }

                        // Data is reported for the key but no entity comes back. A placeholder
                        // flagged InvalidGraphics is stored and returned, and no geometry is
                        // built. The high-level getters rebuild in this case.
                        cacheEntity = new PlanarEntity(geometryEntityData, part.Cam3DMetadata);
                        cacheEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                        partObject.AddEntity(cacheEntity);

                        return cacheEntity as PlanarEntity;
                    }
                }

                PlanarEntity planarEntity = new PlanarEntity(geometryEntityData, part.Cam3DMetadata);
                // Profile item metadata is applied after the part metadata that the constructor
                // received.
                planarEntity.CopyFrom(profileItem.Cam3DMetadata);
                try
                {
                    planarEntity.Geometry = new PlanarCurve();
                    if (planarEntity.Geometry is PlanarCurve planarCurve)
                    {
                        // The section plane is set from the origin and the X axis, the same axis
                        // along which the solid getters extrude by the profile length.
                        planarCurve.Plane = new PlanarSurface(new Point3D(), Vector3D.AxisX);
                    }

                    Face3D f = null;

                    // Passing false selects the standard contour. The high-level getters pass true
                    // only when the profile reports a real profile. 0.01 is the same step used for
                    // every rounding in this class.
                    f = profile.GetContour(false, 0.01);

                    // A null contour makes this call throw, and the catch below turns that into an
                    // EntityCreationFailed error.
                    f.Round(0.01);
                    // The outline is added before any inner paths, so when present it is always
                    // the first entry of Curves.
                    planarEntity.Geometry.Curves = new List<Path3D>();

                    if (f?.Outline != null && f.Outline.Curves?.Count > 0)
                    {
                        planarEntity.Geometry.Curves.Add(f.Outline);
                    }

                    // Each inline path that exists and has at least one curve is appended in its
                    // original order. Empty or null paths are dropped silently.
                    if (f?.Inlines != null && f.Inlines.Count > 0)
                    {
                        foreach (var path in f.Inlines)
                        {
                            if (path != null && path.Curves?.Count > 0)
                            {
                                planarEntity.Geometry.Curves.Add(path);
                            }
                        }
                    }

                    // An empty curve list is not treated as an exception. The entity is still
                    // returned and stored, carrying an InvalidGeometry error.
                    if (planarEntity.Geometry.Curves?.Count == 0)
                    {
                        planarEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                    }
                    else
                    {
                        if (planarEntity.Geometry.Curves[0].Curves?.Count == 0)
                        {
                            planarEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                        }
                    }
                }
                catch (Exception e)
                {
                    // The message combines the exception type name and its message, separated by a
                    // colon, so the failure can be identified from the stored error.
                    planarEntity.Error = new GraphicsError(ObjectErrorType.EntityCreationFailed, e.GetType().ToString() + ": " + e.Message);
                }

                // The entity is updated and added to partObject whether or not it carries an
                // error, so a failed build is kept like a successful one.
                planarEntity.Update(entityUpdateMode);
                partObject.AddEntity(planarEntity);

                return planarEntity;
            }
        }

        /// <summary>
        /// High-level curve outline of the section. It uses the real contour when the profile has
        /// one and the standard contour otherwise. When the cache holds no entity, it rebuilds
        /// rather than storing a placeholder.
        /// </summary>
        public PlanarEntity RealProfileSectionGeometryCurves
        {
            get
            {
                if (partObject == null) return null;

                // This key differs from the low-level curves only in RepresentationLevel.High, so
                // the two are stored as separate entities.
                GraphicsEntityData geometryEntityData = new GraphicsEntityData(EntityType.ProfileSection,
                    this.ObjectType, ModellingType.Curves, RepresentationLevel.High, DeformationState.Undeformed,
                    EntityDisplayType.Default);

                if (partObject.HasData(geometryEntityData))
                {
                    if (useCache)
                    {
                        GraphicsEntity cacheEntity = partObject.GetEntities(geometryEntityData)?.FirstOrDefault();
                        if (cacheEntity != null)
                        {
                            return cacheEntity as PlanarEntity;
                        }
                    }
                }

                PlanarEntity planarEntity = new PlanarEntity(geometryEntityData, part.Cam3DMetadata);
                planarEntity.CopyFrom(profileItem.Cam3DMetadata);
                try
                {
                    planarEntity.Geometry = new PlanarCurve();
                    if (planarEntity.Geometry is PlanarCurve planarCurve)
                    {
                        planarCurve.Plane = new PlanarSurface(new Point3D(), Vector3D.AxisX);
                    }
                    Face3D f = null;
                    // If no real profile exists, the result falls back to the same contour as the
                    // low-level getter, though it is stored under the high-level key.
                    if (profile.HasRealProfile())
                    {
                        f = profile.GetContour(true, 0.01);
                    }
                    else
                    {
                        f = profile.GetContour(false, 0.01);
                    }

                    f.Round(0.01);
                    planarEntity.Geometry.Curves = new List<Path3D>();

                    if (f?.Outline != null && f.Outline.Curves?.Count > 0)
                    {
                        planarEntity.Geometry.Curves.Add(f.Outline);
                    }

                    if (f?.Inlines != null && f.Inlines.Count > 0)
                    {
                        foreach (var path in f.Inlines)
                        {
                            if (path != null && path.Curves?.Count > 0)
                            {
                                planarEntity.Geometry.Curves.Add(path);
                            }
                        }
                    }

                    if (planarEntity.Geometry.Curves?.Count == 0)
                    {
                        planarEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                    }
                    else
                    {
                        if (planarEntity.Geometry.Curves[0].Curves?.Count == 0)
                        {
                            planarEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                        }
                    }
                }
                catch (Exception e)
                {
                    planarEntity.Error = new GraphicsError(ObjectErrorType.EntityCreationFailed, e.GetType().ToString() + ": " + e.Message);
                }

                planarEntity.Update(entityUpdateMode);
                partObject.AddEntity(planarEntity);

                return planarEntity;
            }
        }

        /// <summary>
        /// Low-level solid, made by extruding the standard section contour along X by the profile
        /// item length.
        /// </summary>
        public ExtrudedEntity ProfileSectionSolidExtruded
        {
            get
            {
                if (partObject == null) return null;

                GraphicsEntityData geometryEntityData = new GraphicsEntityData(EntityType.ProfileSection,
                    this.ObjectType, ModellingType.Solid, RepresentationLevel.Low, DeformationState.Undeformed,
                    EntityDisplayType.Default);

                if (partObject.HasData(geometryEntityData))
                {
                    if (useCache)
                    {
                        GraphicsEntity cacheEntity = partObject.GetEntities(geometryEntityData)?.FirstOrDefault();
                        if (cacheEntity != null)
                        {
                            return cacheEntity as ExtrudedEntity;
                        }

                        // This mirrors the curve getter: a stored key with no retrievable entity
                        // yields an InvalidGraphics placeholder instead of a new solid.
                        cacheEntity = new ExtrudedEntity(geometryEntityData, part.Cam3DMetadata);
                        cacheEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                        partObject.AddEntity(cacheEntity);

                        return cacheEntity as ExtrudedEntity;
                    }
                }

                ExtrudedEntity extrudedEntity = new ExtrudedEntity(geometryEntityData, part.Cam3DMetadata);
                extrudedEntity.CopyFrom(profileItem.Cam3DMetadata);
                try
                {
                    extrudedEntity.Geometry = new ExtrudedFace();

                    // The face may be null here, which is why the rounding below is guarded.
                    extrudedEntity.Geometry.Face = profile.GetContour(false, 0.01);
                    if (extrudedEntity.Geometry.Face != null)
                    {
                        extrudedEntity.Geometry.Face.Round(0.01);
                    }

                    // The extrusion runs along the same X axis as the section plane. For example,
                    // a Length of 3000 gives the vector (3000, 0, 0).
                    extrudedEntity.Geometry.Extrusion = new Vector3D(profileItem.Length, 0.0, 0.0);
                    extrudedEntity.Geometry.Extrusion.Round(0.01, false);

                    // With a null face the whole chain evaluates to null and the comparison is
                    // false. A missing face therefore does not set this error, and only an outline
                    // with zero curves does.
                    if (extrudedEntity.Geometry.Face?.Outline?.Curves?.Count == 0)
                    {
                        extrudedEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                    }
                    // A zero-length extrusion also yields InvalidGeometry. If both checks fail,
                    // this assignment replaces the earlier error with an identical one.
                    if (extrudedEntity.Geometry.Extrusion.IsZero)
                    {
                        extrudedEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                    }
                }
                catch (Exception e)
                {
                    extrudedEntity.Error = new GraphicsError(ObjectErrorType.EntityCreationFailed, e.GetType().ToString() + ": " + e.Message);
                }

                // As with the curves, the solid is updated and added even when it carries an
                // error.
                extrudedEntity.Update(entityUpdateMode);
                partObject.AddEntity(extrudedEntity);

                return extrudedEntity;
            }
        }

        /// <summary>
        /// High-level solid, extruded from the real contour when one exists. A cache hit returns
        /// the stored entity. Any other case builds a new solid, with no placeholder step.
        /// </summary>
        public ExtrudedEntity RealProfileSectionSolidExtruded
        {
            get
            {
                if (partObject == null) return null;

                GraphicsEntityData geometryEntityData = new GraphicsEntityData(EntityType.ProfileSection,
                    this.ObjectType, ModellingType.Solid, RepresentationLevel.High, DeformationState.Undeformed,
                    EntityDisplayType.Default);

                if (partObject.HasData(geometryEntityData))
                {
                    if (useCache)
                    {
                        GraphicsEntity cacheEntity = partObject.GetEntities(geometryEntityData)?.FirstOrDefault();
                        if (cacheEntity != null)
                        {
                            return cacheEntity as ExtrudedEntity;
                        }
                    }
                }

                ExtrudedEntity extrudedEntity = new ExtrudedEntity(geometryEntityData, part.Cam3DMetadata);
                extrudedEntity.CopyFrom(profileItem.Cam3DMetadata);
                try
                {
                    extrudedEntity.Geometry = new ExtrudedFace();
                    Face3D f = null;
                    // The choice of contour is the same as in the high-level curve getter, so both
                    // high-level entities describe the same section.
                    if (profile.HasRealProfile())
                    {
                        f = profile.GetContour(true, 0.01);
                    }
                    else
                    {
                        f = profile.GetContour(false, 0.01);
                    }
                    // The face is assigned before rounding, so a null contour is guarded here
                    // instead of throwing as it does in the curve getters.
                    extrudedEntity.Geometry.Face = f;
                    if (extrudedEntity.Geometry.Face != null)
                    {
                        extrudedEntity.Geometry.Face.Round(0.01);
                    }

                    extrudedEntity.Geometry.Extrusion = new Vector3D(profileItem.Length, 0.0, 0.0);
                    extrudedEntity.Geometry.Extrusion.Round(0.01, false);

                    if (extrudedEntity.Geometry.Face?.Outline?.Curves?.Count == 0)
                    {
                        extrudedEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                    }
                    // The checks after extrusion match the low-level solid. A zero Length gives an
                    // IsZero vector and therefore InvalidGeometry.
                    if (extrudedEntity.Geometry.Extrusion.IsZero)
                    {
                        extrudedEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                    }
                }
                catch (Exception e)
                {
                    extrudedEntity.Error = new GraphicsError(ObjectErrorType.EntityCreationFailed, e.GetType().ToString() + ": " + e.Message);
                }

                // The solid is stored on partObject under the high-level key, errors included, and
                // the new instance is returned to the caller.
                extrudedEntity.Update(entityUpdateMode);
                partObject.AddEntity(extrudedEntity);

                return extrudedEntity;
            }
        }

        #endregion Properties
    }
}
