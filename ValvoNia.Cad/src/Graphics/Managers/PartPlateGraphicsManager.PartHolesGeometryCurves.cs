/*
 * Builds, caches and returns the planar curve entities for a plate part's holes, in two variants
 * that differ only in their metadata key and in the flags passed when hole geometry is generated.
 * Each getter first looks for entities already stored on partObject under its key and returns
 * those when useCache is set. Otherwise it asks every hole in toolings.Holes for geometry models,
 * wraps each PlanarCurve in a PlanarEntity carrying part, profile and hole metadata, stores it on
 * partObject and returns it. Both read the shared fields partObject, useCache, toolings,
 * profileItem, part and entityUpdateMode, and both return null when there is no part object or no
 * holes.
 */
using System;
using System.Collections.Generic;

using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;

namespace ValvoNia.Cad.Graphics.Managers
{
    /// <summary>
    /// Graphics Manager St3d 3d Part (Plate)
    /// </summary>
    public sealed partial class PartPlateGraphicsManager : PartGraphicsManager
    {
        /// <summary>
        /// Curves de l'enreignetat planar amb els tralladrats amb coordenades de GCode
        /// </summary>
        public List<PlanarEntity> PartHolesGeometryCurves
        {
            // The key uses the Undeformed state and the Default display type, so these entities
            // are stored apart from those of PartHolesPlanarGeometryCurves, which uses Unknown and
            // displayType.
            get
            {
                if(partObject!=null)
                {
                    // The same key is used to look up stored entities and to tag every new entity,
                    // so what this getter stores is what it later finds.
                    GraphicsEntityData metadataPieces=new GraphicsEntityData(EntityType.PartHoleTooling,ObjectType,ModellingType.Curves,RepresentationLevel.Wire,DeformationState.Undeformed,EntityDisplayType.Default);

                    if(partObject.HasData(metadataPieces))
                    {
                        // When useCache is false the stored entities are ignored and control falls
                        // through to regeneration, which adds newly built entities to partObject
                        // again.
                        if(useCache)
                        {
                            List<PlanarEntity> itemsCache=new List<PlanarEntity>();

                            List<GraphicsEntity> entitys=partObject.GetEntities(metadataPieces);

                            // Only PlanarEntity instances are returned and other entity kinds
                            // under the same key are skipped, so the result can be empty even when
                            // entities exist.
                            if(entitys!=null&&entitys.Count>0)
                            {
                                foreach(var item in entitys)
                                {
                                    if(item is PlanarEntity)
                                    {
                                        itemsCache.Add(item as PlanarEntity);
                                    }
                                }
                                return itemsCache;
                            }else
                            {
                                List<PlanarEntity> itemsEmpty=new List<PlanarEntity>();

                                // When the key exists but no entities come back, an entity flagged
                                // InvalidGraphics is added to partObject, while the caller still
                                // gets an empty list rather than null.
                                PlanarEntity solidInvalid=new PlanarEntity(metadataPieces,part.Cam3DMetadata);
                                solidInvalid.Error=new GraphicsError(ObjectErrorType.InvalidGraphics,cds.fwd(9063));

                                partObject.AddEntity(solidInvalid);

                                return itemsEmpty;
                            }
                        }
                    }
                    // Reached when nothing is stored under the key or caching is off; with no
                    // toolings or no holes the getter ends at the final return of null.
                    if(toolings!=null&&toolings.Count>0)
                    {
                        List<PartHole> holes=toolings.Holes;

                        if(holes!=null&&holes.Count>0)
                        {
                            List<PlanarEntity> items_3=new List<PlanarEntity>();

                            foreach(var item in holes)
                            {
                                // Requests models at a tolerance of 0.01 with the first flag true
                                // and the last two false; the planar variant passes true and
                                // reverseNegativeView for those two instead.
                                var records=item.GetGeometryModels(0.01,true,false,false);

                                if(records!=null&&records.Count>0)
                                {
                                    foreach(var record in records)
                                    {
                                        // Records that are not PlanarCurve are ignored, so one
                                        // hole may add zero, one or several entities; for example,
                                        // one hole giving two planar records and another giving
                                        // none yields a list of two.
                                        if(record is PlanarCurve)
                                        {
                                            PlanarEntity item_1=new PlanarEntity(metadataPieces,part.Cam3DMetadata);
                                            
                                            // Profile metadata is copied before hole metadata, so
                                            // the hole's values are applied last.
                                            item_1.CopyFrom(profileItem.Cam3DMetadata);
                                            item_1.CopyFrom(item.Cam3DMetadata);
                                                    
                                            try
                                            {
                                                PlanarCurve planarGeometry=record as PlanarCurve;

                                                // A null contour, or one with a null or empty Curves
                                                // list, leaves Geometry unassigned and marks the
                                                // entity InvalidGeometry with an empty message.
                                                if(planarGeometry.Contour!=null&&planarGeometry.Contour.Curves?.Count>0)
                                                {
                                                    item_1.Geometry=planarGeometry;
                                                    // Rounds the assigned contour at 0.01, the same
                                                    // tolerance used when the geometry was requested.
                                                    item_1.Geometry.Contour.Round(0.01);
                                                }else
                                                {             
                                                    item_1.Error=new GraphicsError(ObjectErrorType.InvalidGeometry,"");
                                                }
                                            }
                                            catch(Exception e)
                                            {
                                                // An exception thrown while assigning or rounding is
                                                // recorded on the entity as ComputingError, holding
                                                // the exception type and message, instead of
                                                // propagating to the caller.
                                                item_1.Error=new GraphicsError(ObjectErrorType.ComputingError,e.GetType()+"\n"+e.Message);
                                            }
                                            // Update, storage and return happen for valid and
                                            // failed entities alike, so callers must check Error
                                            // on each item.
                                            item_1.Update(entityUpdateMode);

                                            partObject.AddEntity(item_1);

                                            items_3.Add(item_1);
                                        }
                                    }
                                }
                            }
                            // Holes that produced no PlanarCurve give an empty list here, not
                            // null.
                            return items_3;
                        }
                    }
                }
                // Null means there was no part object, or no toolings or holes to build from.
                return null;
            }
        }

