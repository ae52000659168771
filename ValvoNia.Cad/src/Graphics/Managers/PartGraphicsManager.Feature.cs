/*
 * Builds the beam's B-rep solids in three stacked stages, each a property getter that starts from
 * the result of the stage before it: the real profile extrusion with macros subtracted and
 * half-plane cuts applied, then that solid with holes subtracted, then that one with scribings,
 * millings and markings subtracted. Each getter first looks up partObject by a GraphicsEntityData
 * descriptor and, when useCache is set, returns the stored entity instead of rebuilding. A rebuilt
 * solid is stored on partObject even when it carries an error. The two overrides trigger building
 * of profile section entities by update mode and level, and of tooling entities in a fixed
 * sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Base;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Graphics.Entities;

namespace ValvoNia.Cad.Graphics.Managers
{
    /// <summary>
    /// Manages the graphical representations of a beam part: its profile sections,
    /// its solids and the toolings subtracted from them.
    /// </summary>
    public sealed partial class PartBeamGraphicsManager : PartGraphicsManager
    {
        #region Properties .............................................................................

        /// <summary>
        /// Gets the solid of the real profile with the macros subtracted and the
        /// half-plane cuts applied (no holes).
        /// </summary>
        public BRepEntity PartSolidRealProfileWithCutsBrep
        {
            get
            {
                // With no partObject there is nowhere to look up or store entities, so the getter
                // returns null without building anything.
                if (partObject != null)
                {
                    // The descriptor is both the cache key and the identity given to the new
                    // solid: high representation level, undeformed, B-rep modelling.
                    GraphicsEntityData geometryData = new GraphicsEntityData(EntityType.PartSolid, ObjectType,
                        ModellingType.Brep, RepresentationLevel.High, DeformationState.Undeformed, EntityDisplayType.Default);

                    if (partObject.HasData(geometryData))
                    {
                        // When useCache is false, a stored entry is ignored and the solid is
                        // rebuilt and added again.
                        if (useCache)
                        {
                            // The most recently added entity for the descriptor wins; the
                            // null-conditional covers GetEntities returning null.
                            GraphicsEntity last = partObject.GetEntities(geometryData)?.LastOrDefault();
                            if (last != null)
                            {
                                // The as cast yields null if the stored entity is of another
                                // graphics type, so callers can receive null here even though
                                // partObject is set.
                                return last as BRepEntity;
                            }
                            else
                            {
                                // The descriptor is registered but no entity came back, so a
                                // placeholder is stored and returned. It carries an
                                // InvalidGraphics error with an empty message, so later readers
                                // see an errored solid rather than null.
                                BRepEntity cachedSolid = new BRepEntity(geometryData, part.Cam3DMetadata);
                                partObject.AddEntity(cachedSolid);
                                cachedSolid.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");

                                // The placeholder takes its metadata from profileItem, while a
                                // rebuilt solid starts from the part's metadata.
                                cachedSolid.CopyFrom(profileItem.Cam3DMetadata);
                                return cachedSolid;
                            }
                        }
                    }

                    BRepEntity profileSolid = new BRepEntity(geometryData, part.Cam3DMetadata);

                    try
                    {
                        // The real profile extrusion is the starting geometry; if it is missing or
                        // has an error, this stage cannot build anything.
                        ExtrudedEntity extrusion = RealProfileSectionSolidExtruded;
                        if (extrusion != null && !extrusion.HasError)
                        {
                            // Properties are copied from the extrusion first, then ToBrep fills
                            // profileSolid with the B-rep form of the extruded geometry.
                            profileSolid.CopyFrom(extrusion);
                            EyeshotHelper.ToBrep(extrusion, profileSolid);
                        }
                        else
                        {
                            profileSolid.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                        }

                        // This repeats the check above, so the subtractions only run on a solid
                        // that was actually converted from a valid extrusion.
                        if (extrusion != null && !extrusion.HasError)
                        {
                            // Both tooling lists are read before any boolean operation, and each
                            // subtraction replaces profileSolid with the returned solid, so later
                            // steps act on the result of earlier ones.
                            List<BRepEntity> macros = PartMacrosSolidBrep;
                            List<HalfPlaneEntity> halfPlanes = PartCutsHalfPlane;

                            if (macros != null && macros.Count > 0)
                            {
                                // The third argument is 30 in normal mode and 0 when
                                // Variables.IsModeDebugTech is set; the same switch is used for
                                // the half-plane cuts and for the holes in the next stage.
                                if (!Variables.IsModeDebugTech)
                                {
                                    profileSolid = EyeshotHelper.RemoveEntities(profileSolid, macros, 30);
                                }
                                else
                                {
                                    profileSolid = EyeshotHelper.RemoveEntities(profileSolid, macros, 0);
                                }
                            }

                            // Half-plane cuts are applied after the macros have been subtracted.
                            // An empty or null list leaves the solid as it is.
                            if (halfPlanes != null && halfPlanes.Count > 0)
                            {
                                if (!Variables.IsModeDebugTech)
                                {
                                    profileSolid = EyeshotHelper.CutBy(profileSolid, halfPlanes, 30);
                                }
                                else
                                {
                                    profileSolid = EyeshotHelper.CutBy(profileSolid, halfPlanes, 0);
                                }
                            }
                        }
                        else
                        {
                            profileSolid.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from conversion or a boolean step is recorded on
                        // profileSolid as an InvalidGraphics error holding the exception type and
                        // message, so the getter still returns a solid. If the exception came from
                        // RemoveEntities or CutBy, profileSolid still holds the last solid that
                        // step received.
                        profileSolid.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, ex.GetType() + Messages.l1325 + ex.Message);
                    }
                    // Update and AddEntity run on both the success and error paths, so an errored
                    // solid is stored too and is what a later cached lookup will return.
                    profileSolid.Update(entityUpdateMode);

                    partObject.AddEntity(profileSolid);
                    return profileSolid;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the solid of the real profile with the cuts applied and the holes subtracted.
        /// </summary>
        public BRepEntity PartSolidRealProfileWithCutsAndHolesBrep
        {
            get
            {
                if (partObject != null)
                {
                    // This descriptor has the same field values as the one in
                    // PartSolidRealProfileWithCutsBrep.
                    GraphicsEntityData geometryData = new GraphicsEntityData(EntityType.PartSolid, ObjectType,
                        ModellingType.Brep, RepresentationLevel.High, DeformationState.Undeformed, EntityDisplayType.Default);

                    if (partObject.HasData(geometryData))
                    {
                        if (useCache)
                        {
                            GraphicsEntity last = partObject.GetEntities(geometryData)?.LastOrDefault();
                            if (last != null)
                            {
                                return last as BRepEntity;
                            }
                            else
                            {
                                BRepEntity cachedSolid = new BRepEntity(geometryData, part.Cam3DMetadata);
                                partObject.AddEntity(cachedSolid);
                                cachedSolid.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");

                                cachedSolid.CopyFrom(profileItem.Cam3DMetadata);
                                return cachedSolid;
                            }
                        }
                    }

                    BRepEntity profileSolid = new BRepEntity(geometryData, part.Cam3DMetadata);

                    try
                    {
                        // This stage depends on the cuts stage; if that stage returns null or an
                        // errored solid, this one is marked InvalidGraphics and nothing is
                        // subtracted.
                        BRepEntity profileSolidReal = PartSolidRealProfileWithCutsBrep;
                        if (profileSolidReal != null && !profileSolidReal.HasError)
                        {
                            // After the properties are copied, the cuts-stage geometry is taken
                            // over through Entity, so the holes are subtracted from the solid that
                            // already has the macros and cuts applied.
                            profileSolid.CopyFrom(profileSolidReal);

                            profileSolid.Entity = profileSolidReal.Entity;

                            // An empty or null hole list leaves profileSolid with the cuts-stage
                            // geometry unchanged.
                            List<BRepEntity> holesWithOptions = PartHolesWithOptionsSolidBrep;
                            if (holesWithOptions != null && holesWithOptions.Count > 0)
                            {
                                if (!Variables.IsModeDebugTech)
                                {
                                    profileSolid = EyeshotHelper.RemoveEntities(profileSolid, holesWithOptions, 30);
                                }
                                else
                                {
                                    profileSolid = EyeshotHelper.RemoveEntities(profileSolid, holesWithOptions, 0);
                                }
                            }
                        }
                        else
                        {
                            profileSolid.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Same error handling as the cuts stage: the exception type and message go
                        // into an InvalidGraphics error instead of being thrown.
                        profileSolid.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, ex.GetType() + Messages.l1331 + ex.Message);
                    }
                    profileSolid.Update(entityUpdateMode);

                    partObject.AddEntity(profileSolid);
                    return profileSolid;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the most detailed solid of the beam: cuts and holes applied, and
        /// scribings, millings and markings subtracted.
        /// </summary>
        public BRepEntity PartSolidRealProfileWithAllToolingsBrep
        {
            get
            {
                if (partObject != null)
                {
                    // This stage is keyed at RepresentationLevel.VeryHigh, one level above the two
                    // earlier stages.
                    GraphicsEntityData geometryData = new GraphicsEntityData(EntityType.PartSolid, ObjectType,
                        ModellingType.Brep, RepresentationLevel.VeryHigh, DeformationState.Undeformed, EntityDisplayType.Default);

                    if (partObject.HasData(geometryData))
                    {
                        if (useCache)
                        {
                            GraphicsEntity last = partObject.GetEntities(geometryData)?.LastOrDefault();
                            if (last != null)
                            {
                                return last as BRepEntity;
                            }
                            else
                            {
                                BRepEntity cachedSolid = new BRepEntity(geometryData, part.Cam3DMetadata);
                                partObject.AddEntity(cachedSolid);
                                cachedSolid.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");

                                cachedSolid.CopyFrom(profileItem.Cam3DMetadata);
                                return cachedSolid;
                            }
                        }
                    }

                    BRepEntity profileSolid = new BRepEntity(geometryData, part.Cam3DMetadata);

                    try
                    {
                        // This stage is built from the holes stage, which in turn reads the cuts
                        // stage, so one call can rebuild all three in sequence when nothing is
                        // cached.
                        BRepEntity profileSolidReal = PartSolidRealProfileWithCutsAndHolesBrep;
                        if (profileSolidReal != null && !profileSolidReal.HasError)
                        {
                            profileSolid.CopyFrom(profileSolidReal);
                            profileSolid.Entity = profileSolidReal.Entity;

                            List<BRepEntity> scribings = PartScribingsSolidBrep;
                            List<BRepEntity> millings = PartMillingsSolidBrep;
                            List<BRepEntity> markings = PartMarkingsSolidBrep;

                            // Scribings, millings and markings are subtracted one after another in
                            // this order. Unlike the earlier stages, the third argument is always
                            // 30 here, whatever the debug mode.
                            if (scribings != null && scribings.Count > 0)
                            {
                                profileSolid = EyeshotHelper.RemoveEntities(profileSolid, scribings, 30);
                            }

                            if (millings != null && millings.Count > 0)
                            {
                                profileSolid = EyeshotHelper.RemoveEntities(profileSolid, millings, 30);
                            }

                            if (markings != null && markings.Count > 0)
                            {
                                profileSolid = EyeshotHelper.RemoveEntities(profileSolid, markings, 30);
                            }
                        }
                        else
                        {
                            profileSolid.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are recorded the same way as in the other two stages, so callers
                        // check HasError on the returned solid rather than catching exceptions.
                        profileSolid.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, ex.GetType() + Messages.l1333 + ex.Message);
                    }
                    profileSolid.Update(entityUpdateMode);

                    partObject.AddEntity(profileSolid);
                    return profileSolid;
                }
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PartBeamGraphicsManager"/> class.
        /// </summary>
        /// <param name="part">The part whose graphics are managed.</param>
        public PartBeamGraphicsManager(Part part) : base(part, null)
        {
        }

        /// <summary>
        /// Computes section profile graphics entities.
        /// </summary>
        protected override void ComputeProfileItemEntities()
        {
            // Because && binds tighter than ||, each condition reads as Full, or ByLevel together
            // with the matching level test. The value read is discarded, so each block acts only
            // through what the getter itself does.
            if (updateMode == UpdateMode.Full || updateMode == UpdateMode.ByLevel && IsWireLevel())
            {
                PlanarEntity profileSectionGeometryCurves = ExtrusionGeometryCurves;
            }
            if (updateMode == UpdateMode.Full || updateMode == UpdateMode.ByLevel && IsWireLevel())
            {
                PlanarEntity profileSectionGeometryCurves = ProfileSectionGeometryCurves;
            }
            if (updateMode == UpdateMode.Full || updateMode == UpdateMode.ByLevel && IsWireLevel())
            {
                // The profile section curves are read again only while no real profile section
                // curves are available.
                if (RealProfileSectionGeometryCurves == null)
                {
                    PlanarEntity profileSectionGeometryCurves = ProfileSectionGeometryCurves;
                }
            }

            // Extruded, B-rep and mesh section solids are requested in that order, each gated by
            // the low-level test.
            if (updateMode == UpdateMode.Full || updateMode == UpdateMode.ByLevel && IsLowLevel())
            {
                ExtrudedEntity profileSectionSolidExtruded = ProfileSectionSolidExtruded;
            }
            if (updateMode == UpdateMode.Full || updateMode == UpdateMode.ByLevel && IsHighLevel())
            {
                // At high level, the profile section solid is read only when no real profile
                // section solid is present yet. The same pattern is repeated below for the B-rep
                // and mesh forms.
                if (RealProfileSectionSolidExtruded == null)
                {
                    ExtrudedEntity profileSectionSolidExtruded = ProfileSectionSolidExtruded;
                }
            }

            if (updateMode == UpdateMode.Full || updateMode == UpdateMode.ByLevel && IsLowLevel())
            {
                BRepEntity profileSectionSolidBrep = ProfileSectionSolidBrep;
            }
            if (updateMode == UpdateMode.Full || updateMode == UpdateMode.ByLevel && IsHighLevel())
            {
                if (RealProfileSectionSolidBrep == null)
                {
                    BRepEntity profileSectionSolidBrep = ProfileSectionSolidBrep;
                }
            }

            if (updateMode == UpdateMode.Full || updateMode == UpdateMode.ByLevel && IsLowLevel())
            {
                MeshEntity profileSectionSolidMesh = ProfileSectionSolidMesh;
            }
            if (updateMode == UpdateMode.Full || updateMode == UpdateMode.ByLevel && IsHighLevel())
            {
                if (RealProfileSectionSolidMesh == null)
                {
                    MeshEntity profileSectionSolidMesh = ProfileSectionSolidMesh;
                }
            }
        }


        /// <summary>
        /// Computes part tooling feature graphics entities.
        /// </summary>
        protected override void ComputePartToolingsEntities()
        {
            // These are called in a fixed order, and the block around PartCutsHalfPlaneBuild() has no condition. The
            // order only matters if the called methods depend on each other's results, which they
            // are not shown to do.
            PartContoursBuild();
            {
                PartCutsHalfPlaneBuild();
            }
            PartMacrosBuild();
        }

    }
}
