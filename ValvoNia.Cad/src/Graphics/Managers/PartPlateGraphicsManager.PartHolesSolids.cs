/*
 * Builds graphics entities for a plate part's hole toolings at three levels of detail and stores
 * each one on the part object. The solid list comes from each hole's 3D geometries. The B-rep list
 * is converted from that solid list, and the mesh list from the B-rep list, so reading the mesh
 * property runs the whole chain. Each property first looks on the part object for entities already
 * stored under its own key and, when useCache is set, returns those instead of rebuilding.
 * Failures inside the per-geometry and per-entity conversion become errors on single entities
 * rather than exceptions, so every input entry still yields one output entry.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Graphics.Managers
{
    public sealed partial class PartPlateGraphicsManager : PartGraphicsManager
    {
        /// <summary>
        /// Returns the medium-level solid entities for the part's holes, or null when there is no
        /// part object, no toolings or no holes.
        /// </summary>
        public List<SolidEntity> PartHolesSolids
        {
            get
            {
                if (partObject is object)
                {
                    // entityData is both the lookup key on the part object and the descriptor each
                    // new entity is built with, so cached and freshly built entities share one
                    // key.
                    GraphicsEntityData entityData = new GraphicsEntityData(EntityType.PartHoleTooling, ObjectType, ModellingType.Solid, RepresentationLevel.Medium, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (partObject.HasData(entityData))
                    {
                        // Stored data is reused only when useCache is set; otherwise the entities
                        // are rebuilt below and added to the part object again.
                        if (useCache)
                        {


                            List<GraphicsEntity> entities = partObject.GetEntities(entityData);
                            if (entities is object && entities.Count > 0)
                            {
                                List<SolidEntity> solids = new List<SolidEntity>();
                                // Only SolidEntity entries under the key are returned; any other
                                // entity type stored there is skipped.
                                foreach (GraphicsEntity currentEntity in entities)
                                    if (currentEntity is SolidEntity)
                                    {
                                        solids.Add((SolidEntity)currentEntity);
                                    }
                                return solids;
                            }
                            // The key is registered but holds no entities: an ExtrudedEntity
                            // flagged InvalidGraphics is stored and an empty list, not null, is
                            // returned.
                            List<SolidEntity> emptySolids = new List<SolidEntity>();
                            ExtrudedEntity errorEntity = new ExtrudedEntity(entityData, part.Cam3DMetadata);
                            errorEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                            partObject.AddEntity(errorEntity);
                            return emptySolids;
                        }

                    }


                    // A null or empty tooling list or hole list skips the build and ends in the
                    // null return at the bottom.
                    var toolings = this.toolings; if (toolings is object && toolings.Count > 0)
                    {
                        var partHoles = toolings.Holes; if (partHoles is object && partHoles.Count > 0)
                        {
                            List<SolidEntity> holesSolids = new List<SolidEntity>();

                            // A hole may give several geometries and each geometry gets its own
                            // entity, so two holes with one and two geometries give three
                            // entities.
                            foreach (var item in partHoles)
                            {
                                var holesGeos = item.GetGeometries3D(); if (holesGeos is object && holesGeos.Count > 0)
                                {
                                    foreach (Model3D model3D in holesGeos)
                                    {
                                        // This default lets the catch block flag an entity if a
                                        // later constructor throws. For a geometry type that
                                        // matches none of the branches it is the result: an
                                        // ExtrudedEntity with no geometry and no error.
                                        SolidEntity holeEntity = new ExtrudedEntity(entityData, part.Cam3DMetadata);
                                        try
                                        {
                                            if (model3D is ExtrudedFace)
                                            {
                                                holeEntity = new ExtrudedEntity(entityData, part.Cam3DMetadata);
                                                // Metadata is copied from the profile item first and
                                                // from the hole second, and the same order is used
                                                // in every branch.
                                                holeEntity.CopyFrom(profileItem.Cam3DMetadata);
                                                holeEntity.CopyFrom(item.Cam3DMetadata);
                                                // With the null-conditional chain, a missing Outline
                                                // or Curves makes the count null and the comparison
                                                // false, so the face is flagged InvalidGeometry
                                                // instead of throwing.
                                                var extruedGeo = (ExtrudedFace)model3D; if ((extruedGeo.Face is object) && (extruedGeo.Face?.Outline?.Curves?.Count > 0))
                                                {
                                                    holeEntity.Geometry = (ExtrudedFace)extruedGeo.Clone();
                                                }
                                                else
                                                {
                                                    holeEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }
                                            }
                                            else if (model3D is ConeSolid)
                                            {
                                                holeEntity = new ConeEntity(entityData, part.Cam3DMetadata);
                                                holeEntity.CopyFrom(profileItem.Cam3DMetadata);
                                                holeEntity.CopyFrom(item.Cam3DMetadata);
                                                var coneGeo = (ConeSolid)model3D;
                                                // A cone is accepted only with a positive base
                                                // radius and a nonzero direction; a BaseRadius of 0
                                                // gives an InvalidGeometry entity that is still
                                                // stored and returned.
                                                if (coneGeo.BaseRadius > 0 && !coneGeo.Direction.IsZero
                                                 )
                                                {
                                                    holeEntity.Geometry = (ConeSolid)coneGeo.Clone();
                                                }
                                                else
                                                {
                                                    holeEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }

                                            }
                                            else if (model3D is CylinderSolid)
                                            {
                                                holeEntity = new CylinderEntity(entityData, part.Cam3DMetadata);
                                                holeEntity.CopyFrom(profileItem.Cam3DMetadata);
                                                holeEntity.CopyFrom(item.Cam3DMetadata);
                                                var cylinderGeo = (CylinderSolid)model3D;
                                                // A cylinder needs a positive Radius and a nonzero
                                                // Direction, the same test the spring branch
                                                // applies.
                                                if (cylinderGeo.Radius > 0 && !cylinderGeo.Direction.IsZero
                                                 )
                                                {
                                                    holeEntity.Geometry = (CylinderSolid)cylinderGeo.Clone();
                                                }
                                                else
                                                {
                                                    holeEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }

                                            }
                                            else if (model3D is SpringSolid)
                                            {
                                                holeEntity = new SpringEntity(entityData, part.Cam3DMetadata);
                                                holeEntity.CopyFrom(profileItem.Cam3DMetadata);
                                                holeEntity.CopyFrom(item.Cam3DMetadata);
                                                var springGeo = (SpringSolid)model3D;
                                                if (springGeo.Radius > 0 && !springGeo.Direction.IsZero
                                                 )
                                                {
                                                    holeEntity.Geometry = (SpringSolid)springGeo.Clone();
                                                }
                                                else
                                                {
                                                    holeEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }

                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            // The exception's type and message are kept on
                                            // whichever entity holeEntity refers to when the throw
                                            // happened, which is the default ExtrudedEntity if the
                                            // branch's constructor threw.
                                            holeEntity.Error = new GraphicsError(ObjectErrorType.GraphicsProcess, $"{e.GetType()}: {e.Message}");
                                        }
                                        // Valid and flagged entities are updated, stored and
                                        // collected alike, so bad geometry stays visible as an
                                        // error entity instead of being dropped.
                                        holeEntity.Update(entityUpdateMode);
                                        partObject.AddEntity(holeEntity);
                                        holesSolids.Add(holeEntity);
                                    }


                                }
                            }
                            // This can be an empty list when holes exist but none returns any
                            // geometry.
                            return holesSolids;
                        }
                    }
                }
                // A null part object, no toolings or no holes all end here with null.
                return null;
            }
        }


        /// <summary>
        /// Returns high-level B-rep entities, one converted from each entity in PartHolesSolids, or
        /// null when that list is null or empty.
        /// </summary>
        public List<BRepEntity> PartHolesSolidBrep
        {
            get
            {
                if (partObject is object)
                {
                    // The key differs from the solid key only in Brep and High, so B-reps and
                    // solids are stored side by side on the same part object.
                    GraphicsEntityData entityData = new GraphicsEntityData(EntityType.PartHoleTooling, ObjectType, ModellingType.Brep, RepresentationLevel.High, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (partObject.HasData(entityData))
                    {
                        if (useCache)
                        {


                            // Only BRepEntity entries under the key are returned.
                            List<GraphicsEntity> entities = partObject.GetEntities(entityData);
                            if (entities is object && entities.Count > 0)
                            {
                                List<BRepEntity> solids = new List<BRepEntity>();
                                foreach (GraphicsEntity currentEntity in entities)
                                    if (currentEntity is BRepEntity)
                                    {
                                        solids.Add((BRepEntity)currentEntity);
                                    }
                                return solids;
                            }
                            // Registered key with no entities: an error BRepEntity is stored and
                            // an empty list is returned, the same as the solid property's cache
                            // path.
                            List<BRepEntity> emptyBreps = new List<BRepEntity>();
                            BRepEntity errorEntity = new BRepEntity(entityData, part.Cam3DMetadata);
                            errorEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                            partObject.AddEntity(errorEntity);
                            return emptyBreps;
                        }

                    }



                    // Reading PartHolesSolids may itself build and store solid entities or return
                    // cached ones, following that property's own useCache rule.
                    var HolesSolids = PartHolesSolids;

                    // A null or empty solid list, including the empty list from the solid cache
                    // error path, gives null here rather than an empty list.
                    if (HolesSolids is object && HolesSolids.Count > 0)
                    {
                        List<BRepEntity> holesSolids = new List<BRepEntity>();

                        foreach (var item in HolesSolids)
                        {
                            var brep = new BRepEntity(entityData, part.Cam3DMetadata);
                            try
                            {
                                // A solid that already carries an error is not converted; its
                                // B-rep gets InvalidGraphics, so the failure carries one entry
                                // forward.
                                if (item is object && !item.HasError)
                                {
                                    // The solid is copied first and then converted by its concrete
                                    // type; a SolidEntity of any other type is copied but no
                                    // ToBrep is called for it.
                                    brep.CopyFrom(item);
                                    if (item is ExtrudedEntity)
                                    {
                                        EyeshotHelper.ToBrep((ExtrudedEntity)item, brep);
                                    }
                                    else if (item is ConeEntity)
                                    {
                                        EyeshotHelper.ToBrep((ConeEntity)item, brep);
                                    }
                                    else if (item is CylinderEntity)
                                    {
                                        EyeshotHelper.ToBrep((CylinderEntity)item, brep);
                                    }
                                    else if (item is SpringEntity)
                                    {
                                        EyeshotHelper.ToBrep((SpringEntity)item, brep);
                                    }
                                }
                                else
                                {
                                    brep.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                }
                            }
                            catch (Exception e)
                            {
                                // Exceptions from the conversion become a GraphicsProcess error on
                                // this B-rep, holding the exception type and message.
                                brep.Error = new GraphicsError(ObjectErrorType.GraphicsProcess, $"{e.GetType()}: {e.Message}");
                            }
                            // Every B-rep, flagged or not, is updated, stored and returned, so the
                            // list has one entry per solid.
                            brep.Update(entityUpdateMode);
                            partObject.AddEntity(brep);
                            holesSolids.Add(brep);
                        }
                        return holesSolids;
                    }
                }
                return null;
            }
        }


        /// <summary>
        /// Returns low-level mesh entities, one built from each entity in PartHolesSolidBrep, or
        /// null when that list is null or empty.
        /// </summary>
        public List<MeshEntity> PartHolesSolidMesh
        {
            get
            {
                if (partObject is object)
                {
                    // Mesh and Low give this property its own key, separate from the solid and
                    // B-rep entries.
                    GraphicsEntityData entityData = new GraphicsEntityData(EntityType.PartHoleTooling, ObjectType, ModellingType.Mesh, RepresentationLevel.Low, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (partObject.HasData(entityData))
                    {
                        if (useCache)
                        {
                            List<GraphicsEntity> entities = partObject.GetEntities(entityData);

                            if (entities is object && entities.Count > 0)
                            {
                                List<MeshEntity> meshs = new List<MeshEntity>();
                                // Only MeshEntity entries under the key are returned.
                                foreach (GraphicsEntity currentEntity in entities)
                                    if (currentEntity is MeshEntity)
                                    {
                                        meshs.Add((MeshEntity)currentEntity);
                                    }
                                return meshs;
                            }
                            // Registered key with no entities: an error MeshEntity is stored and
                            // an empty list is returned.
                            List<MeshEntity> emptyMeshs = new List<MeshEntity>();
                            MeshEntity errorEntity = new MeshEntity(entityData, part.Cam3DMetadata);
                            errorEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                            partObject.AddEntity(errorEntity);
                            return emptyMeshs;
                        }
                    }



                    // Reading PartHolesSolidBrep in turn reads PartHolesSolids, so an uncached
                    // call here builds and stores solids, B-reps and meshes in that order.
                    var HolesSolids = PartHolesSolidBrep;

                    if (HolesSolids is object && HolesSolids.Count > 0)
                    {
                        List<MeshEntity> holesMeshs = new List<MeshEntity>();

                        foreach (var item in HolesSolids)
                        {
                            var mesh = new MeshEntity(entityData, part.Cam3DMetadata);
                            try
                            {
                                // B-reps carrying an error, including those made from failed
                                // solids, give meshes flagged InvalidGraphics instead of being
                                // meshed.
                                if (item is object && !item.HasError)
                                {
                                    mesh.CopyFrom(item);
                                    // Each valid B-rep is copied into the mesh entity and then
                                    // passed to EyeshotHelper.ToMesh with the flag set to true.
                                    EyeshotHelper.ToMesh(item, mesh, true);
                                }
                                else
                                {
                                    mesh.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                }
                            }
                            catch (Exception e)
                            {
                                // Meshing exceptions become a GraphicsProcess error on this mesh,
                                // holding the exception type and message.
                                mesh.Error = new GraphicsError(ObjectErrorType.GraphicsProcess, $"{e.GetType()}: {e.Message}");
                            }
                            // Every mesh, flagged or not, is updated, stored and returned, one per
                            // B-rep.
                            mesh.Update(entityUpdateMode);
                            partObject.AddEntity(mesh);
                            holesMeshs.Add(mesh);
                        }
                        return holesMeshs;
                    }
                }
                // A null part object, or a null or empty B-rep list, ends here with null.
                return null;
            }
        }
    }
}
