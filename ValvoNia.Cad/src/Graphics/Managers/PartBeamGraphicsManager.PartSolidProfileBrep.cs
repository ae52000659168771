/*
 * Builds the solid shapes of a beam part as a chain of cached getters: a brep of the uncut
 * extruded profile section, a brep with macro solids and half-plane cuts applied to it, a brep
 * with holes applied on top of that, and a coarse mesh converted from the cut brep. Each getter
 * forms a GraphicsEntityData key from EntityType.PartSolid, the object type and its own modelling
 * type and representation level. It then either returns or seeds a cached entity on partObject, or
 * builds a new one from the getter below it. Failures do not leave a getter through its own
 * exception handling; they are recorded on the returned entity's Error. A getter whose source is
 * null or in error marks itself InvalidGraphics. All four getters read the shared fields
 * partObject, useCache, part, profileItem and entityUpdateMode.
 */
using SX;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Graphics.Managers
{
    /// <summary>
    ///box is extruded from a profile along a line
    /// </summary> 
    public sealed partial class PartBeamGraphicsManager : PartGraphicsManager
    {
        /// <summary>
        /// Returns the RawHigh brep of the uncut profile solid, or null when there is no
        /// partObject. With useCache on and an entry present, that entry is returned without
        /// rebuilding. Otherwise ProfileSectionSolidExtruded is converted and the result stored.
        /// </summary>
        public BRepEntity PartSolidProfileBrep
        {
            get
            {
                if (partObject == null)
                {
                    return null;
                }
                // The level and modelling type form part of the cache key; the four getters here
                // use RawHigh, VeryLow, Low and Medium, so each asks for a different key.
                const RepresentationLevel representationLevel = RepresentationLevel.RawHigh;
                const ModellingType modellingType = ModellingType.Brep;
                {
                    GraphicsEntityData graphicsEntityData = new GraphicsEntityData(
                        EntityType.PartSolid,
                        ObjectType,
                        modellingType,
                        representationLevel,
                        DeformationState.Undeformed,
                        EntityDisplayType.Default);
                    // HasData alone does not mean a cache hit: the stored list is consulted only
                    // when useCache is also set, and with useCache off the entity is rebuilt even
                    // if data exists.
                    if (partObject.HasData(graphicsEntityData))
                    {
                        if (useCache)
                        {
                            {
                                GraphicsEntity tmpGraphicsEntity = partObject.GetEntities(
                                    graphicsEntityData)?.FirstOrDefault();
                                // A matching entry is returned as it is, including any Error it
                                // carries; the as cast yields null if the stored entity is not a
                                // BRepEntity.
                                if (tmpGraphicsEntity != null)
                                {
                                    return tmpGraphicsEntity as BRepEntity;
                                }
                                // HasData reported data but no entity came back. A placeholder is
                                // therefore created and stored under the key, given the profile
                                // item's metadata and marked InvalidGraphics. If GetEntities then
                                // finds it, later cached calls return this placeholder instead of
                                // rebuilding.
                                tmpGraphicsEntity = new BRepEntity(graphicsEntityData, part.Cam3DMetadata);
                                partObject.AddEntity(tmpGraphicsEntity);
                                tmpGraphicsEntity.CopyFrom(profileItem.Cam3DMetadata);
                                tmpGraphicsEntity.Error = new GraphicsError(
                                    ObjectErrorType.InvalidGraphics,
                                    string.Empty);
                                return tmpGraphicsEntity as BRepEntity;
                            }
                        }
                    }
                    // Reached on a cache miss or with caching off: a new entity is made from the
                    // part's metadata and filled from the extruded section below.
                    var graphic = new BRepEntity(graphicsEntityData, part.Cam3DMetadata);
                    try
                    {
                        ExtrudedEntity extrudedGraphicsEntity = ProfileSectionSolidExtruded;
                        if (extrudedGraphicsEntity != null)
                        {
                            // An extruded source that carries an error is not converted; the brep
                            // only takes on the InvalidGraphics state, with an empty message.
                            if (!extrudedGraphicsEntity.HasError)
                            {
                                // CopyFrom runs first to take over the source's data, then ToBrep
                                // writes the converted geometry into graphic.
                                graphic.CopyFrom(extrudedGraphicsEntity);
                                EyeshotHelper.ToBrep(extrudedGraphicsEntity, graphic);
                            }
                            else
                            {
                                graphic.Error = new GraphicsError(
                                        ObjectErrorType.InvalidGraphics,
                                        string.Empty);
                            }
                        }
                        else
                        {
                            graphic.Error = new GraphicsError(
                                    ObjectErrorType.InvalidGraphics,
                                    string.Empty);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Any exception during the fetch or conversion is kept as an Exception
                        // error whose message joins type and text, for example
                        // System.ArgumentException:bad value, and the entity is still updated and
                        // stored.
                        graphic.Error = new GraphicsError(ObjectErrorType.Exception, $"{ex.GetType()}:{ex.Message}");
                    }

                    // Update and AddEntity run on every path past the cache check, so an entity in
                    // error is also stored and returned; with useCache off each call stores a
                    // newly built entity again.
                    graphic.Update(entityUpdateMode);
                    partObject.AddEntity(graphic);
                    return graphic;
                }
            }
        }

        /// <summary>
        /// Gets the part solid profile with cuts mesh.
        /// </summary>
        public MeshEntity PartSolidProfileWithCutsMesh
        {
            get
            {
                if (partObject == null)
                {
                    return null;
                }
                // VeryLow with Mesh is the key for this getter, the only one here that produces a
                // MeshEntity rather than a brep.
                const RepresentationLevel representationLevel = RepresentationLevel.VeryLow;
                const ModellingType modellingType = ModellingType.Mesh;
                {
                    GraphicsEntityData graphicsEntityData = new GraphicsEntityData(
                        EntityType.PartSolid,
                        ObjectType,
                        modellingType,
                        representationLevel,
                        DeformationState.Undeformed,
                        EntityDisplayType.Default);
                    if (partObject.HasData(graphicsEntityData))
                    {
                        if (useCache)
                        {
                            {
                                GraphicsEntity tmpGraphicsEntity = partObject.GetEntities(
                                    graphicsEntityData)?.FirstOrDefault();
                                if (tmpGraphicsEntity != null)
                                {
                                    return tmpGraphicsEntity as MeshEntity;
                                }
                                tmpGraphicsEntity = new MeshEntity(graphicsEntityData, part.Cam3DMetadata);
                                partObject.AddEntity(tmpGraphicsEntity);
                                tmpGraphicsEntity.CopyFrom(profileItem.Cam3DMetadata);
                                tmpGraphicsEntity.Error = new GraphicsError(
                                    ObjectErrorType.InvalidGraphics,
                                    string.Empty);
                                return tmpGraphicsEntity as MeshEntity;
                            }
                        }
                    }
                    var graphic = new MeshEntity(graphicsEntityData, part.Cam3DMetadata);
                    try
                    {
                        // The mesh is made from the cut brep, not from the holes brep, so holes
                        // applied by PartSolidProfileWithCutsAndHolesBrep do not appear in it.
                        // Fetching the cut brep may in turn build PartSolidProfileBrep.
                        PartBeamGraphicsManager solidManager = this;
                        BRepEntity tmpGraphicsEntity = solidManager.PartSolidProfileWithCutsBrep;
                        if (tmpGraphicsEntity != null)
                        {
                            if (!tmpGraphicsEntity.HasError)
                            {
                                graphic.CopyFrom(tmpGraphicsEntity);
                                // As in the brep getters, CopyFrom precedes the conversion; ToMesh
                                // receives true as its third argument.
                                EyeshotHelper.ToMesh(tmpGraphicsEntity, graphic, true);
                            }
                            else
                            {
                                graphic.Error = new GraphicsError(
                                    ObjectErrorType.InvalidGraphics,
                                    string.Empty);
                            }
                        }
                        else
                        {
                            graphic.Error = new GraphicsError(
                                ObjectErrorType.InvalidGraphics,
                                string.Empty);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        graphic.Error = new GraphicsError(ObjectErrorType.Exception, $"{ex.GetType()}:{ex.Message}");
                    }

                    graphic.Update(entityUpdateMode);
                    partObject.AddEntity(graphic);
                    return graphic;
                }
            }
        }

        /// <summary>
        /// Returns the Low brep: the uncut profile brep with macro solids removed and then cut by
        /// half planes. Requesting it also requests PartSolidProfileBrep, so a cold call builds and
        /// stores both under their own keys.
        /// </summary>
        public BRepEntity PartSolidProfileWithCutsBrep
        {
            get
            {
                if (partObject == null)
                {
                    return null;
                }
                const RepresentationLevel representationLevel = RepresentationLevel.Low;
                const ModellingType modellingType = ModellingType.Brep;
                {
                    GraphicsEntityData graphicsEntityData = new GraphicsEntityData(
                        EntityType.PartSolid,
                        ObjectType,
                        modellingType,
                        representationLevel,
                        DeformationState.Undeformed,
                        EntityDisplayType.Default);
                    if (partObject.HasData(graphicsEntityData))
                    {
                        if (useCache)
                        {
                            {
                                GraphicsEntity tmpGraphicsEntity = partObject.GetEntities(
                                    graphicsEntityData)?.FirstOrDefault();
                                if (tmpGraphicsEntity != null)
                                {
                                    return tmpGraphicsEntity as BRepEntity;
                                }
                                
                                tmpGraphicsEntity = new BRepEntity(graphicsEntityData, part.Cam3DMetadata);
                                partObject.AddEntity(tmpGraphicsEntity);
                                tmpGraphicsEntity.CopyFrom(profileItem.Cam3DMetadata);
                                tmpGraphicsEntity.Error = new GraphicsError(
                                    ObjectErrorType.InvalidGraphics,
                                    string.Empty);
                                return tmpGraphicsEntity as BRepEntity;
                            }
                        }
                    }
                    var graphic = new BRepEntity(graphicsEntityData, part.Cam3DMetadata);
                    try
                    {
                        BRepEntity tmpGraphicsEntity = PartSolidProfileBrep;
                        if (tmpGraphicsEntity != null)
                        {
                            if (!tmpGraphicsEntity.HasError)
                            {
                                graphic.CopyFrom(tmpGraphicsEntity);
                                // After CopyFrom, Entity is set from the source explicitly, so the
                                // removal and cut steps start from the uncut profile geometry.
                                // When both lists are empty, graphic keeps that geometry
                                // unchanged.
                                graphic.Entity = tmpGraphicsEntity.Entity;
                                // Both lists are fetched before either operation runs. Macro
                                // removal comes first and the half-plane cut acts on its result,
                                // so swapping the two blocks would change which object CutBy
                                // receives.
                                var tmpRemoveEntitiesBrep = PartMacrosSolidBrep;
                                var tmpCutsHalfPlane = PartCutsHalfPlane;
                                // A null or empty list skips its step. RemoveEntities and CutBy
                                // each return an object that replaces graphic, and that returned
                                // object is what gets Update and AddEntity at the end.
                                if (tmpRemoveEntitiesBrep != null && tmpRemoveEntitiesBrep.Count > 0)
                                {
                                    // In IsModeDebugTech mode both operations take an extra
                                    // argument 30; otherwise the overloads without it are called.
                                    if (!Variables.IsModeDebugTech)
                                    {
                                        graphic = EyeshotHelper.RemoveEntities(graphic, tmpRemoveEntitiesBrep);
                                    }
                                    else
                                    {
                                        graphic = EyeshotHelper.RemoveEntities(graphic, tmpRemoveEntitiesBrep, 30);
                                    }
                                }
                                if (tmpCutsHalfPlane != null && tmpCutsHalfPlane.Count > 0)
                                {
                                    if (!Variables.IsModeDebugTech)
                                    {
                                        graphic = EyeshotHelper.CutBy(graphic, tmpCutsHalfPlane);
                                    }
                                    else
                                    {
                                        graphic = EyeshotHelper.CutBy(graphic, tmpCutsHalfPlane, 30);
                                    }
                                }
                            }
                            else
                            {
                                graphic.Error = new GraphicsError(
                                    ObjectErrorType.InvalidGraphics,
                                    string.Empty);
                            }
                        }
                        else
                        {
                            graphic.Error = new GraphicsError(
                                ObjectErrorType.InvalidGraphics,
                                string.Empty);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // If RemoveEntities or CutBy throws, graphic still refers to the last
                        // value assigned, so the error lands on the entity as it was before the
                        // failing step.
                        graphic.Error = new GraphicsError(ObjectErrorType.Exception, $"{ex.GetType()}:{ex.Message}");
                    }

                    graphic.Update(entityUpdateMode);
                    partObject.AddEntity(graphic);
                    return graphic;
                }
            }
        }

        /// <summary>
        /// Returns the Medium brep: the cut brep with the solids from PartHolesWithOptionsSolidBrep
        /// removed. A cold call can build this brep, the cut brep and the uncut brep in one go,
        /// each stored under its own key.
        /// </summary>
        public BRepEntity PartSolidProfileWithCutsAndHolesBrep
        {
            get
            {
                if (partObject == null)
                {
                    return null;
                }
                const RepresentationLevel representationLevel = RepresentationLevel.Medium;
                const ModellingType modellingType = ModellingType.Brep;
                {
                    GraphicsEntityData graphicsEntityData = new GraphicsEntityData(
                        EntityType.PartSolid,
                        ObjectType,
                        modellingType,
                        representationLevel,
                        DeformationState.Undeformed,
                        EntityDisplayType.Default);
                    if (partObject.HasData(graphicsEntityData))
                    {
                        if (useCache)
                        {
                            {
                                GraphicsEntity tmpGraphicsEntity = partObject.GetEntities(
                                    graphicsEntityData)?.FirstOrDefault();
                                if (tmpGraphicsEntity != null)
                                {
                                    return tmpGraphicsEntity as BRepEntity;
                                }
                                
                                tmpGraphicsEntity = new BRepEntity(graphicsEntityData, part.Cam3DMetadata);
                                partObject.AddEntity(tmpGraphicsEntity);
                                tmpGraphicsEntity.CopyFrom(profileItem.Cam3DMetadata);
                                tmpGraphicsEntity.Error = new GraphicsError(
                                    ObjectErrorType.InvalidGraphics,
                                    string.Empty);
                                return tmpGraphicsEntity as BRepEntity;
                            }
                        }
                    }
                    var graphic = new BRepEntity(graphicsEntityData, part.Cam3DMetadata);
                    try
                    {
                        // Holes are applied to the already cut solid, so an error in
                        // PartSolidProfileBrep or in the cut step also makes this entity
                        // InvalidGraphics.
                        BRepEntity tmpGraphicsEntity = PartSolidProfileWithCutsBrep;
                        if (tmpGraphicsEntity != null)
                        {
                            if (!tmpGraphicsEntity.HasError)
                            {
                                graphic.CopyFrom(tmpGraphicsEntity);
                                graphic.Entity = tmpGraphicsEntity.Entity;
                                var tmpRemoveEntitiesBrep = PartHolesWithOptionsSolidBrep;
                                if (tmpRemoveEntitiesBrep != null && tmpRemoveEntitiesBrep.Count > 0)
                                {
                                    // This uses the same debug switch as the cut getter: the extra
                                    // argument 30 is passed only in IsModeDebugTech mode.
                                    if (!Variables.IsModeDebugTech)
                                    {
                                        graphic = EyeshotHelper.RemoveEntities(graphic, tmpRemoveEntitiesBrep);
                                    }
                                    else
                                    {
                                        graphic = EyeshotHelper.RemoveEntities(graphic, tmpRemoveEntitiesBrep, 30);
                                    }
                                }
                            }
                            else
                            {
                                graphic.Error = new GraphicsError(
                                    ObjectErrorType.InvalidGraphics,
                                    string.Empty);
                            }
                        }
                        else
                        {
                            graphic.Error = new GraphicsError(
                                ObjectErrorType.InvalidGraphics,
                                string.Empty);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        graphic.Error = new GraphicsError(ObjectErrorType.Exception, $"{ex.GetType()}:{ex.Message}");
                    }

                    // As in the other getters, the possibly replaced graphic is updated, stored
                    // and returned, whether or not it carries an error.
                    graphic.Update(entityUpdateMode);
                    partObject.AddEntity(graphic);
                    return graphic;
                }
            }
        }
    }
}
