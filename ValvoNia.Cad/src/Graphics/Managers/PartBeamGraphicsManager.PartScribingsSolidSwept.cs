/*
 * Builds the solid graphics for a beam part's scribing toolings in three stages, each made from
 * the previous one: swept faces, then B-rep bodies converted from the swept entities, then meshes
 * converted from the B-rep entities. Each property first checks whether the part object already
 * holds entities under its own GraphicsEntityData key and, when useCache is set, returns those
 * filtered to the matching entity type. Otherwise it builds new entities, registers each one on
 * the part object with AddEntity, and returns them. A cache miss for meshes therefore calls the
 * B-rep getter, which may in turn call the swept getter. A null result means there was no part
 * object or no source to build from.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;

namespace ValvoNia.Cad.Graphics.Managers;

public sealed partial class PartBeamGraphicsManager : PartGraphicsManager
{

    #region Getters / Setters

    /// <summary>
    /// Swept entities use Solid modelling at Medium representation level, and they are the source
    /// for the B-rep stage below.
    /// </summary>
    public List<SweptEntity>? PartScribingsSolidSwept
    {
        get
        {
            if (partObject != null)
            {
                var entityData = new GraphicsEntityData(EntityType.PartScribingTooling, ObjectType, ModellingType.Solid,
                    RepresentationLevel.Medium, DeformationState.Undeformed, EntityDisplayType.Default);

                // The cache is used only when data exists under this key and useCache is set. An
                // empty cached list falls through to a rebuild. Cached entities that are not
                // SweptEntity are dropped, so the returned list can be empty.
                if (partObject.HasData(entityData))
                {
                    if (useCache)
                    {
                        var entities = partObject.GetEntities(entityData);

                        if (entities is {Count: > 0})
                        {
                            var result = new List<SweptEntity>();

                            foreach (var entity in entities)
                            {
                                if (entity is SweptEntity sweptEntity)
                                {
                                    result.Add(sweptEntity);
                                }
                            }

                            return result;
                        }
                    }
                }

                // Rebuild path. It returns null when there are no toolings or no scribings. It
                // returns an empty list when scribings exist but none yields a swept face with
                // outline curves.
                if (toolings is {Count: > 0})
                {
                    var scribings = toolings.Scribings;

                    if (scribings is {Count: > 0})
                    {
                        var entities = new List<SweptEntity>();

                        foreach (var scribing in scribings)
                        {
                            var models = scribing.GetGeometryModels();

                            if (models is {Count: > 0})
                            {
                                foreach (var model in models)
                                {
                                    if (model is SweptFace item)
                                    {
                                        if(item.Face != null)
                                        {
                                            // Faces whose outline has no curves are skipped, so
                                            // they produce no entity.
                                            if (item.Face is {Outline.Curves.Count: > 0})
                                            {
                                                // Metadata is applied in a fixed order: the part's
                                                // metadata at construction, then the profile item's,
                                                // then the scribing's.
                                                var entity = new SweptEntity(entityData, part.Cam3DMetadata);

                                                entity.CopyFrom(profileItem.Cam3DMetadata);
                                                entity.CopyFrom(scribing.Cam3DMetadata);

                                                // The entity is given the result of Clone rather
                                                // than the scribing's own face object.
                                                entity.Geometry = (SweptFace) item.Clone();
                                                entity.Update(entityUpdateMode);

                                                // Registering the entity on the part object is what
                                                // lets a later call with useCache return it from the
                                                // cache branch above.
                                                partObject.AddEntity(entity);

                                                entities.Add(entity);
                                            }
                                        }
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
    /// B-rep entities use High representation level. They are converted one by one from the swept
    /// list, whether that list came from the cache or was rebuilt.
    /// </summary>
    public List<BRepEntity>? PartScribingsSolidBrep
    {
        get
        {
            if (partObject != null)
            {
                var entityData = new GraphicsEntityData(EntityType.PartScribingTooling, ObjectType,
                    ModellingType.Brep, RepresentationLevel.High, DeformationState.Undeformed, EntityDisplayType.Default);

                if (partObject.HasData(entityData))
                {
                    if (useCache)
                    {
                        var entities = partObject.GetEntities(entityData);

                        if (entities is {Count: > 0})
                        {
                            var result = new List<BRepEntity>();

                            foreach (var entity in entities)
                            {
                                if (entity is BRepEntity brepEntity)
                                {
                                    result.Add(brepEntity);
                                }
                            }

                            return result;
                        }
                    }
                }

                // This can rebuild and register swept entities as a side effect when they are not
                // cached.
                var items = PartScribingsSolidSwept;

                if (items is {Count: > 0})
                {
                    var entities = new List<BRepEntity>();

                    // Each swept item yields exactly one B-rep entity, including failed ones, so
                    // the output has as many entries as the input. Failures are recorded on the
                    // entity instead of being thrown.
                    foreach (var item in items)
                    {
                        // ReSharper disable once ConditionIsAlwaysTrueOrFalse
                        var entity = new BRepEntity(entityData, part.Cam3DMetadata);

                        try
                        {
                            if (item != null && !item.HasError)
                            {
                                entity.CopyFrom(item);

                                EyeshotHelper.ToBrep(item, entity);
                            }
                            else
                            {
                                // A null swept item, or one already marked with an error, gets an
                                // InvalidGraphics error and no conversion.
                                entity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message is the exception type name joined directly to its
                            // message with no separator. For example, an InvalidOperationException
                            // with message "x" gives "System.InvalidOperationExceptionx".
                            entity.Error = new GraphicsError(ObjectErrorType.Exception,
                                ex.GetType() + String.Empty + ex.Message);
                        }

                        // Update and AddEntity run for errored entities too, so errors stay on the
                        // part object alongside the good entities.
                        entity.Update(entityUpdateMode);

                        partObject.AddEntity(entity);

                        entities.Add(entity);
                    }

                    return entities;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Mesh entities use Low representation level. They are converted from the B-rep list, which is
    /// the last stage of the chain.
    /// </summary>
    public List<MeshEntity>? PartScribingsSolidMesh
    {
        get
        {
            if (partObject != null)
            {
                var entityData =
                    new GraphicsEntityData(EntityType.PartScribingTooling, ObjectType, ModellingType.Mesh,
                        RepresentationLevel.Low, DeformationState.Undeformed, EntityDisplayType.Default);

                if (partObject.HasData(entityData))
                {
                    if (useCache)
                    {
                        var entities = partObject.GetEntities(entityData);

                        if (entities is {Count: > 0})
                        {
                            var result = new List<MeshEntity>();

                            foreach (var entity in entities)
                            {
                                if (entity is MeshEntity meshEntity)
                                {
                                    result.Add(meshEntity);
                                }
                            }

                            return result;
                        }
                    }
                }

                // This can trigger the B-rep build, and through it the swept build, when those
                // stages are not cached.
                var items = PartScribingsSolidBrep;

                if (items is {Count: > 0})
                {
                    var entities = new List<MeshEntity>();

                    foreach (var item in items)
                    {

                        // ReSharper disable once ConditionIsAlwaysTrueOrFalse
                        var entity = new MeshEntity(entityData, part.Cam3DMetadata);

                        try
                        {
                            // B-rep entities that carry an error from their own conversion are not
                            // meshed. They get InvalidGraphics here, so one swept failure shows up
                            // as an error at every later stage.
                            if (item != null && !item.HasError)
                            {
                                entity.CopyFrom(item);

                                EyeshotHelper.ToMesh(item, entity);
                            }
                            else
                            {
                                entity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The exception text is built the same way as in the B-rep stage, with
                            // the type name and message joined without a separator.
                            entity.Error = new GraphicsError(ObjectErrorType.Exception,
                                ex.GetType() + String.Empty + ex.Message);
                        }

                        // As in the B-rep stage, every input item yields one registered mesh
                        // entity, whether or not its conversion succeeded.
                        entity.Update(entityUpdateMode);

                        partObject.AddEntity(entity);

                        entities.Add(entity);
                    }

                    return entities;
                }

            }

            return null;
        }
    }

    #endregion

}
