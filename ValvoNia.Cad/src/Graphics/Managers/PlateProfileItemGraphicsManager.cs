/*
 * Builds, caches and returns the graphics entities for a plate profile item: planar section
 * curves, an extruded solid, a B-Rep solid and a mesh, each for both the front section face and
 * the front web face. Every property looks up its entity on profileObject under a
 * GraphicsEntityData key and, unless a cached entity can be reused, builds a new one, records any
 * problem as a GraphicsError instead of throwing, updates it and adds it to profileObject. The
 * solids form a chain: the mesh property reads the B-Rep property, which reads the extruded
 * property, so each step reuses or rebuilds the step before it. ComputeEntities picks which
 * properties to read from the update mode and the representation level, and it reads only the
 * profile-section properties plus ExtrusionGeometryCurves, so the default-contour entities are
 * built only when their properties are read directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Cam3D.ProfileItems;

namespace ValvoNia.Cad.Graphics.Managers;

/// <summary>
/// Provides graphics management for a rectangular plate profile item.
/// </summary>
public sealed class PlateProfileItemGraphicsManager : ProfileItemGraphicsManager
{
    /// <inheritdoc />
    public override ObjectType ObjectType => ObjectType.Plate;

    /// <summary>
    /// Represents a planar entity defining the core geometrical curves of a profile section
    /// for a plate profile item, used in graphics management for visualization and computation purposes.
    /// </summary>
    public PlanarEntity ProfileSectionGeometryCurves
    {
        get
        {
            // Without a profile object there is nowhere to cache or attach an entity, so the
            // getter returns null and builds nothing.
            if (profileObject != null)
            {
                // This key is the cache identity: entity type ProfileSection with
                // ModellingType.Curves, Unknown level and Undeformed state; the solid, B-Rep and
                // mesh properties differ from it only in ModellingType.
                var entityData = new GraphicsEntityData(EntityType.ProfileSection, ObjectType, ModellingType.Curves, RepresentationLevel.Unknown, DeformationState.Undeformed);
                if (profileObject.HasData(entityData))
                {
                    // A cached entity is reused only when useCache is set and the first stored
                    // entity is not null; in every other case a fresh entity is built below.
                    if (useCache)
                    {
                        var entity = profileObject.GetEntities(entityData)?.FirstOrDefault();
                        if (entity != null)
                        {
                            // The cast with as yields null rather than throwing if the stored
                            // entity under this key is not a PlanarEntity.
                            return entity as PlanarEntity;
                        }
                    }
                }
                // The new entity carries the item's Cam3D metadata and is returned even when
                // geometry creation fails, with the failure recorded in its Error.
                var graphics = new PlanarEntity(entityData, profileItem.Cam3DMetadata);
                try
                {
                    graphics.Geometry = new PlanarCurve();
                    // The section plane passes through the origin on the X axis, the same axis
                    // along which ProfileSectionSolidExtruded pushes the front section face.
                    graphics.Geometry.Plane = new PlanarSurface(new Point3D(), Vector3D.AxisX);
                    // GetFace is not null-checked here, so a null face throws on Round and ends up
                    // as an Exception error through the catch block.
                    var face3D = profileItem.GetFace(Cam3D.PartPlane.FrontSection);
                    face3D.Round(0.01);
                    graphics.Geometry.Curves = new List<Path3D>();
                    // Only an outline holding at least one curve is added, so an empty or missing
                    // outline leaves the list empty and triggers the InvalidGeometry error below.
                    if (face3D.Outline?.Curves?.Count > 0)
                    {
                        graphics.Geometry.Curves.Add(face3D.Outline);
                    }
                    if (graphics.Geometry.Curves?.Count == 0)
                    {
                        graphics.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                    }
                    else
                    {
                        if (graphics.Geometry.Curves[0].Curves?.Count == 0)
                        {
                            graphics.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                        }
                    }
                }
                catch (Exception e)
                {
                    // The message combines the full exception type name and its message, for
                    // example "System.InvalidOperationException: " followed by the text, so the
                    // error keeps the cause without rethrowing.
                    graphics.Error = new GraphicsError(ObjectErrorType.Exception, e.GetType() + ": " + e.Message);
                }
                // Update runs on both successful and failed entities, using the shared
                // entityUpdateMode, before the entity is stored on the profile object.
                graphics.Update(entityUpdateMode);
                profileObject.AddEntity(graphics);
                return graphics;
            }
            return null;
        }
    }

    /// <summary>
    /// Computes and returns the profile section solid extruded graphics object
    /// for the plate profile item.
    /// This method generates an extruded geometric representation of the profile,
    /// using the front section face and profile item properties.
    /// Extrusion geometry is verified and associated data is validated.
    /// Resulting graphics object errors are flagged appropriately.
    /// </summary>
    public ExtrudedEntity ProfileSectionSolidExtruded
    {
        get
        {
            if (profileObject != null)
            {
                var entityData = new GraphicsEntityData(EntityType.ProfileSection, ObjectType, ModellingType.Solid, RepresentationLevel.Unknown, DeformationState.Undeformed);
                if (profileObject.HasData(entityData))
                {
                    if (useCache)
                    {
                        var entity = profileObject.GetEntities(entityData)?.FirstOrDefault();
                        if (entity != null)
                        {
                            return entity as ExtrudedEntity;
                        }
                    }
                }
                var graphics = new ExtrudedEntity(entityData, profileItem.Cam3DMetadata);
                try
                {
                    graphics.Geometry = new ExtrudedFace();
                    // The extruded solid starts from the same front section face used for the
                    // section curves, but here a null face is tolerated and reported as
                    // InvalidGeometry rather than raising an exception.
                    graphics.Geometry.Face = profileItem.GetFace(Cam3D.PartPlane.FrontSection);
                    if (graphics.Geometry.Face != null)
                    {
                        graphics.Geometry.Face.Round(0.01);
                    }
                    // The section is pushed along the X axis by the item length, so a length of
                    // 250 gives the vector (250, 0, 0).
                    graphics.Geometry.Extrusion = new Vector3D(profileItem.Length, 0, 0);
                    graphics.Geometry.Extrusion.Round(0.01);
                    // The negated comparison also catches a null face, outline or curve list,
                    // because a lifted null comparison is false and its negation is true.
                    if (!(graphics.Geometry.Face?.Outline?.Curves?.Count > 0))
                    {
                        graphics.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                    }
                    // A zero extrusion after rounding cannot form a solid; when both checks fail
                    // the second assignment replaces the first, and both carry InvalidGeometry.
                    if (graphics.Geometry.Extrusion.IsZero)
                    {
                        graphics.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                    }
                }
                catch (Exception e)
                {
                    // Exceptions from GetFace, Round or the geometry setters are recorded on the
                    // entity, so callers always get an entity back and must inspect HasError.
                    graphics.Error = new GraphicsError(ObjectErrorType.Exception, e.GetType() + ": " + e.Message);
                }
                graphics.Update(entityUpdateMode);
                profileObject.AddEntity(graphics);
                return graphics;
            }
            return null;
        }
    }

    /// <summary>
    /// Gets the brep representation of the profile section as a solid, derived from the extruded version.
    /// Transforms the extruded graphical entity into a B-Rep representation suitable for
    /// further graphical processing and updates.
    /// </summary>
    public BRepEntity ProfileSectionSolidBrep
    {
        get
        {
            if (profileObject != null)
            {
                // Same key as the extruded solid except ModellingType.Brep, so the B-Rep is cached
                // separately from the extruded entity it is derived from.
                var entityData = new GraphicsEntityData(EntityType.ProfileSection, ObjectType, ModellingType.Brep, RepresentationLevel.Unknown, DeformationState.Undeformed);
                if (profileObject.HasData(entityData))
                {
                    if (useCache)
                    {
                        var entity = profileObject.GetEntities(entityData)?.FirstOrDefault();
                        if (entity != null)
                        {
                            return entity as BRepEntity;
                        }
                    }
                }
                var graphics = new BRepEntity(entityData, profileItem.Cam3DMetadata);
                try
                {
                    // Reading the extruded property here may return its cached entity or build and
                    // store a new one, so reading the B-Rep can also fill the extruded cache
                    // entry.
                    var sourceGraphics = ProfileSectionSolidExtruded;
                    if (sourceGraphics != null)
                    {
                        // An error on the extruded source is not copied through; the B-Rep gets
                        // its own InvalidGraphics error with an empty message, so the original
                        // cause is only visible on the source entity.
                        if (!sourceGraphics.HasError)
                        {
                            // CopyFrom runs before ToBrep so the common entity data from the
                            // source is in place before the B-Rep geometry is produced from it.
                            graphics.CopyFrom(sourceGraphics);
                            EyeshotHelper.ToBrep(sourceGraphics, graphics);
                        }
                        else
                        {
                            graphics.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                        }
                    }
                    else
                    {
                        // The source is null only when profileObject is null, which the outer
                        // check has already ruled out, so this branch only guards that case.
                        graphics.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                    }
                }
                catch (Exception e)
                {
                    graphics.Error = new GraphicsError(ObjectErrorType.Exception, e.GetType() + ": " + e.Message);
                }
                graphics.Update(entityUpdateMode);
                profileObject.AddEntity(graphics);
                return graphics;
            }
            return null;
        }
    }

    /// <summary>
    /// Gets a mesh representation of the solid profile section, created from a BRep entity.
    /// Supports caching and uses graphical entity data specific to the profile section geometry.
    /// </summary>
    public MeshEntity ProfileSectionSolidMesh
    {
        get
        {
            if (profileObject != null)
            {
                // Same key as the B-Rep except ModellingType.Mesh, the last step of the chain
                // extruded, then B-Rep, then mesh.
                var entityData = new GraphicsEntityData(EntityType.ProfileSection, ObjectType, ModellingType.Mesh, RepresentationLevel.Unknown, DeformationState.Undeformed);
                if (profileObject.HasData(entityData))
                {
                    if (useCache)
                    {
                        var entity = profileObject.GetEntities(entityData)?.FirstOrDefault();
                        if (entity != null)
                        {
                            return entity as MeshEntity;
                        }
                    }
                }
                var graphics = new MeshEntity(entityData, profileItem.Cam3DMetadata);
                try
                {
                    // Reading the B-Rep property can in turn build the extruded solid, so one read
                    // of the mesh may create up to three entities when none are cached.
                    var sourceGraphics = ProfileSectionSolidBrep;
                    if (sourceGraphics != null)
                    {
                        if (!sourceGraphics.HasError)
                        {
                            graphics.CopyFrom(sourceGraphics);
                            // The mesh is produced from the B-Rep source after its common data is
                            // copied, following the same copy-then-convert order as the B-Rep
                            // step.
                            EyeshotHelper.ToMesh(sourceGraphics, graphics, true);
                        }
                        else
                        {
                            // A failed B-Rep, including one that failed only because its extruded
                            // source failed, yields an InvalidGraphics error here with an empty
                            // message.
                            graphics.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                        }
                    }
                    else
                    {
                        graphics.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                    }
                }
                catch (Exception e)
                {
                    graphics.Error = new GraphicsError(ObjectErrorType.Exception, e.GetType() + ": " + e.Message);
                }
                graphics.Update(entityUpdateMode);
                profileObject.AddEntity(graphics);
                return graphics;
            }
            return null;
        }
    }

    /// <summary>
    /// Computes and returns a planar graphical entity representing the default contour
    /// geometry curves for a plate profile item.
    /// </summary>
    public PlanarEntity DefaultContourGeometryCurves
    {
        get
        {
            if (profileObject != null)
            {
                // Default-contour entities use EntityType.DefaultContourPlate, so they occupy
                // cache keys separate from the profile-section entities even with the same
                // modelling type.
                var entityData = new GraphicsEntityData(EntityType.DefaultContourPlate, ObjectType, ModellingType.Curves, RepresentationLevel.Unknown, DeformationState.Undeformed);
                if (profileObject.HasData(entityData))
                {
                    if (useCache)
                    {
                        var entity = profileObject.GetEntities(entityData)?.FirstOrDefault();
                        if (entity != null)
                        {
                            return entity as PlanarEntity;
                        }
                    }
                }
                var graphics = new PlanarEntity(entityData, profileItem.Cam3DMetadata);
                try
                {
                    graphics.Geometry = new PlanarCurve();
                    // The contour plane passes through the origin on the Z axis, matching the Z
                    // direction along which DefaultContourSolidExtruded pushes the front web face.
                    graphics.Geometry.Plane = new PlanarSurface(new Point3D(), Vector3D.AxisZ);
                    // The contour is taken from the front web face; as in the section curves, a
                    // null face throws on Round and is caught as an Exception error.
                    var face3D = profileItem.GetFace(Cam3D.PartPlane.FrontWeb);
                    face3D.Round(0.01);
                    graphics.Geometry.Curves = new List<Path3D>();
                    // An outline without curves is skipped, leaving an empty list that the next
                    // check reports as InvalidGeometry.
                    if (face3D.Outline?.Curves?.Count > 0)
                    {
                        graphics.Geometry.Curves.Add(face3D.Outline);
                    }
                    if (graphics.Geometry.Curves?.Count == 0)
                    {
                        graphics.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                    }
                    else
                    {
                        if (graphics.Geometry.Curves[0].Curves?.Count == 0)
                        {
                            graphics.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any failure while building the contour curves is stored as an Exception
                    // error, and the entity is still updated, stored and returned.
                    graphics.Error = new GraphicsError(ObjectErrorType.Exception, e.GetType() + ": " + e.Message);
                }
                graphics.Update(entityUpdateMode);
                profileObject.AddEntity(graphics);
                return graphics;
            }
            return null;
        }
    }

    /// <summary>
    /// Generates and retrieves the default graphical representation of a plate profile item as
    /// an extruded solid object. This involves computing the extrusion geometry based on the
    /// profile face and its thickness, rounding geometric data,
    /// and verifying the validity of the resulting geometry.
    /// </summary>
    public ExtrudedEntity DefaultContourSolidExtruded
    {
        get
        {
            if (profileObject != null)
            {
                // Same DefaultContourPlate key as the contour curves but with ModellingType.Solid,
                // kept apart from the profile-section solid.
                var entityData = new GraphicsEntityData(EntityType.DefaultContourPlate, ObjectType, ModellingType.Solid, RepresentationLevel.Unknown, DeformationState.Undeformed);
                if (profileObject.HasData(entityData))
                {
                    if (useCache)
                    {
                        var entity = profileObject.GetEntities(entityData)?.FirstOrDefault();
                        if (entity != null)
                        {
                            return entity as ExtrudedEntity;
                        }
                    }
                }
                var graphics = new ExtrudedEntity(entityData, profileItem.Cam3DMetadata);
                try
                {
                    graphics.Geometry = new ExtrudedFace();
                    // The web face is the source here, and a null face is skipped before rounding
                    // so it shows up as InvalidGeometry instead of an exception.
                    graphics.Geometry.Face = profileItem.GetFace(Cam3D.PartPlane.FrontWeb);
                    if (graphics.Geometry.Face != null)
                    {
                        graphics.Geometry.Face.Round(0.01);
                    }
                    // The web face is pushed along negative Z by the thickness, so a thickness of
                    // 10 gives the vector (0, 0, -10).
                    graphics.Geometry.Extrusion = new Vector3D(0, 0, -1 * profileItem.Thickness);
                    graphics.Geometry.Extrusion.Round(0.01);
                    if (!(graphics.Geometry.Face?.Outline?.Curves?.Count > 0))
                    {
                        graphics.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                    }
                    // A zero extrusion after rounding is rejected; if the face check already
                    // failed, this assignment simply replaces one InvalidGeometry error with
                    // another.
                    if (graphics.Geometry.Extrusion.IsZero)
                    {
                        graphics.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                    }
                }
                catch (Exception e)
                {
                    graphics.Error = new GraphicsError(ObjectErrorType.Exception, e.GetType() + ": " + e.Message);
                }
                graphics.Update(entityUpdateMode);
                profileObject.AddEntity(graphics);
                return graphics;
            }
            return null;
        }
    }

    /// <summary>
    /// Gets the B-Rep representation of the default contour as a solid, derived from the extruded version.
    /// Errors are flagged on the result where the source graphics are missing or invalid.
    /// </summary>
    public BRepEntity DefaultContourSolidBrep
    {
        get
        {
            if (profileObject != null)
            {
                // The B-Rep key differs from the extruded contour key only in ModellingType.Brep.
                var entityData = new GraphicsEntityData(EntityType.DefaultContourPlate, ObjectType, ModellingType.Brep, RepresentationLevel.Unknown, DeformationState.Undeformed);
                if (profileObject.HasData(entityData))
                {
                    if (useCache)
                    {
                        var entity = profileObject.GetEntities(entityData)?.FirstOrDefault();
                        if (entity != null)
                        {
                            return entity as BRepEntity;
                        }
                    }
                }
                var graphics = new BRepEntity(entityData, profileItem.Cam3DMetadata);
                try
                {
                    // Reading the extruded contour here may build and cache it, so reading this
                    // property also fills that entry when it is missing.
                    var sourceGraphics = DefaultContourSolidExtruded;
                    if (sourceGraphics != null)
                    {
                        if (!sourceGraphics.HasError)
                        {
                            // The copy of common data comes before ToBrep, the same order used by
                            // ProfileSectionSolidBrep.
                            graphics.CopyFrom(sourceGraphics);
                            EyeshotHelper.ToBrep(sourceGraphics, graphics);
                        }
                        else
                        {
                            // An extruded contour with an error is not converted; its cause stays
                            // on the source, and this entity gets an empty InvalidGraphics error.
                            graphics.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                        }
                    }
                    else
                    {
                        graphics.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                    }
                }
                catch (Exception e)
                {
                    graphics.Error = new GraphicsError(ObjectErrorType.Exception, e.GetType() + ": " + e.Message);
                }
                graphics.Update(entityUpdateMode);
                profileObject.AddEntity(graphics);
                return graphics;
            }
            return null;
        }
    }

    /// <summary>
    /// Retrieves or computes the MeshEntity object representing the default contour solid
    /// mesh of a plate profile item, using cached entities where available.
    /// If no graphical representation exists or updates are required, the mesh is
    /// derived from the default contour B-Rep entity.
    /// </summary>
    public MeshEntity DefaultContourSolidMesh
    {
        get
        {
            if (profileObject != null)
            {
                // Last entry of the default-contour chain, keyed with ModellingType.Mesh.
                var entityData = new GraphicsEntityData(EntityType.DefaultContourPlate, ObjectType, ModellingType.Mesh, RepresentationLevel.Unknown, DeformationState.Undeformed);
                if (profileObject.HasData(entityData))
                {
                    if (useCache)
                    {
                        var entity = profileObject.GetEntities(entityData)?.FirstOrDefault();
                        if (entity != null)
                        {
                            return entity as MeshEntity;
                        }
                    }
                }
                var graphics = new MeshEntity(entityData, profileItem.Cam3DMetadata);
                try
                {
                    // Reading the contour B-Rep can in turn build the extruded contour, so one
                    // read may create both upstream entities when the cache is empty or disabled.
                    var sourceGraphics = DefaultContourSolidBrep;
                    if (sourceGraphics != null)
                    {
                        if (!sourceGraphics.HasError)
                        {
                            graphics.CopyFrom(sourceGraphics);
                            // The mesh is produced from the contour B-Rep after its common data is
                            // copied.
                            EyeshotHelper.ToMesh(sourceGraphics, graphics, true);
                        }
                        else
                        {
                            // A failure anywhere earlier in the contour chain surfaces here as an
                            // empty InvalidGraphics error.
                            graphics.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                        }
                    }
                    else
                    {
                        graphics.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                    }
                }
                catch (Exception e)
                {
                    graphics.Error = new GraphicsError(ObjectErrorType.Exception, e.GetType() + ": " + e.Message);
                }
                graphics.Update(entityUpdateMode);
                profileObject.AddEntity(graphics);
                return graphics;
            }
            return null;
        }
    }

    /// <summary>
    /// Initializes a new instance of a plate profile item graphics manager.
    /// </summary>
    /// <param name="profileItem">A profile item object.</param>
    public PlateProfileItemGraphicsManager(ProfileItem profileItem) : base(profileItem, null)
    {
    }

    /// <summary>
    /// Computes and updates graphical entities for profile item graphics management
    /// based on the current update mode and state of relevant model components.
    /// </summary>
    protected override void ComputeEntities()
    {
        // All four base references must be present, because the properties below read profileItem
        // and profileObject and would otherwise return null or throw.
        if (profileItem == null || profile == null || profileObject == null || model == null)
        {
            return;
        }
        // UpdateMode.None skips all computation and leaves any existing entities as they are.
        if (updateMode == UpdateMode.None)
        {
            return;
        }

        // Full reads every property below, while ByLevel reads the curve entities only at wire
        // level and the solid entities only at other levels, so the two groups are never both
        // built in ByLevel mode.
        if ((updateMode == UpdateMode.Full || (updateMode == UpdateMode.ByLevel && IsWireLevel())))
        {
            // Reading a property with the discard operator is done only for its side effect of
            // building and caching the entity on profileObject.
            _ = ExtrusionGeometryCurves;
        }
        if ((updateMode == UpdateMode.Full || (updateMode == UpdateMode.ByLevel && IsWireLevel())))
        {
            _ = ProfileSectionGeometryCurves;
        }
        if ((updateMode == UpdateMode.Full || (updateMode == UpdateMode.ByLevel && IsNotWireLevel())))
        {
            // The solid properties are read in chain order, extruded, then B-Rep, then mesh, so
            // with caching each later step can reuse the entity the previous read just stored.
            _ = ProfileSectionSolidExtruded;
        }
        if ((updateMode == UpdateMode.Full || (updateMode == UpdateMode.ByLevel && IsNotWireLevel())))
        {
            _ = ProfileSectionSolidBrep;
        }
        // The mesh is read last; without caching, this read rebuilds the B-Rep and extruded
        // entities again through the property chain.
        if ((updateMode == UpdateMode.Full || (updateMode == UpdateMode.ByLevel && IsNotWireLevel())))
        {
            _ = ProfileSectionSolidMesh;
        }
    }
}
