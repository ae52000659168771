/*
 * Builds or fetches the graphics entities for a plate part's chamfer toolings (as meshes) and
 * marking toolings (as planar text curves, in two variants). All three properties follow one
 * pattern. A GraphicsEntityData key is built, and if partObject already holds data for it and
 * useCache is set, the stored entities of the right type are returned. If that store is empty, an
 * error entity is recorded and an empty list is returned. Otherwise the entities are generated
 * from the source, updated with entityUpdateMode and added to partObject, so a later cached call
 * finds them. Null comes back when partObject is null or the source is null or empty.
 */
using devDept.Eyeshot.Translators;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Geometry.Model;
using System;
using System.Collections.Generic;
using Text=ValvoNia.Cad.Geometry.Model.Text;

namespace ValvoNia.Cad.Graphics.Managers
{
    public sealed partial class PartPlateGraphicsManager : PartGraphicsManager
    {
        /// <summary>
        /// Mesh entities for the chamfer toolings, converted one by one from PartChamfersSolidBrep;
        /// returns null when partObject is null or there are no chamfers, otherwise one entity per
        /// chamfer.
        /// </summary>
        public List<MeshEntity> PartChamfersSolidMesh
        {
            get
            {
                if(partObject != null)
                {
                    // The same key serves for the cache lookup and for every entity created below,
                    // so what is stored here is exactly what a later HasData/GetEntities call with
                    // this key finds.
                    var data = new GraphicsEntityData(EntityType.PartChamferTooling, ObjectType, ModellingType.Mesh, RepresentationLevel.Low, DeformationState.Undeformed, EntityDisplayType.Default);

                    if (partObject.HasData(data))
                    {
                        // With useCache off the stored entities are ignored even when data exists,
                        // and fresh entities are generated and added to partObject again.
                        if (useCache)
                        {
                            var entities = partObject.GetEntities(data);
                            // A non-empty store is filtered by type, so entities under this key
                            // that are not MeshEntity are left out of the result.
                            if(entities != null && entities.Count > 0)
                            {
                                var list = new List<MeshEntity>();
                                foreach(var entity in entities)
                                {
                                    if(entity is MeshEntity)
                                    {
                                        list.Add(entity as MeshEntity);
                                    }
                                }
                                
                                return list;
                            }
                            else
                            {
                                var list = new List<MeshEntity>();

                                // Data is registered for the key but no entities came back, so an
                                // entity carrying InvalidGraphics is stored to record the failure;
                                // it is not put in the returned list, which stays empty.
                                var error = new MeshEntity(data, part.Cam3DMetadata);
                                error.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);

                                partObject.AddEntity(error);

                                return list;
                            }
                        }
                    }
                    
                    // Read once into a local so the brep list is fetched a single time for the
                    // whole loop.
                    var chamfers = PartChamfersSolidBrep;
                    if(chamfers != null)
                    {
                        if(chamfers.Count > 0)
                        {
                            var currentList = new List<MeshEntity>();
                            foreach (var chamfer in chamfers)
                            {
                                // An entity is created for every element, including null or failed
                                // chamfers, so the returned list has as many entries as chamfers
                                // and bad ones carry an Error instead of a mesh.
                                var entity = new MeshEntity(data, part.Cam3DMetadata);
                                try
                                {
                                    if (chamfer != null)
                                    {
                                        if(!chamfer.HasError)
                                        {
                                            // Metadata is copied from the brep chamfer before its
                                            // geometry is converted into this entity by
                                            // EyeshotHelper.ToMesh.
                                            entity.CopyFrom(chamfer);

                                            EyeshotHelper.ToMesh(chamfer, entity, true);
                                        }
                                        else
                                        {
                                            // A chamfer whose brep already reports an error is not
                                            // meshed; the failure is carried over as
                                            // InvalidGraphics.
                                            entity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                                        }
                                    }
                                    else
                                    {
                                        entity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Any exception during copy or meshing is captured in the
                                    // entity rather than thrown, with text of the form "type -
                                    // message", for example "System.InvalidOperationException - "
                                    // followed by the exception's message.
                                    entity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, ex.GetType().ToString() + " - " + ex.Message);
                                }
                                // Every entity, failed or not, is updated with the manager's mode
                                // and then registered under the key before being returned.
                                entity.Update(entityUpdateMode);
                                partObject.AddEntity(entity);
                                
                                currentList.Add(entity);
                            }
                            return currentList;
                        }
                    }
                }
                return null;
            }
        }
        