        /// <summary>
        /// Curves de l'enreignetat planar amb els tralladrats amb coordenades del mirall Tooling 0,0
        /// </summary>
        public List<PlanarEntity> PartHolesPlanarGeometryCurves
        {
            // Follows the same flow as PartHolesGeometryCurves, but its key uses
            // DeformationState.Unknown and the manager's displayType.
            get
            {
                if(partObject!=null)
                {
                    GraphicsEntityData metadataPieces=new GraphicsEntityData(EntityType.PartHoleTooling,ObjectType,ModellingType.Curves,RepresentationLevel.Wire,DeformationState.Unknown,displayType);

                    if(partObject.HasData(metadataPieces))
                    {
                        if(useCache)
                        {
                            List<PlanarEntity> itemsCache=new List<PlanarEntity>();

                            List<GraphicsEntity> entitys=partObject.GetEntities(metadataPieces);

                            if(entitys!=null&&entitys.Count>0)
                            {
                                foreach(var item in entitys)
                                {
                                    if(item is PlanarEntity)
                                    {
                                        itemsCache.Add(item as PlanarEntity);
                                    }
                                }
                                return itemsCache;
                            }else
                            {
                                List<PlanarEntity> itemsEmpty=new List<PlanarEntity>();

                                // An existing key with no stored entities again records an
                                // InvalidGraphics entity and returns an empty list.
                                PlanarEntity solidInvalid=new PlanarEntity(metadataPieces,part.Cam3DMetadata);
                                solidInvalid.Error=new GraphicsError(ObjectErrorType.InvalidGraphics,cds.fwd(9063));

                                partObject.AddEntity(solidInvalid);

                                return itemsEmpty;
                            }
                        }
                    }
                    if(toolings!=null&&toolings.Count>0)
                    {
                        List<PartHole> holes=toolings.Holes;

                        if(holes!=null&&holes.Count>0)
                        {
                            List<PlanarEntity> items_3=new List<PlanarEntity>();

                            foreach(var item in holes)
                            {
                                // The third flag is true here and the fourth follows
                                // reverseNegativeView, so this geometry can differ from the other
                                // getter's for the same hole.
                                var records=item.GetGeometryModels(0.01,true,true,reverseNegativeView);

                                if(records!=null&&records.Count>0)
                                {
                                    foreach(var record in records)
                                    {
                                        if(record is PlanarCurve)
                                        {
                                            PlanarEntity item_1=new PlanarEntity(metadataPieces,part.Cam3DMetadata);
                                            
                                            // Profile metadata is applied first and hole metadata
                                            // second, matching the other getter.
                                            item_1.CopyFrom(profileItem.Cam3DMetadata);
                                            item_1.CopyFrom(item.Cam3DMetadata);
                                                    
                                            try
                                            {
                                                PlanarCurve planarGeometry=record as PlanarCurve;

                                                if(planarGeometry.Contour!=null&&planarGeometry.Contour.Curves?.Count>0)
                                                {
                                                    item_1.Geometry=planarGeometry;
                                                    // Rounding uses the same 0.01 tolerance as the
                                                    // geometry request.
                                                    item_1.Geometry.Contour.Round(0.01);
                                                }else
                                                {             
                                                    item_1.Error=new GraphicsError(ObjectErrorType.InvalidGeometry,"");
                                                }
                                            }
                                            catch(Exception e)
                                            {
                                                // Computing failures stay on the entity, whose
                                                // message joins the exception type and message.
                                                item_1.Error=new GraphicsError(ObjectErrorType.ComputingError,e.GetType()+(jm.fwd(15236))+e.Message);
                                            }
                                            // Failed entities are updated, stored and returned
                                            // together with valid ones.
                                            item_1.Update(entityUpdateMode);

                                            partObject.AddEntity(item_1);

                                            items_3.Add(item_1);
                                        }
                                    }
                                }
                            }
                            // An empty list here means holes existed but none gave planar curves.
                            return items_3;
                        }
                    }
                }
                return null;
            }
        }
    }
}
