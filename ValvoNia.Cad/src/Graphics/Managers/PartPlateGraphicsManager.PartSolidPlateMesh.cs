/*
 * Builds and caches the solid graphics of a plate part as a chain of derived entities.
 * PartSolidPlateBrep turns the extruded profile section into a B-rep, and the mesh, hole-cut and
 * chamfer-cut getters each read that B-rep and derive their own entity from it. Every getter first
 * looks on partObject for an entity keyed by its GraphicsEntityData when useCache is set;
 * otherwise it builds a new entity, catches exceptions into a GraphicsError, updates the entity
 * and adds it to partObject. Reading any derived property can therefore build the base B-rep
 * first.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using static ValvoNia.Cad.Graphics.Managers.PartGraphicsManager;
namespace ValvoNia.Cad.Graphics.Managers
{
    public sealed partial class PartPlateGraphicsManager : PartGraphicsManager
    {
        #region Public


        /// <summary>
        /// IBRepEntity => [Mesh]
        /// </summary>
        public MeshEntity PartSolidPlateMesh
        {
            // Returns null only when partObject is null; in every other case a MeshEntity comes
            // back, either from the cache or newly built, and a failure shows only in its Error.
            get
            {
                if (partObject != null)
                {
                    // The four getters use keys that differ only in ModellingType and
                    // RepresentationLevel: Mesh/RawLow here, Brep with RawHigh, Medium or Low
                    // below. Each entity is therefore cached apart.
                    var DataType = new GraphicsEntityData(EntityType.PartSolid, this.ObjectType, ModellingType.Mesh, RepresentationLevel.RawLow, DeformationState.Undeformed, EntityDisplayType.Default);
                    // Both conditions must hold for reuse. With useCache false, the mesh is
                    // rebuilt on every read and added to partObject again.
                    if (partObject.HasData(DataType) && useCache)
                    {
                        var entities = partObject.GetEntities(DataType);
                        var entity = entities?.FirstOrDefault();
                        if (entity != null)
                        {
                            // The as cast yields null, with no rebuild, if the entity stored under
                            // this key is not a MeshEntity.
                            return entity as MeshEntity;
                        }
                    }
                    // The model is created before the try block so that the catch can attach an
                    // error to it and still return it.
                    var model = new MeshEntity(DataType, part.Cam3DMetadata);
                    try
                    {
                        var PartSolidPlateBrep = this.PartSolidPlateBrep;
                        if (PartSolidPlateBrep != null)
                        {
                            if (PartSolidPlateBrep.HasError == false)
                            {
                                // CopyFrom runs first, then ToMesh converts the B-rep into this
                                // same model instance rather than into a new object.
                                model.CopyFrom(PartSolidPlateBrep);

                                EyeshotHelper.ToMesh(PartSolidPlateBrep, model);
                            }
                            else
                            {
                                // A source that exists but carries an error and a missing source
                                // both give InvalidGraphics, so callers cannot tell these two
                                // cases apart from the error type.
                                model.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                            }
                        }
                        else
                        {
                            model.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                        }
                    }
                    catch (Exception e)
                    {
                        // The message joins the exception type and its text, for example
                        // "System.InvalidOperationException: " followed by e.Message.
                        model.Error = new GraphicsError(ObjectErrorType.InternalError, e.GetType() + ": " + e.Message);
                    }
                    // Update and AddEntity run on every path, errors included. A failed entity is
                    // stored as well, and a later cached read returns it instead of trying again.
                    model.Update(entityUpdateMode);
                    partObject.AddEntity(model);
                    return model;
                }
                return null;
            }
        }

        /// <summary>
        /// Base B-rep of the plate, and the shared source for the mesh, hole and chamfer getters.
        /// It follows the same cache, build and store pattern as the mesh getter.
        /// </summary>
        public BRepEntity PartSolidPlateBrep
        {
            get
            {
                if (partObject != null)
                {
                    var DataType = new GraphicsEntityData(EntityType.PartSolid, this.ObjectType, ModellingType.Brep, RepresentationLevel.RawHigh, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (partObject.HasData(DataType) && useCache)
                    {
                        var entities = partObject.GetEntities(DataType);
                        var entity = entities?.FirstOrDefault();
                        if (entity != null)
                        {
                            return entity as BRepEntity;
                        }
                    }
                    var model = new BRepEntity(DataType, part.Cam3DMetadata);
                    try
                    {
                        // The extruded profile section is the only input here. Its own failure
                        // shows up as HasError or null, and either case becomes InvalidGraphics on
                        // this entity.
                        var ProfileSectionSolidExtruded = this.ProfileSectionSolidExtruded;
                        if (ProfileSectionSolidExtruded != null)
                        {
                            if (ProfileSectionSolidExtruded.HasError == false)
                            {
                                // As in the mesh getter, CopyFrom comes before the conversion,
                                // which fills this same model.
                                model.CopyFrom(ProfileSectionSolidExtruded);

                                EyeshotHelper.ToBrep(ProfileSectionSolidExtruded, model); //3. Convert ExtrudedEntity ==> BRepEntity                       
                            }
                            else
                            {
                                model.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                            }
                        }
                        else
                        {
                            model.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                        }
                    }
                    catch (Exception e)
                    {
                        model.Error = new GraphicsError(ObjectErrorType.InternalError, e.GetType() + ": " + e.Message);
                    }
                    model.Update(entityUpdateMode);
                    partObject.AddEntity(model);
                    return model;
                }
                return null;
            }
        }

        /// <summary>
        /// Plate B-rep with holes subtracted, cached under RepresentationLevel.Medium.
        /// </summary>
        public BRepEntity PartSolidPlateHolesBrep
        {
            get
            {
                if (partObject != null)
                {
                    var DataType = new GraphicsEntityData(EntityType.PartSolid, this.ObjectType, ModellingType.Brep, RepresentationLevel.Medium, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (partObject.HasData(DataType) && useCache)
                    {
                        var entities = partObject.GetEntities(DataType);
                        var entity = entities?.FirstOrDefault();
                        if (entity != null)
                        {
                            return entity as BRepEntity;
                        }
                    }
                    var model = new BRepEntity(DataType, part.Cam3DMetadata);
                    try
                    {
                        var PartSolidPlateBrep = this.PartSolidPlateBrep;
                        if (PartSolidPlateBrep != null)
                        {
                            if (PartSolidPlateBrep.HasError == false)
                            {
                                // The base B-rep is copied first. If there are no holes, the
                                // result is just this copy, and it is stored under its own key.
                                model.CopyFrom(PartSolidPlateBrep);

                                // PartHolesWithOptionsSolidBrep is read only after the base B-rep
                                // is known to be valid. An exception while fetching it is also
                                // caught below.
                                var PartHolesSolidBrepList = PartHolesWithOptionsSolidBrep;
                                // An empty or null hole list skips the boolean step, so a plate
                                // without holes costs no subtraction.
                                if (PartHolesSolidBrepList != null && PartHolesSolidBrepList.Count > 0)
                                {
                                    // Debug-tech mode passes timeout 30 instead of 0; the holes
                                    // themselves are the same in both branches.
                                    if (Variables.IsModeDebugTech == false)
                                        model = EyeshotHelper.RemoveEntities(model, PartHolesSolidBrepList, 0); // 1. Boolean Subtracting with holes                                    
                                    else
                                        model = EyeshotHelper.RemoveEntities(model, PartHolesSolidBrepList, 30); // 1. Boolean Subtracting with holes                                    
                                }
                            }
                            else
                            {
                                model.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                            }
                        }
                        else
                        {
                            model.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                        }
                    }
                    catch (Exception e)
                    {
                        // RemoveEntities reassigns model. An exception thrown inside it lands the
                        // error on the copied model created above, not on a partial result.
                        model.Error = new GraphicsError(ObjectErrorType.InternalError, e.GetType() + ": " + e.Message);
                    }
                    // Whatever object model holds at this point, either the copy or the result of
                    // RemoveEntities, is the one that is updated, cached and returned.
                    model.Update(entityUpdateMode);
                    partObject.AddEntity(model);
                    return model;
                }
                return null;
            }
        }

        /// <summary>
        /// Plate B-rep with chamfer solids subtracted, cached under RepresentationLevel.Low. It is
        /// built from the base B-rep alone, so it never includes the hole cuts of
        /// PartSolidPlateHolesBrep.
        /// </summary>
        public BRepEntity PartSolidPlateWithChamfersBrep
        {
            get
            {
                if (partObject != null)
                {
                    var DataType = new GraphicsEntityData(EntityType.PartSolid, this.ObjectType, ModellingType.Brep, RepresentationLevel.Low, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (partObject.HasData(DataType) && useCache)
                    {
                        var entities = partObject.GetEntities(DataType);
                        var entity = entities?.FirstOrDefault();
                        if (entity != null)
                        {
                            return entity as BRepEntity;
                        }
                    }
                    var model = new BRepEntity(DataType, part.Cam3DMetadata);
                    try
                    {
                        var PartSolidPlateBrep = this.PartSolidPlateBrep;
                        if (PartSolidPlateBrep != null)
                        {
                            if (PartSolidPlateBrep.HasError == false)
                            {
                                model.CopyFrom(PartSolidPlateBrep);

                                // PartChamfersSolidBrep supplies the chamfer solids. As with the
                                // holes, a null or empty list leaves the model as a plain copy of
                                // the base B-rep.
                                var ChamfersSolidBrepList = PartChamfersSolidBrep;
                                if (ChamfersSolidBrepList != null && ChamfersSolidBrepList.Count > 0)
                                {
                                    // The same debug-tech switch as for the holes picks the value
                                    // passed to RemoveEntities, 0 normally and 30 in debug-tech
                                    // mode.
                                    if (Variables.IsModeDebugTech == false)
                                        model = EyeshotHelper.RemoveEntities(model, ChamfersSolidBrepList, 0);
                                    else
                                        model = EyeshotHelper.RemoveEntities(model, ChamfersSolidBrepList, 30);
                                }
                            }
                            else
                            {
                                model.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                            }
                        }
                        else
                        {
                            model.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                        }
                    }
                    catch (Exception e)
                    {
                        model.Error = new GraphicsError(ObjectErrorType.InternalError, e.GetType() + ": " + e.Message);
                    }
                    // This is the same ending as the other getters: the entity is stored even when
                    // it carries an error.
                    model.Update(entityUpdateMode);
                    partObject.AddEntity(model);
                    return model;
                }
                return null;
            }
        }
        #endregion Public
    }
}
