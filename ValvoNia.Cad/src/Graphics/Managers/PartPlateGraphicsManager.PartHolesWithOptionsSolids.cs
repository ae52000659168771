/*
 * Builds the display geometry for a part's hole toolings in three stages that feed each other:
 * hole models become solid entities, solids become boundary-representation entities, and those
 * become mesh entities. Each stage is a property with its own GraphicsEntityData key on
 * partObject. Reading the mesh property reads the brep property, which reads the solid property,
 * so one read can fill all three stores. When useCache is set and partObject already has data for
 * a key, the stored entities are returned instead of being rebuilt. Every built entity is updated
 * with entityUpdateMode and added to partObject before it is returned.
 */
using System;
using System.Collections.Generic;

using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;

namespace ValvoNia.Cad.Graphics.Managers
{
    public sealed partial class PartPlateGraphicsManager : PartGraphicsManager
    {
        #region Public Properties

        /// <summary>
        /// Returns one solid entity per usable hole model. It returns null when partObject is null
        /// or there are no toolings or holes. An empty list comes back from the cache path, or when
        /// holes exist but yield no models. Invalid models still produce an entity flagged with an
        /// error, so callers must check each entry.
        /// </summary>
        public List<SolidEntity> PartHolesWithOptionsSolids
        {
            get
            {
                if (partObject != null)
                {
                    // The key pairs PartHoleTooling with the Solid modelling type at Medium level.
                    // The brep and mesh stages use different modelling types and levels, so the
                    // three stages never read each other's entries.
                    GraphicsEntityData solidEd = new GraphicsEntityData(EntityType.PartHoleTooling, ObjectType, ModellingType.Solid, RepresentationLevel.Medium, DeformationState.Undeformed, EntityDisplayType.Default);

                    if (partObject.HasData(solidEd))
                    {
                        // With caching off, existing data is ignored and the holes are rebuilt,
                        // and the new entities are added to partObject alongside whatever is
                        // already stored.
                        if (useCache)
                        {
                            List<GraphicsEntity> entities = partObject.GetEntities(solidEd);

                            if (entities != null && entities.Count > 0)
                            {
                                List<SolidEntity> solids = new List<SolidEntity>();

                                // Only SolidEntity instances are kept from the stored list;
                                // anything else stored under this key is left out of the result.
                                foreach (GraphicsEntity entity in entities)
                                {
                                    if (entity is SolidEntity)
                                    {
                                        solids.Add(entity as SolidEntity);
                                    }
                                }

                                return solids;
                            }

                            // Data is reported for the key but no entities come back, so an error
                            // entity marked InvalidGraphics is stored under the same key and an
                            // empty list is returned. The error entity itself is not part of the
                            // result.
                            List<SolidEntity> emptySolids = new List<SolidEntity>();

                            ExtrudedEntity profile = new ExtrudedEntity(solidEd, part.Cam3DMetadata);
                            profile.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");

                            partObject.AddEntity(profile);

                            return emptySolids;
                        }
                    }

                    // This rebuild path is reached when there is no stored data for the key or
                    // when caching is off.
                    if (toolings != null && toolings.Count > 0)
                    {
                        List<PartHole> holes = toolings.Holes;

                        if (holes != null && holes.Count > 0)
                        {
                            List<SolidEntity> solids = new List<SolidEntity>();

                            foreach (PartHole hole in holes)
                            {
                                // Each hole may yield several models, and each one becomes a
                                // separate entry in the returned list.
                                List<Model3D> model3Ds = hole.GetGeometryModels(0.01, true, false, false);

                                if (model3Ds != null && model3Ds.Count > 0)
                                {
                                    foreach (Model3D model3D in model3Ds)
                                    {
                                        // This default stays in place when the model is none of
                                        // the handled kinds, so such a model still adds an
                                        // ExtrudedEntity with no geometry and no error. Each
                                        // handled kind replaces it with the matching entity type.
                                        SolidEntity entity = new ExtrudedEntity(solidEd, part.Cam3DMetadata);

                                        try
                                        {
                                            if (model3D is ExtrudedFace)
                                            {
                                                entity = new ExtrudedEntity(solidEd, part.Cam3DMetadata);

                                                // Metadata is copied from the profile item first and
                                                // the hole second, on top of the part metadata given
                                                // to the constructor.
                                                entity.CopyFrom(profileItem.Cam3DMetadata);
                                                entity.CopyFrom(hole.Cam3DMetadata);

                                                ExtrudedFace extrude = (ExtrudedFace)model3D;

                                                // An extrusion counts as usable only if its face has
                                                // an outline with at least one curve. Otherwise the
                                                // entity is kept but marked InvalidGeometry.
                                                if (extrude.Face != null && extrude.Face.Outline != null && extrude.Face.Outline.Curves != null && extrude.Face.Outline.Curves.Count > 0)
                                                {
                                                    // The entity is given a clone of the model rather
                                                    // than the instance returned by the hole.
                                                    entity.Geometry = (ExtrudedFace)extrude.Clone();
                                                }
                                                else
                                                {
                                                    entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }
                                            }
                                            else if (model3D is ConeSolid)
                                            {
                                                entity = new ConeEntity(solidEd, part.Cam3DMetadata);

                                                entity.CopyFrom(profileItem.Cam3DMetadata);
                                                entity.CopyFrom(hole.Cam3DMetadata);

                                                ConeSolid cone = (ConeSolid)model3D;

                                                // A cone needs a non-zero direction and a base
                                                // radius above zero. For example, a base radius of 0
                                                // gives an entity marked InvalidGeometry that is
                                                // still updated, added and returned.
                                                if (!cone.Direction.IsZero && cone.BaseRadius > 0)
                                                {
                                                    entity.Geometry = (ConeSolid)cone.Clone();
                                                }
                                                else
                                                {
                                                    entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }
                                            }
                                            else if (model3D is CylinderSolid)
                                            {
                                                entity = new CylinderEntity(solidEd, part.Cam3DMetadata);

                                                entity.CopyFrom(profileItem.Cam3DMetadata);
                                                entity.CopyFrom(hole.Cam3DMetadata);

                                                CylinderSolid cylinder = (CylinderSolid)model3D;

                                                // The same rule as for the cone, using Radius: a
                                                // zero direction or a radius of 0 or less leaves the
                                                // entity without geometry and marked
                                                // InvalidGeometry.
                                                if (!cylinder.Direction.IsZero && cylinder.Radius > 0)
                                                {
                                                    entity.Geometry = (CylinderSolid)cylinder.Clone();
                                                }
                                                else
                                                {
                                                    entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }
                                            }
                                            else if (model3D is SpringSolid)
                                            {
                                                entity = new SpringEntity(solidEd, part.Cam3DMetadata);

                                                entity.CopyFrom(profileItem.Cam3DMetadata);
                                                entity.CopyFrom(hole.Cam3DMetadata);

                                                SpringSolid spring = (SpringSolid)model3D;

                                                // Springs are checked the same way, by direction and
                                                // Radius.
                                                if (!spring.Direction.IsZero && spring.Radius > 0)
                                                {
                                                    entity.Geometry = (SpringSolid)spring.Clone();
                                                }
                                                else
                                                {
                                                    entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }
                                            }
                                            else if (model3D is PlanarCurve)
                                            {
                                                // Planar curves are skipped entirely. The continue
                                                // bypasses the update and both adds below, so no
                                                // entity is created for them.
                                                continue;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // Any exception while building one model is recorded
                                            // on that entity as the exception type name plus its
                                            // message, and the loop carries on with the next
                                            // model.
                                            entity.Error = new GraphicsError(ObjectErrorType.SoftwareErrorGeneral, ex.GetType() + " " + ex.Message);
                                        }

                                        // The entity is updated before it is stored and returned,
                                        // for valid and error entities alike.
                                        entity.Update(entityUpdateMode);
                                        partObject.AddEntity(entity);
                                        solids.Add(entity);
                                    }
                                }
                            }

                            return solids;
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Converts every solid from PartHolesWithOptionsSolids into exactly one brep entity, so
        /// the result has the same count and order as the solids it was built from. It returns null
        /// when partObject is null or there are no solids.
        /// </summary>
        public List<BRepEntity> PartHolesWithOptionsSolidBrep
        {
            get
            {
                if (partObject != null)
                {
                    // Brep entries use the Brep modelling type at High level, separate from the
                    // solid and mesh keys.
                    GraphicsEntityData brepEd = new GraphicsEntityData(EntityType.PartHoleTooling, ObjectType, ModellingType.Brep, RepresentationLevel.High, DeformationState.Undeformed, EntityDisplayType.Default);

                    if (partObject.HasData(brepEd))
                    {
                        if (useCache)
                        {
                            List<GraphicsEntity> entities = partObject.GetEntities(brepEd);

                            if (entities != null && entities.Count > 0)
                            {
                                List<BRepEntity> breps = new List<BRepEntity>();

                                foreach (GraphicsEntity entity in entities)
                                {
                                    if (entity is BRepEntity)
                                    {
                                        breps.Add(entity as BRepEntity);
                                    }
                                }

                                return breps;
                            }

                            // As in the solid stage, an empty stored result is recorded with an
                            // InvalidGraphics brep, and an empty list is returned.
                            List<BRepEntity> emptyBreps = new List<BRepEntity>();

                            BRepEntity brep = new BRepEntity(brepEd, part.Cam3DMetadata);
                            brep.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");

                            partObject.AddEntity(brep);

                            return emptyBreps;
                        }
                    }

                    // Reading the solid property here may itself build and store the solids, or
                    // return them from its own cache.
                    List<SolidEntity> solids = PartHolesWithOptionsSolids;

                    if (solids != null && solids.Count > 0)
                    {
                        List<BRepEntity> breps = new List<BRepEntity>();

                        foreach (SolidEntity solid in solids)
                        {
                            BRepEntity brep = new BRepEntity(brepEd, part.Cam3DMetadata);

                            try
                            {
                                // A null or errored solid still yields a brep, marked
                                // InvalidGraphics. For example, a cylinder solid with radius 0 was
                                // marked InvalidGeometry in the solid stage and becomes an
                                // InvalidGraphics brep here.
                                if (solid != null && !solid.HasError)
                                {
                                    // Entity data is copied from the solid before conversion. A
                                    // solid type not matched below still gives a brep holding that
                                    // copied data, but no converted geometry.
                                    brep.CopyFrom(solid);

                                    // Each subtype is cast so that the matching
                                    // EyeshotHelper.ToBrep overload fills the brep.
                                    if (solid is ExtrudedEntity)
                                    {
                                        EyeshotHelper.ToBrep((ExtrudedEntity)solid, brep);
                                    }
                                    else if (solid is ConeEntity)
                                    {
                                        EyeshotHelper.ToBrep((ConeEntity)solid, brep);
                                    }
                                    else if (solid is CylinderEntity)
                                    {
                                        EyeshotHelper.ToBrep((CylinderEntity)solid, brep);
                                    }
                                    else if (solid is SpringEntity)
                                    {
                                        EyeshotHelper.ToBrep((SpringEntity)solid, brep);
                                    }
                                }
                                else
                                {
                                    brep.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                }
                            }
                            catch (Exception ex)
                            {
                                // Conversion exceptions are caught per solid, so one failure does
                                // not stop the remaining solids.
                                brep.Error = new GraphicsError(ObjectErrorType.SoftwareErrorGeneral, ex.GetType() + " " + ex.Message);
                            }

                            brep.Update(entityUpdateMode);
                            partObject.AddEntity(brep);
                            breps.Add(brep);
                        }

                        return breps;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Converts every brep from PartHolesWithOptionsSolidBrep into exactly one mesh entity,
        /// keeping count and order. When built together, each mesh sits at the same index as the
        /// brep it came from, and that brep at the same index as its solid. It returns null when
        /// partObject is null or there are no breps.
        /// </summary>
        public List<MeshEntity> PartHolesWithOptionsSolidMesh
        {
            get
            {
                if (partObject != null)
                {
                    // Mesh entries use the Mesh modelling type at Low level.
                    GraphicsEntityData meshEd = new GraphicsEntityData(EntityType.PartHoleTooling, ObjectType, ModellingType.Mesh, RepresentationLevel.Low, DeformationState.Undeformed, EntityDisplayType.Default);

                    if (partObject.HasData(meshEd))
                    {
                        if (useCache)
                        {
                            List<GraphicsEntity> entities = partObject.GetEntities(meshEd);

                            if (entities != null && entities.Count > 0)
                            {
                                List<MeshEntity> meshs = new List<MeshEntity>();

                                foreach (GraphicsEntity entity in entities)
                                {
                                    if (entity is MeshEntity)
                                    {
                                        meshs.Add(entity as MeshEntity);
                                    }
                                }

                                return meshs;
                            }

                            // An empty stored result is recorded with an InvalidGraphics mesh, and
                            // an empty list is returned.
                            List<MeshEntity> emptyMeshs = new List<MeshEntity>();

                            MeshEntity mesh = new MeshEntity(meshEd, part.Cam3DMetadata);
                            mesh.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");

                            partObject.AddEntity(mesh);

                            return emptyMeshs;
                        }
                    }

                    // Reading the brep property can trigger both earlier stages, so the first
                    // uncached mesh read builds and stores solids, breps and meshes.
                    List<BRepEntity> breps = PartHolesWithOptionsSolidBrep;

                    if (breps != null && breps.Count > 0)
                    {
                        List<MeshEntity> meshs = new List<MeshEntity>();

                        foreach (BRepEntity brep in breps)
                        {
                            MeshEntity mesh = new MeshEntity(meshEd, part.Cam3DMetadata);

                            try
                            {
                                // Errors carry forward: a brep that is null or has an error gives
                                // a mesh marked InvalidGraphics instead of a tessellation.
                                if (brep != null && !brep.HasError)
                                {
                                    mesh.CopyFrom(brep);

                                    EyeshotHelper.ToMesh(brep, mesh, true);
                                }
                                else
                                {
                                    mesh.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                }
                            }
                            catch (Exception ex)
                            {
                                // Exceptions are recorded on that brep's mesh with their type and
                                // message, and the loop continues with the next brep.
                                mesh.Error = new GraphicsError(ObjectErrorType.SoftwareErrorGeneral, ex.GetType() + " " + ex.Message);
                            }

                            mesh.Update(entityUpdateMode);
                            partObject.AddEntity(mesh);
                            meshs.Add(mesh);
                        }

                        return meshs;
                    }
                }

                return null;
            }
        }

        #endregion Public Properties
    }
}
