/*
 * Builds and caches four profile-section graphics entities for a plate part: planar outline
 * curves, an extruded solid, a B-rep solid and a mesh. Each getter first looks in partObject for a
 * stored entity whose key combines section type, object type and modelling type. If none is used,
 * it builds a new entity, records any failure in its Error, updates it with entityUpdateMode and
 * adds it to partObject. The solid getters form a chain: the B-rep getter reads the extruded
 * getter and the mesh getter reads the B-rep getter, so one mesh read on an empty cache creates
 * and stores all three. Every getter returns null when partObject is null.
 */
using ValvoNia;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using System;
using System.Collections.Generic;
using System.Linq;
namespace ValvoNia.Cad.Graphics.Managers
{
    public sealed partial class PartPlateGraphicsManager : PartGraphicsManager
    {
        /// <summary>
        /// This value is the object type in every entity key built below.
        /// </summary>
        public override ObjectType ObjectType => ObjectType.Plate;
        /// <summary>
        /// Returns the outline of the profile's contour as planar curves, reusing a stored entity
        /// when useCache is set and one exists.
        /// </summary>
        public PlanarEntity ProfileSectionGeometryCurves
        {
            get
            {
                if (partObject != null)
                {
                    // The four getters build keys that differ only in ModellingType, which is
                    // Curves here.
                    GraphicsEntityData graphicsEntityData = new GraphicsEntityData(EntityType.ProfileSection, ObjectType, ModellingType.Curves, RepresentationLevel.Unknown, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (partObject.HasData(graphicsEntityData))
                    {
                        // With useCache off, a stored entity is ignored, and a new one is built
                        // and added again on each read.
                        if (useCache)
                        {
                            var entities = partObject.GetEntities(graphicsEntityData);
                            var cachedEntity = entities?.FirstOrDefault();
                            if (cachedEntity != null)
                                return cachedEntity as PlanarEntity;
                        }
                    }
                    // The entity starts from the part's metadata, and the profile item's metadata
                    // is then copied over it.
                    var graphicsEntity = new PlanarEntity(graphicsEntityData, part.Cam3DMetadata);
                    graphicsEntity.CopyFrom(profileItem.Cam3DMetadata);
                    try
                    {
                        // The curves lie on a plane built from the origin and the X axis.
                        graphicsEntity.Geometry.Plane = new PlanarSurface(new Point3D(), Vector3D.AxisX);
                        // The contour is taken with tolerance 0.01 and then rounded to the same
                        // 0.01 step, matching the rounding of the extruded face below.
                        Face3D contour = profile.GetContour(false, 0.01);
                        contour.Round(0.01);
                        graphicsEntity.Geometry.Curves = new List<Path3D>();
                        // Only the outer outline is kept, so inner loops of the contour are not
                        // part of this entity, and an outline with no curves leaves the list
                        // empty.
                        if (contour.Outline?.Curves?.Count > 0)
                        {
                            graphicsEntity.Geometry.Curves.Add(contour.Outline);
                        }
                        // An empty list means the contour gave no usable outline. This is reported
                        // as invalid geometry, but the entity is still updated, stored and
                        // returned.
                        if (graphicsEntity.Geometry.Curves?.Count == 0)
                        {
                            graphicsEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                        }
                        else if (graphicsEntity.Geometry.Curves[0].Curves?.Count == 0)
                        {
                            graphicsEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The message joins the exception type, a tag naming this getter and the
                        // exception text, so the error shows which getter failed.
                        graphicsEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, ex.GetType() + "GraphicsManager_ProfileSectionGeometryCurves " + ex.Message);
                    }
                    // Errors don't skip the update and storing steps, so a failed entity is stored
                    // just like a good one.
                    graphicsEntity.Update(entityUpdateMode);
                    partObject.AddEntity(graphicsEntity);
                    return graphicsEntity;
                }
                return null;
            }
        }
        /// <summary>
        /// Returns a solid made by extruding the plate's outline, with its closed holes, through
        /// the profile item's thickness.
        /// </summary>
        public ExtrudedEntity ProfileSectionSolidExtruded
        {
            get
            {
                if (partObject != null)
                {
                    GraphicsEntityData graphicsEntityData = new GraphicsEntityData(EntityType.ProfileSection, ObjectType, ModellingType.Solid, RepresentationLevel.Unknown, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (partObject.HasData(graphicsEntityData))
                    {
                        if (useCache)
                        {
                            var entities = partObject.GetEntities(graphicsEntityData);
                            var cachedEntity = entities?.FirstOrDefault();
                            if (cachedEntity != null)
                                return cachedEntity as ExtrudedEntity;
                        }
                    }
                    var graphicsEntity = new ExtrudedEntity(graphicsEntityData, part.Cam3DMetadata);
                    graphicsEntity.CopyFrom(profileItem.Cam3DMetadata);
                    try
                    {
                        graphicsEntity.Geometry = new ValvoNia.Cad.Geometry.Model.ExtrudedFace();
                        graphicsEntity.Geometry.Face = new Face3D();
                        // Each Outline contour replaces the face's outline, so when there are
                        // several, the last one wins. Inline contours become holes only if they
                        // are closed within 1e-06, and open ones are dropped.
                        foreach (PartContour partContour in toolings.Contours)
                        {
                            if (partContour.Type == PartContourType.Outline)
                            {
                                graphicsEntity.Geometry.Face.Outline = partContour.Path3D;
                            }
                            if (partContour.Type == PartContourType.Inline && partContour.Path3D.IsClosed(1e-06))
                            {
                                graphicsEntity.Geometry.Face.Inlines.Add(partContour.Path3D);
                            }
                        }
                        if (graphicsEntity.Geometry.Face != null)
                            graphicsEntity.Geometry.Face.Round(0.01);
                        // The extrusion points along negative Z by the thickness; for example, a
                        // thickness of 5 gives (0, 0, -5), then rounded to 0.01.
                        graphicsEntity.Geometry.Extrusion = new Vector3D(0, 0, -profileItem.Thickness);
                        graphicsEntity.Geometry.Extrusion.Round(0.01);
                        // flag is true when the face got no outline, or got an outline with no
                        // curves.
                        bool flag = !(graphicsEntity.Geometry.Face.Outline?.Curves?.Count > 0);
                        if (flag)
                        {
                            graphicsEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                        }
                        // A zero thickness gives a zero vector and an invalid solid. When both
                        // checks fail, this error replaces the outline error.
                        if (graphicsEntity.Geometry.Extrusion.IsZero)
                        {
                            graphicsEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                        }
                    }
                    catch (Exception ex)
                    {
                        graphicsEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, ex.GetType() + "GraphicsManager_ProfileSectionSolidExtruded " + ex.Message);
                    }
                    graphicsEntity.Update(entityUpdateMode);
                    partObject.AddEntity(graphicsEntity);
                    return graphicsEntity;
                }
                return null;
            }
        }
        /// <summary>
        /// Returns the B-rep form of the section, converted from whatever
        /// ProfileSectionSolidExtruded returns.
        /// </summary>
        public BRepEntity ProfileSectionSolidBrep
        {
            get
            {
                if (partObject != null)
                {
                    GraphicsEntityData graphicsEntityData = new GraphicsEntityData(EntityType.ProfileSection, ObjectType, ModellingType.Brep, RepresentationLevel.Unknown, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (partObject.HasData(graphicsEntityData))
                    {
                        if (useCache)
                        {
                            var entities = partObject.GetEntities(graphicsEntityData);
                            var cachedEntity = entities?.FirstOrDefault();
                            if (cachedEntity != null)
                                return cachedEntity as BRepEntity;
                        }
                    }
                    var graphicsEntity = new BRepEntity(graphicsEntityData, part.Cam3DMetadata);
                    try
                    {
                        // Reading this property can build and store the extruded entity as a side
                        // effect when it isn't cached or useCache is off.
                        var extrudedEntity = ProfileSectionSolidExtruded;
                        // A missing or failed extruded solid gives InvalidGraphics with no
                        // conversion, while an exception during conversion gives InvalidGeometry.
                        if (extrudedEntity != null && !extrudedEntity.HasError)
                        {
                            // Unlike the two getters above, this copies from the extruded entity
                            // rather than from the profile item's metadata.
                            graphicsEntity.CopyFrom(extrudedEntity);
                            EyeshotHelper.ToBrep(extrudedEntity, graphicsEntity);
                        }
                        else
                        {
                            graphicsEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                        }
                    }
                    catch (Exception ex)
                    {
                        graphicsEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, ex.GetType() + "GraphicsManager_ProfileSectionSolidBrep " + ex.Message);
                    }
                    graphicsEntity.Update(entityUpdateMode);
                    partObject.AddEntity(graphicsEntity);
                    return graphicsEntity;
                }
                return null;
            }
        }
        /// <summary>
        /// Returns the mesh form of the section, converted from the B-rep entity.
        /// </summary>
        public MeshEntity ProfileSectionSolidMesh
        {
            get
            {
                if (partObject != null)
                {
                    GraphicsEntityData graphicsEntityData = new GraphicsEntityData(EntityType.ProfileSection, ObjectType, ModellingType.Mesh, RepresentationLevel.Unknown, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (partObject.HasData(graphicsEntityData))
                    {
                        if (useCache)
                        {
                            var entities = partObject.GetEntities(graphicsEntityData);
                            var cachedEntity = entities?.FirstOrDefault();
                            if (cachedEntity != null)
                                return cachedEntity as MeshEntity;
                        }
                    }
                    var graphicsEntity = new MeshEntity(graphicsEntityData, part.Cam3DMetadata);
                    try
                    {
                        // This read can build the B-rep entity and, through it, the extruded
                        // entity when they aren't reused from the cache.
                        var brepEntity = ProfileSectionSolidBrep;

                        // This is the same source check as in the B-rep getter: a missing or
                        // failed B-rep gives InvalidGraphics and no mesh conversion.
                        if (brepEntity != null && !brepEntity.HasError)
                        {
                            graphicsEntity.CopyFrom(brepEntity);
                            EyeshotHelper.ToMesh(brepEntity , graphicsEntity, true);
                        }
                        else
                        {
                            graphicsEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from the B-rep chain or from ToMesh end here, and the message
                        // is tagged with this getter's name.
                        graphicsEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, ex.GetType() + "GraphicsManager_ProfileSectionSolidMesh " + ex.Message);
                    }
                    graphicsEntity.Update(entityUpdateMode);
                    partObject.AddEntity(graphicsEntity);
                    return graphicsEntity;
                }
                return null;
            }
        }
    }
}
