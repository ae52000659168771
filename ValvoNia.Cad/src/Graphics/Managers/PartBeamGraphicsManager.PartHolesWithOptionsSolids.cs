/*
 * Builds the hole tooling graphics of a beam part in three stages. Each stage is a property whose
 * getter stores what it makes on the part object: solid entities from the holes' geometry models,
 * B-rep entities from those solids, and mesh entities from those B-reps. Each stage keys its
 * entities with a GraphicsEntityData that differs only in modelling type and representation level,
 * so the three results are stored side by side. When the part object already holds data for a key
 * and useCache is true, a getter returns the stored entities of its own type instead of
 * rebuilding. Otherwise each later stage reads the earlier property, so reading the mesh list can
 * drive the whole chain.
 */
#region Using directives

using devDept.Geometry;

using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;

using System;
using System.Collections.Generic;

#endregion Using directives

namespace ValvoNia.Cad.Graphics.Managers
{
    public sealed partial class PartBeamGraphicsManager : PartGraphicsManager
    {
        /// <summary>
        /// Returns one solid entity per usable geometry model of each hole tooling. It returns null
        /// when there is no part object, no toolings or no holes. Holes that yield no models give
        /// an empty list rather than null.
        /// </summary>
        public List<SolidEntity> PartHolesWithOptionsSolids
        {
            get
            {
                if (partObject is not null)
                {
                    // This is the Solid/Medium key. The B-rep and mesh stages use the same entity
                    // type with Brep/High and Mesh/Low, which keeps their stored entities apart
                    // from these.
                    var data = new GraphicsEntityData(EntityType.PartHoleTooling, ObjectType, ModellingType.Solid,
                        RepresentationLevel.Medium, DeformationState.Undeformed, EntityDisplayType.Default);

                    // The stored path is taken only when the part object holds data for this key
                    // and useCache is true. In every other case the solids are rebuilt below and
                    // added to the part object again.
                    if (partObject.HasData(data))
                    {
                        if (useCache == true)
                        {
                            var partPartEntities = partObject.GetEntities(data);
                            // A null or empty stored list goes to the else branch. Entities of
                            // other types stored under this key are dropped by the type test
                            // below, so the result can be shorter than the stored list.
                            if (partPartEntities != null && partPartEntities.Count > 0)
                            {
                                var entities = new List<SolidEntity>();

                                foreach (var item in partPartEntities)
                                {
                                    if (item is SolidEntity solidEntity)
                                    {
                                        entities.Add((SolidEntity)item);
                                    }
                                }

                                return entities;
                            }
                            else
                            {
                                // An empty stored list yields an empty result, and an
                                // ExtrudedEntity marked InvalidGraphics with no geometry is added
                                // to the part object under this key.
                                var entities = new List<SolidEntity>();
                                var entity = new ExtrudedEntity(data, part.Cam3DMetadata);
                                entity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");

                                partObject.AddEntity(entity);
                                return entities;
                            }
                        }
                    }

                    // When toolings is null, toolings?.Count is null and the comparison is false,
                    // so a missing tooling set falls through to the null return.
                    if (toolings?.Count > 0)
                    {
                        var partHoles = toolings.Holes;
                        if (partHoles != null && partHoles.Count > 0)
                        {
                            var entities = new List<SolidEntity>();

                            foreach (var partHole in partHoles)
                            {
                                // One hole can yield several geometry models, and each model
                                // becomes its own entity in the result.
                                var partHolesFropObject = partHole.GetGeometryModels(0.01, true, false, false);

                                if (partHolesFropObject != null && partHolesFropObject.Count > 0)
                                {
                                    foreach (var item in partHolesFropObject)
                                    {
                                        // The entity is created before the type tests so the catch
                                        // block and the update below always have one. An item
                                        // matching none of the tested types keeps this bare
                                        // ExtrudedEntity, with no geometry and no error, and it is
                                        // still updated and added.
                                        SolidEntity entity = new ExtrudedEntity(data, part.Cam3DMetadata);

                                        try
                                        {
                                            if (item is ExtrudedFace extrudedFaceshape)
                                            {
                                                entity = new ExtrudedEntity(data, part.Cam3DMetadata);
                                                // Profile metadata is copied first and the hole's
                                                // second, so the hole's metadata is applied last.
                                                // Every shape branch uses the same order.
                                                entity.CopyFrom(profileItem.Cam3DMetadata);
                                                entity.CopyFrom(partHole.Cam3DMetadata);

                                                var extrude = extrudedFaceshape;
                                                // An extrusion is accepted only if its face has an
                                                // outline with at least one curve. Otherwise the
                                                // entity gets InvalidGeometry and no geometry is
                                                // set.
                                                if (extrude.Face != null &&
                                                    extrude.Face?.Outline?.Curves?.Count > 0)
                                                {
                                                    entity.Geometry = (ExtrudedFace)extrude.Clone();
                                                }
                                                else
                                                {
                                                    entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }
                                            }
                                            else if (item is ConeSolid coneShape)
                                            {
                                                entity = new ConeEntity(data, part.Cam3DMetadata);
                                                entity.CopyFrom(profileItem.Cam3DMetadata);
                                                entity.CopyFrom(partHole.Cam3DMetadata);

                                                // A cone needs a non-zero direction and a base
                                                // radius above zero. For example, a base radius of 0
                                                // gives an InvalidGeometry cone entity that is still
                                                // stored.
                                                if (coneShape.Direction.IsZero is false
                                                    && coneShape.BaseRadius > 0)
                                                {
                                                    entity.Geometry = (ConeSolid)coneShape.Clone();
                                                }
                                                else
                                                {
                                                    entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }
                                            }
                                            else if (item is CylinderSolid cylindeShape)
                                            {
                                                entity = new CylinderEntity(data, part.Cam3DMetadata);
                                                entity.CopyFrom(profileItem.Cam3DMetadata);
                                                entity.CopyFrom(partHole.Cam3DMetadata);

                                                // A cylinder is checked like a cone, but on Radius:
                                                // a zero direction or a radius of 0 or less gives
                                                // InvalidGeometry.
                                                if (cylindeShape.Direction.IsZero is false
                                                    && cylindeShape.Radius > 0)
                                                {
                                                    entity.Geometry = (CylinderSolid)cylindeShape.Clone();
                                                }
                                                else
                                                {
                                                    entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }
                                            }
                                            else if (item is SpringSolid springShape)
                                            {
                                                entity = new SpringEntity(data, part.Cam3DMetadata);
                                                entity.CopyFrom(profileItem.Cam3DMetadata);
                                                entity.CopyFrom(partHole.Cam3DMetadata);

                                                var sp = (SpringSolid)item;

                                                // A spring uses the same test as a cylinder: a
                                                // non-zero direction and a Radius above zero.
                                                if (sp.Direction.IsZero is false
                                                    && sp.Radius > 0)
                                                {
                                                    entity.Geometry = (SpringSolid)sp.Clone();
                                                }
                                                else
                                                {
                                                    entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }
                                            }
                                            else if (item is PlanarCurve planarCurveShape)
                                            {
                                                // continue bypasses the update and both adds, so a
                                                // planar curve produces no entity at all.
                                                continue;
                                            }
                                        }
                                        catch (Exception ex)
                                        {

                                            // If the exception comes after a shape branch has
                                            // replaced the entity, the error is set on that
                                            // replacement, which is the one added below. The
                                            // message joins the exception type, the text from
                                            // jm.fwd(12600) and the exception message.
                                            entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, ex.GetType() + jm.fwd(12600) + ex.Message);
                                        }

                                        // Entities with errors are also updated, stored and
                                        // returned, so a failed hole appears as an entity carrying
                                        // an Error rather than as a missing item.
                                        entity.Update(entityUpdateMode);

                                        partObject.AddEntity(entity);
                                        entities.Add(entity);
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
        /// Converts the solids from PartHolesWithOptionsSolids into B-rep entities, one per solid
        /// in the same order. It returns null when there is no part object or the solid list is
        /// null or empty.
        /// </summary>
        public List<BRepEntity> PartHolesWithOptionsSolidBrep
        {
            get
            {
                if (partObject is not null)
                {
                    var data = new GraphicsEntityData(EntityType.PartHoleTooling, ObjectType, ModellingType.Brep,
                        RepresentationLevel.High, DeformationState.Undeformed, EntityDisplayType.Default);

                    if (partObject.HasData(data))
                    {
                        if (useCache == true)
                        {
                            var brepEntities = partObject.GetEntities(data);
                            // Only a non-empty stored list is returned. A null or empty one falls
                            // through, an InvalidGraphics B-rep is stored and an empty list is
                            // returned.
                            if (brepEntities != null)
                            {
                                if (brepEntities.Count > 0)
                                {
                                    var brepEntities2 = new List<BRepEntity>();
                                    foreach (var item in brepEntities)
                                    {
                                        if (item is BRepEntity partBRepEntity)
                                        {
                                            brepEntities2.Add((BRepEntity)item);
                                        }
                                    }

                                    return brepEntities2;
                                }
                            }

                            var noError = new List<BRepEntity>();
                            var badEntity = new BRepEntity(data, part.Cam3DMetadata);
                            badEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");

                            partObject.AddEntity(badEntity);
                            return noError;
                        }
                    }

                    // Reading the solids property may rebuild and store solids or return its
                    // stored ones. An empty list from its stored path makes this property return
                    // null.
                    var entities = PartHolesWithOptionsSolids;
                    if (entities != null && entities.Count > 0)
                    {
                        var breps = new List<BRepEntity>();
                        foreach (var entity in entities)
                        {
                            // The B-rep is created outside the try so a conversion exception can
                            // be recorded on it, and it is still stored and returned.
                            BRepEntity brep = new BRepEntity(data, part.Cam3DMetadata);

                            try
                            {
                                if (entity != null)
                                {
                                    // A solid that already has an error is not converted. Its
                                    // B-rep carries InvalidGraphics instead, so one bad hole shows
                                    // up at every stage.
                                    if (entity.HasError is false)
                                    {
                                        // Data is copied from the solid before conversion. A solid
                                        // whose type matches none of the four branches below gets
                                        // only this copy and no ToBrep call.
                                        brep.CopyFrom(entity);

                                        if (entity is ExtrudedEntity)
                                        {
                                            // Each of the four solid entity types has its own
                                            // ToBrep call, reached through these type tests and
                                            // casts.
                                            EyeshotHelper.ToBrep((ExtrudedEntity)entity, brep);
                                        }
                                        else if (entity is ConeEntity)
                                        {
                                            EyeshotHelper.ToBrep((ConeEntity)entity, brep);
                                        }
                                        else if (entity is CylinderEntity)
                                        {
                                            EyeshotHelper.ToBrep((CylinderEntity)entity, brep);
                                        }
                                        else if (entity is SpringEntity)
                                        {
                                            EyeshotHelper.ToBrep((SpringEntity)entity, brep);
                                        }
                                    }
                                    else
                                    {
                                        brep.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                    }
                                }
                                else
                                {
                                    brep.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                }
                            }
                            catch (Exception ex)
                            {
                                // The message joins the exception type, the text from
                                // jm.fwd(12621) and the exception message.
                                brep.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, ex.GetType() + jm.fwd(12621) + ex.Message);
                            }

                            // Every B-rep, failed or not, is updated with the same mode, stored on
                            // the part object and returned.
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
        /// Meshes the B-reps from PartHolesWithOptionsSolidBrep one to one. It follows the same
        /// stored-entity rules and null results as the other two stages.
        /// </summary>
        public List<MeshEntity> PartHolesWithOptionsSolidMesh
        {
            get
            {
                if (partObject is not null)
                {
                    var data = new GraphicsEntityData(EntityType.PartHoleTooling, ObjectType, ModellingType.Mesh,
                        RepresentationLevel.Low, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (partObject.HasData(data))
                    {
                        if (useCache == true)
                        {
                            var meshEntities = partObject.GetEntities(data);
                            // As in the B-rep stage, only a non-empty stored list is returned.
                            // Otherwise an InvalidGraphics mesh is stored and an empty list comes
                            // back.
                            if (meshEntities != null)
                            {
                                if (meshEntities.Count > 0)
                                {
                                    var meshEntities2 = new List<MeshEntity>();
                                    foreach (var item in meshEntities)
                                    {
                                        if (item is MeshEntity partMEshEntity)
                                        {
                                            meshEntities2.Add((MeshEntity)item);
                                        }
                                    }

                                    return meshEntities2;
                                }
                            }

                            var noError = new List<MeshEntity>();
                            var badEntity = new MeshEntity(data, part.Cam3DMetadata);
                            badEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");

                            partObject.AddEntity(badEntity);
                            return noError;
                        }
                    }

                    // Reading this property can cascade into the B-rep and solid stages, each
                    // storing what it builds before this stage adds its meshes.
                    var entities = PartHolesWithOptionsSolidBrep;
                    if (entities != null && entities.Count > 0)
                    {
                        var meshes = new List<MeshEntity>();
                        foreach (var entity in entities)
                        {
                            var mesh = new MeshEntity(data, part.Cam3DMetadata);

                            try
                            {
                                if (entity != null)
                                {
                                    // A B-rep that carries an error, including one inherited from
                                    // its solid, is not meshed and gets InvalidGraphics.
                                    if (entity.HasError is false)
                                    {
                                        mesh.CopyFrom(entity);

                                        // A single ToMesh call handles every B-rep, unlike the
                                        // type-specific ToBrep calls of the previous stage.
                                        EyeshotHelper.ToMesh(entity, mesh, true);
                                    }
                                    else
                                    {
                                        mesh.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                    }
                                }
                                else
                                {
                                    mesh.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                }
                            }
                            catch (Exception ex)
                            {
                                // The message joins the exception type, the text from
                                // jm.fwd(12418) and the exception message.
                                mesh.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, ex.GetType() + jm.fwd(12418) + ex.Message);
                            }

                            // Failed meshes are still updated, stored and returned, keeping the
                            // result the same length as the B-rep list.
                            mesh.Update(entityUpdateMode);
                            partObject.AddEntity(mesh);
                            meshes.Add(mesh);
                        }

                        return meshes;
                    }
                }

                // Reached when there is no part object or the B-rep stage returns null or an empty
                // list.
                return null;
            }
        }
    }
}
