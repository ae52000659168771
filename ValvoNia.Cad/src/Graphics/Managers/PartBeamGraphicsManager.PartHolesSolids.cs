/*
 * Builds the graphics entities for a beam part's hole toolings at three levels of detail and
 * registers each one with partObject. Solids come straight from each hole's 3D geometries, B-reps
 * are converted from those solids, and meshes from those B-reps, so asking for meshes pulls the
 * whole chain. Each level first looks in partObject under its own key. When caching is on it
 * returns what is stored, or, if nothing is stored, it adds an error-flagged placeholder and
 * returns an empty list. Entities that fail validation or conversion are still created and kept
 * with an error, so each level yields one entity per item of the level below.
 */
namespace ValvoNia.Cad.Graphics.Managers
{
    using System;
    using System.Collections.Generic;

    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using ValvoNia.Cad.Geometry.Model;
    using ValvoNia.Cad.Graphics.Entities;
    using ValvoNia.Cad.Graphics.Model;

    using EntityType = ValvoNia.Cad.Graphics.EntityType;

    public sealed partial class PartBeamGraphicsManager : PartGraphicsManager
    {
        /// <summary>
        /// Returns null when there is no partObject, no toolings or no holes, and an empty list
        /// when holes exist but none yields geometry. For example, two holes with one and two
        /// geometries produce three entities in hole order, each added to partObject as well as to
        /// the returned list.
        /// </summary>
        public List<SolidEntity>                    PartHolesSolids
        {
            get
            {
                if (partObject != null)
                {
                    // The key for hole solids in partObject is medium representation, undeformed,
                    // default display; the same instance is passed to every entity created below.
                    GraphicsEntityData graphicsEntityData = new GraphicsEntityData(EntityType.PartHoleTooling, ObjectType, ModellingType.Solid, RepresentationLevel.Medium, DeformationState.Undeformed, EntityDisplayType.Default);
                    // Stored entities are reused only when useCache is set; otherwise, even with
                    // stored data, the code falls through and rebuilds from the toolings.
                    if (partObject.HasData(graphicsEntityData))
                    {
                        if (useCache)
                        {
                            List<GraphicsEntity> graphicsEntities = partObject.GetEntities(graphicsEntityData);
                            // Only SolidEntity items are kept, so stored entities of another type
                            // under this key are left out of the result.
                            if (graphicsEntities != null && graphicsEntities.Count > 0)
                            {
                                List<SolidEntity> solidEntities = new List<SolidEntity>();
                                foreach (GraphicsEntity graphicsEntity in graphicsEntities)
                                    if (graphicsEntity is SolidEntity) solidEntities.Add(graphicsEntity as SolidEntity);
                                return solidEntities;
                            }
                            // Data is recorded under the key but no entities came back, so an
                            // ExtrudedEntity flagged InvalidGraphics is stored as a marker and the
                            // caller gets an empty list rather than null.
                            List<SolidEntity> solidEntities1 = new List<SolidEntity>();
                            {
                                // define error indicator
                                ExtrudedEntity indicatorEntity = new ExtrudedEntity(graphicsEntityData, part.Cam3DMetadata);
                                indicatorEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                                // add error indicator entity
                                partObject.AddEntity(indicatorEntity);
                                return solidEntities1;
                            }
                        }
                    }

                    // The null-conditional makes a null toolings compare as false, so it is
                    // skipped just like an empty one.
                    if (toolings?.Count > 0)
                    {
                        List<PartHole> holes = toolings.Holes;
                        if (holes != null && holes.Count > 0)
                        {
                            List<SolidEntity> solidEntities = new List<SolidEntity>();
                            foreach (PartHole hole in holes)
                            {
                                // A hole whose geometry list is null or empty adds nothing, and
                                // the loop moves on to the next hole.
                                List<Model3D> model3Ds = hole.GetGeometries3D();
                                if (model3Ds != null && model3Ds.Count > 0)
                                {
                                    foreach (Model3D model3D in model3Ds)
                                    {
                                        // This first entity is what remains if the model matches
                                        // none of the four types below, or if an exception occurs
                                        // before a branch replaces it; it then carries only the
                                        // part metadata from its constructor and no geometry.
                                        SolidEntity solidEntity = new ExtrudedEntity(graphicsEntityData, part.Cam3DMetadata);

                                        try
                                        {
                                            // Each branch creates the entity type matching the
                                            // model, copies metadata from profileItem and then
                                            // from the hole, checks that the shape is usable, and
                                            // stores a clone rather than the hole's own model
                                            // object.
                                            if (model3D is ExtrudedFace)
                                            {
                                                solidEntity = new ExtrudedEntity(graphicsEntityData, part.Cam3DMetadata);
                                                solidEntity.CopyFrom(profileItem.Cam3DMetadata);
                                                solidEntity.CopyFrom(hole.Cam3DMetadata);
                                                ExtrudedFace extrudedFace3D = (ExtrudedFace)model3D;
                                                Face3D face = extrudedFace3D.Face;
                                                // An extruded face needs an outline with at least
                                                // one curve; a null face, outline or curve list all
                                                // count as no curves and lead to InvalidGeometry.
                                                if (face?.Outline?.Curves?.Count > 0)
                                                {
                                                    solidEntity.Geometry = (ExtrudedFace)extrudedFace3D.Clone();
                                                }
                                                else
                                                {
                                                    solidEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                                                }
                                            }
                                            else if (model3D is ConeSolid)
                                            {
                                                solidEntity = new ConeEntity(graphicsEntityData, part.Cam3DMetadata);
                                                solidEntity.CopyFrom(profileItem.Cam3DMetadata);
                                                solidEntity.CopyFrom(hole.Cam3DMetadata);
                                                ConeSolid solid = (ConeSolid)model3D;
                                                // A cone needs a non-zero axis direction and a
                                                // positive base radius; a zero radius or zero
                                                // direction vector marks the entity InvalidGeometry
                                                // instead of setting geometry.
                                                if (!solid.Direction.IsZero && solid.BaseRadius > 0)
                                                {
                                                    solidEntity.Geometry = (ConeSolid)solid.Clone();
                                                }
                                                else
                                                {
                                                    solidEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                                                }
                                            }
                                            else if (model3D is CylinderSolid)
                                            {
                                                solidEntity = new CylinderEntity(graphicsEntityData, part.Cam3DMetadata);
                                                solidEntity.CopyFrom(profileItem.Cam3DMetadata);
                                                solidEntity.CopyFrom(hole.Cam3DMetadata);
                                                CylinderSolid solid = (CylinderSolid)model3D;
                                                // The cylinder check, like the spring one below,
                                                // uses the same rule as the cone, with Radius in
                                                // place of BaseRadius.
                                                if (!solid.Direction.IsZero && solid.Radius > 0)
                                                {
                                                    solidEntity.Geometry = (CylinderSolid)solid.Clone();
                                                }
                                                else
                                                {
                                                    solidEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                                                }
                                            }
                                            else if (model3D is SpringSolid)
                                            {
                                                solidEntity = new SpringEntity(graphicsEntityData, part.Cam3DMetadata);
                                                solidEntity.CopyFrom(profileItem.Cam3DMetadata);
                                                solidEntity.CopyFrom(hole.Cam3DMetadata);
                                                SpringSolid solid = (SpringSolid)model3D;
                                                if (!solid.Direction.IsZero && solid.Radius > 0)
                                                {
                                                    solidEntity.Geometry = (SpringSolid)solid.Clone();
                                                }
                                                else
                                                {
                                                    solidEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // The error goes on whichever entity solidEntity last
                                            // referred to, so an exception after a branch has
                                            // reassigned it flags the new typed entity; the text
                                            // joins the exception type name and its message.
                                            solidEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, ex.GetType() + ": " + ex.Message);
                                        }

                                        // This runs for valid and flagged entities alike, so a
                                        // failed geometry still becomes an updated, stored and
                                        // returned entity rather than being dropped.
                                        solidEntity.Update(entityUpdateMode);
                                        partObject.AddEntity(solidEntity);
                                        solidEntities.Add(solidEntity);
                                    }
                                }
                            }
                            return solidEntities;
                        }
                    }
                }
                // Null here covers no partObject, no toolings and no holes, which differs from the
                // empty list returned by the cache marker path.
                return null;
            }
        }

        /// <summary>
        /// Returns null when there is no partObject or when PartHolesSolids gives null or an empty
        /// list, including the empty list from its cache marker path; otherwise it returns one
        /// B-rep per solid, in the same order.
        /// </summary>
        public List<BRepEntity>                     PartHolesSolidBrep
        {
            get
            {
                if (partObject != null)
                {
                    // The key has the same shape as the solids' but uses Brep modelling at high
                    // representation level, so B-reps are cached separately from the solids they
                    // come from.
                    GraphicsEntityData graphicsEntityData = new GraphicsEntityData(EntityType.PartHoleTooling, ObjectType, ModellingType.Brep, RepresentationLevel.High, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (partObject.HasData(graphicsEntityData))
                    {
                        // As with solids, cached B-reps are reused only when useCache is set, and
                        // stored data with no entities yields a flagged BRepEntity marker and an
                        // empty list.
                        if (useCache)
                        {
                            List<GraphicsEntity> graphicsEntities = partObject.GetEntities(graphicsEntityData);
                            if (graphicsEntities != null && graphicsEntities.Count > 0)
                            {
                                List<BRepEntity> brepEntities = new List<BRepEntity>();
                                foreach (GraphicsEntity graphicsEntity in graphicsEntities)
                                    if (graphicsEntity is BRepEntity) brepEntities.Add(graphicsEntity as BRepEntity);
                                return brepEntities;
                            }
                            List<BRepEntity> brepEntities1 = new List<BRepEntity>();
                            {
                                BRepEntity indicatorEntity = new BRepEntity(graphicsEntityData, part.Cam3DMetadata);
                                indicatorEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                                partObject.AddEntity(indicatorEntity);
                                return brepEntities1;
                            }
                        }
                    }

                    // Getting the solids may build them and store them in partObject as a side
                    // effect, before any B-rep is created.
                    List<SolidEntity> solidEntities = PartHolesSolids;
                    if (solidEntities != null && solidEntities.Count > 0)
                    {
                        List<BRepEntity> brepEntities = new List<BRepEntity>();
                        foreach (SolidEntity solidEntity in solidEntities)
                        {
                            // The B-rep is created before the checks, so every solid, even a null
                            // or flagged one, maps to exactly one B-rep.
                            BRepEntity brepEntity = new BRepEntity(graphicsEntityData, part.Cam3DMetadata);
                            
                            try
                            {
                                // CopyFrom runs before the conversion call, which then fills
                                // brepEntity from the typed solid; a solid of a type outside the
                                // four listed gets the copy but no conversion and no error.
                                if (solidEntity != null && !solidEntity.HasError)
                                {
                                    brepEntity.CopyFrom(solidEntity);
                                    if (solidEntity is ExtrudedEntity)
                                        EyeshotHelper.ToBrep((ExtrudedEntity)solidEntity, brepEntity);
                                    else if (solidEntity is ConeEntity)
                                        EyeshotHelper.ToBrep((ConeEntity)solidEntity, brepEntity);
                                    else if (solidEntity is CylinderEntity)
                                        EyeshotHelper.ToBrep((CylinderEntity)solidEntity, brepEntity);
                                    else if (solidEntity is SpringEntity)
                                        EyeshotHelper.ToBrep((SpringEntity)solidEntity, brepEntity);
                                }
                                else
                                {
                                    // A null solid or one already carrying an error is not
                                    // converted, and the B-rep is flagged InvalidGraphics, so an
                                    // InvalidGeometry at solid level shows up as InvalidGraphics
                                    // here.
                                    brepEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                                }
                            }
                            catch (Exception ex)
                            {
                                // A conversion exception flags only this B-rep with the exception
                                // type and message, and the loop goes on with the remaining
                                // solids.
                                brepEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, ex.GetType() + ": " + ex.Message);
                            }

                            // Flagged B-reps are also updated, stored and returned, which keeps
                            // the B-rep count equal to the solid count.
                            brepEntity.Update(entityUpdateMode);
                            partObject.AddEntity(brepEntity);
                            brepEntities.Add(brepEntity);

                        }
                        return brepEntities;

                    }
                }
                // Null here covers no partObject and no usable solids from PartHolesSolids.
                return null;
            }
        }

        /// <summary>
        /// Returns null when there is no partObject or when PartHolesSolidBrep yields null or
        /// empty; otherwise one mesh per B-rep in the same order. Without cached data this call
        /// cascades through B-reps and solids, storing entities at all three levels.
        /// </summary>
        public List<MeshEntity>                     PartHolesSolidMesh
        {
            get
            {
                if (partObject != null)
                {
                    // Mesh modelling at low representation level gives the mesh cache its own key,
                    // apart from the solid and B-rep keys.
                    GraphicsEntityData graphicsEntityData = new GraphicsEntityData(EntityType.PartHoleTooling, ObjectType, ModellingType.Mesh, RepresentationLevel.Low, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (partObject.HasData(graphicsEntityData))
                    {
                        // The cache handling matches the other levels, and the marker here is a
                        // MeshEntity flagged InvalidGraphics.
                        if (useCache)
                        {
                            List<GraphicsEntity> graphicsEntities = partObject.GetEntities(graphicsEntityData);
                            if (graphicsEntities != null && graphicsEntities.Count > 0)
                            {
                                List<MeshEntity> MeshEntities = new List<MeshEntity>();
                                foreach (GraphicsEntity graphicsEntity in graphicsEntities)
                                    if (graphicsEntity is MeshEntity) MeshEntities.Add(graphicsEntity as MeshEntity);
                                return MeshEntities;
                            }

                            List<MeshEntity> meshEntities1 = new List<MeshEntity>();
                            {
                                // error indicator
                                MeshEntity indicatorEntity = new MeshEntity(graphicsEntityData, part.Cam3DMetadata);
                                indicatorEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                                partObject.AddEntity(indicatorEntity);
                                return meshEntities1;
                            }
                        }
                    }

                    // Getting the B-reps may in turn build and store both solids and B-reps before
                    // any mesh exists.
                    List<BRepEntity> brepEntities = PartHolesSolidBrep;
                    if (brepEntities != null && brepEntities.Count > 0)
                    {
                        List<MeshEntity> meshEntities = new List<MeshEntity>();
                        foreach (BRepEntity brepEntity in brepEntities)
                        {
                            MeshEntity meshEntity = new MeshEntity(graphicsEntityData, part.Cam3DMetadata);

                            try
                            {
                                // Only error-free B-reps are meshed, and the mesh takes the
                                // B-rep's data via CopyFrom before ToMesh fills it from the B-rep.
                                if (brepEntity != null && !brepEntity.HasError)
                                {
                                    meshEntity.CopyFrom(brepEntity);
                                    EyeshotHelper.ToMesh(brepEntity, meshEntity);
                                }
                                else
                                {
                                    meshEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                                }
                            }
                            catch (Exception ex)
                            {
                                // A meshing exception flags this mesh with the exception type and
                                // message instead of stopping the loop, so later B-reps are still
                                // meshed.
                                meshEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, ex.GetType() + ": " + ex.Message);
                            }

                            // Flagged meshes are stored and returned too, so the mesh list always
                            // has one entry per B-rep.
                            meshEntity.Update(entityUpdateMode);
                            partObject.AddEntity(meshEntity);
                            meshEntities.Add(meshEntity);
                        }
                        return meshEntities;
                    }

                }
                // Null here covers no partObject and no usable B-reps from PartHolesSolidBrep.
                return null;
            }
        }
    }
}