        /// <summary>
        /// Planar text entities for the marking toolings, keyed as undeformed with the default
        /// display type; returns null when partObject or toolings are missing or there are no
        /// markings, and an empty list when no marking yields Text geometry.
        /// </summary>
        public List<PlanarTextEntity> PartMarkingsGeometryCurves
        {
            get
            {
                if(partObject != null)
                {
                    var data = new GraphicsEntityData(EntityType.PartMarkingTooling, ObjectType, ModellingType.Curves, RepresentationLevel.Low, DeformationState.Undeformed, EntityDisplayType.Default);

                    if (partObject.HasData(data))
                    {
                        // As with the chamfers, useCache off regenerates the entities and adds
                        // them to partObject even when the key already has data.
                        if (useCache)
                        {
                            var entities = partObject.GetEntities(data);
                            // Only PlanarTextEntity items from the store are returned; anything
                            // else under the key is skipped.
                            if(entities != null && entities.Count > 0)
                            {
                                var list = new List<PlanarTextEntity>();
                                foreach(var entity in entities)
                                {
                                    if(entity is PlanarTextEntity)
                                    {
                                        list.Add(entity as PlanarTextEntity);
                                    }
                                }
                                
                                return list;
                            }
                            else
                            {
                                var list = new List<PlanarTextEntity>();

                                // An empty store for a registered key is recorded by storing an
                                // InvalidGraphics text entity, while the caller gets an empty
                                // list.
                                var error = new PlanarTextEntity(data, part.Cam3DMetadata);
                                error.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);

                                partObject.AddEntity(error);

                                return list;
                            }
                        }
                    }
                    
                    // The null-conditional makes the comparison false when toolings is null, so a
                    // missing tooling collection falls through to the null return.
                    if (toolings?.Count > 0)
                    {
                        var markings = toolings.Markings;
                        if(markings != null)
                        {
                            if(markings.Count > 0)
                            {
                                var currentList = new List<PlanarTextEntity>();
                                foreach (var marking in markings)
                                {
                                    // Each marking yields its own geometry collection; this
                                    // variant passes false for the last two arguments, where the
                                    // planar variant below passes true and reverseNegativeView.
                                    var collection = marking.GetGeometryModels(0.01d, true, false, false);
                                    
                                    if(collection != null)
                                    {
                                        if(collection.Count > 0)
                                        {
                                            foreach(var curve in collection)
                                            {
                                                // Only Text items become entities, so the result can
                                                // be shorter than the collection and is empty when
                                                // no marking produces text.
                                                if(curve is Text)
                                                {   
                                                    // The entity starts with the part's metadata, then
                                                    // the profile item's and the marking's are copied
                                                    // into it, in that order, with the marking's applied
                                                    // last.
                                                    var entity = new PlanarTextEntity(data, part.Cam3DMetadata);
                                                    
                                                    entity.CopyFrom(profileItem.Cam3DMetadata);

                                                    entity.CopyFrom(marking.Cam3DMetadata);
                                                    try
                                                    {
                                                        var text = curve as Text;
                                                        // Text with a null or empty label is kept as an
                                                        // entity, but with InvalidGeometry instead of
                                                        // geometry.
                                                        if(!string.IsNullOrEmpty(text.Label))
                                                        {
                                                            entity.Geometry = text;
                                                        }
                                                        else
                                                        {
                                                            entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        // Exceptions are stored on the entity as "type -
                                                        // message" so one bad marking does not stop the loop
                                                        // over the others.
                                                        entity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, ex.GetType().ToString() + " - " + ex.Message);
                                                    }
                                                    entity.Update(entityUpdateMode);
                                                    // Registered under the key so a later call with
                                                    // useCache on returns these entities from the store.
                                                    partObject.AddEntity(entity);
                                                    
                                                    currentList.Add(entity);
                                                }
                                            }
                                        }
                                    }
                                }
                                return currentList;
                            }
                        }
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Same construction as PartMarkingsGeometryCurves, but its key uses
        /// DeformationState.Unknown and the manager's displayType, so its entities are looked up
        /// and stored under a key that differs from the undeformed default one.
        /// </summary>
        public List<PlanarTextEntity> PartMarkingsPlanarGeometryCurves
        {
            get
            {
                if(partObject != null)
                {
                    // The displayType field is read each time the property is evaluated, so the
                    // key depends on the display type current at that moment.
                    var data = new GraphicsEntityData(EntityType.PartMarkingTooling, ObjectType, ModellingType.Curves, RepresentationLevel.Low, DeformationState.Unknown, displayType);

                    if (partObject.HasData(data))
                    {
                        if (useCache)
                        {
                            var entities = partObject.GetEntities(data);
                            // Cached entities are filtered to PlanarTextEntity exactly as in the
                            // other marking property.
                            if(entities != null && entities.Count > 0)
                            {
                                var list = new List<PlanarTextEntity>();
                                foreach(var entity in entities)
                                {
                                    if(entity is PlanarTextEntity)
                                    {
                                        list.Add(entity as PlanarTextEntity);
                                    }
                                }
                                
                                return list;
                            }
                            else
                            {
                                var list = new List<PlanarTextEntity>();

                                // An InvalidGraphics entity is stored when the key has data but
                                // the store returns none, and the caller receives an empty list.
                                var error = new PlanarTextEntity(data, part.Cam3DMetadata);
                                error.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);

                                partObject.AddEntity(error);

                                return list;
                            }
                        }
                    }
                    
                    // Null or empty toolings skip generation and lead to the null return below.
                    if (toolings?.Count > 0)
                    {
                        var markings = toolings.Markings;
                        if(markings != null)
                        {
                            if(markings.Count > 0)
                            {
                                var currentList = new List<PlanarTextEntity>();
                                foreach (var marking in markings)
                                {
                                    // Passes true and the manager's reverseNegativeView flag as
                                    // the last two arguments, which is where this planar variant's
                                    // geometry request differs from the other marking property.
                                    var collection = marking.GetGeometryModels(0.01d, true, true, reverseNegativeView);
                                    
                                    if(collection != null)
                                    {
                                        if(collection.Count > 0)
                                        {
                                            foreach(var curve in collection)
                                            {
                                                if(curve is Text)
                                                {   
                                                    var entity = new PlanarTextEntity(data, part.Cam3DMetadata);
                                                    
                                                    entity.CopyFrom(profileItem.Cam3DMetadata);

                                                    entity.CopyFrom(marking.Cam3DMetadata);
                                                    try
                                                    {
                                                        var text = curve as Text;
                                                        // A blank label gives InvalidGeometry; the entity is
                                                        // still updated, stored and returned.
                                                        if(!string.IsNullOrEmpty(text.Label))
                                                        {
                                                            entity.Geometry = text;
                                                        }
                                                        else
                                                        {
                                                            entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        // Errors are kept per entity in "type - message"
                                                        // form, so the remaining text items and markings are
                                                        // still processed.
                                                        entity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, ex.GetType().ToString() + " - " + ex.Message);
                                                    }
                                                    entity.Update(entityUpdateMode);
                                                    partObject.AddEntity(entity);
                                                    
                                                    currentList.Add(entity);
                                                }
                                            }
                                        }
                                    }
                                }
                                // The list holds only the entities built in this call, including
                                // those with errors, and not any entities stored earlier under the
                                // same key.
                                return currentList;
                            }
                        }
                    }
                }
                return null;
            }
        }
    }
}
