/*
 * Builds the milling tooling graphics of a beam part at three levels, each stored in the part
 * object under its own entity data key. The extruded solid list is made from the milling face
 * outlines, the B-Rep list is converted from that extruded list, and the mesh list is converted
 * from the B-Rep list, so reading the mesh property runs the whole chain. All three share
 * partObject, useCache, part and entityUpdateMode, and follow the same pattern. First they look
 * for stored entities under their key; if none are used, they build new entities and register them
 * in partObject. The result is null when there is no part object or no usable source data.
 */
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Entities;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ValvoNia.Cad.Graphics.Managers
{
    /// <summary>
    /// La classe rappresenta il metodo per realizzare la grafica per un trave.
    /// </summary>
    /// <remarks>
    /// La classe deriva da <see cref="PartGraphicsManager"/>. Ci sono metodi speciali per 
    /// realizzare <see cref="GraphicsEntity"/> dai due tipi di contenitori che appartengono
    /// al <see cref="System.DevDept.Graphics.Model.Item"/>: <b>Blocks</b> ed <b>Entities</b>
    /// </remarks>
    public sealed partial class PartBeamGraphicsManager : PartGraphicsManager
    {


        /// <summary>
        /// Rappresentazione solida estrusa della lavorazione di fresatura del grezzo trave.
        /// </summary>
        /// <remarks>
        /// Il metodo crea la geometria estrusa per la fresatura delle travi. Essendo la lavorazione semplice
        /// si paut creare direttamente una qualsiasi rappresentazione geometrica.
        /// </remarks>
        public List<ExtrudedEntity> PartMillingsSolidExtruded
        {
            get
            {
                // Without a part object there is nowhere to look up or store entities, so null is
                // returned before any key is built.
                if (partObject != null)
                {
                    // The key combines tooling type, this manager's object type, solid modelling,
                    // medium level and undeformed state; B-Rep and mesh use High and Low instead,
                    // so the three lists never share a key.
                    var data = new GraphicsEntityData(
                        EntityType.PartMillingTooling,
                        this.ObjectType,
                        ModellingType.Solid,
                        RepresentationLevel.Medium,
                        DeformationState.Undeformed
                        );
                    // Stored entities are used only when the key is present and useCache is true;
                    // with useCache false the code falls through and builds a new set, which is
                    // added to partObject again.
                    if (partObject.HasData(data))
                    {
                        if (useCache)
                        {
                            var entities = partObject.GetEntities(data);
                            // Only ExtrudedEntity items are kept from what is stored under the
                            // key, so the returned list may be shorter than the stored one, or
                            // empty.
                            if (entities != null && entities.Count > 0)
                            {
                                List<ExtrudedEntity> extrudedEntitiesFromCache = new List<ExtrudedEntity>();
                                foreach (var g in entities)
                                {
                                    if (g is ExtrudedEntity)
                                    {
                                        extrudedEntitiesFromCache.Add(g as ExtrudedEntity);
                                    }
                                }
                                return extrudedEntitiesFromCache;
                            }
                            // When the key is present and caching is on but no entities are
                            // stored, null is returned without rebuilding anything.
                            return null;
                        }
                    }

                    // Achtung: Devo leggere i dati dalla lavorazione senza la profilatura
                    if (toolings != null && toolings.Count > 0)
                    {
                        // Each milling may yield several geometry models, and only ExtrudedFace
                        // models become entities; any other model type is skipped.
                        var millings = toolings.Millings;
                        if (millings != null && millings.Count > 0)
                        {
                            // This list is returned even when no face qualifies, so the caller can
                            // get an empty list rather than null in that case.
                            List<ExtrudedEntity> extrudedEntities = new List<ExtrudedEntity>();
                            foreach (var m in millings)
                            {
                                var toolingModels = m.GetGeometryModels(0.01);
                                if (toolingModels != null && toolingModels.Count > 0)
                                {
                                    foreach (var toolModel in toolingModels)
                                    {
                                        if (toolModel is ExtrudedFace)
                                        {
                                            ExtrudedFace ef = (ExtrudedFace)toolModel;
                                            if (ef.Face != null)
                                            {
                                                // A null Outline or Curves makes the
                                                // null-conditional count null, and the comparison
                                                // with zero is then false, so faces without outline
                                                // curves are skipped.
                                                if (ef.Face?.Outline?.Curves?.Count > 0)
                                                {
                                                    // The entity starts from the part metadata given to
                                                    // its constructor and gets a clone of the face as
                                                    // its geometry.
                                                    ExtrudedEntity extEntity = new ExtrudedEntity(data, part.Cam3DMetadata);
                                                    extEntity.Geometry = (ExtrudedFace)ef.Clone();

                                                    // The entity is registered in partObject under the
                                                    // medium solid key before its metadata is completed,
                                                    // so later lookups with that key can return it.
                                                    partObject.AddEntity(extEntity);
                                                    // Metadata is applied in this order: first the
                                                    // milling, then the profile item, and then Update is
                                                    // called with the manager's update mode.
                                                    extEntity.CopyFrom(m.Cam3DMetadata);
                                                    extEntity.CopyFrom(profileItem.Cam3DMetadata);
                                                    extEntity.Update(entityUpdateMode);
                                                    extrudedEntities.Add(extEntity);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // For example, two millings with one outlined face each give a list of
                            // two entities, and both are also stored in partObject.
                            return extrudedEntities;
                        }
                    }
                }
                // Reached when toolings or millings are null or empty.
                return null;
            }
        }

        /// <summary>
        /// Rappresentazione a superficie B-Rep della lavorazione di fresatura del grezzo trave.
        /// </summary>
        /// <remarks>
        /// Il metodo crea la geometria estrusa per la fresatura delle travi. Essendo la lavorazione semplice
        /// si paut creare direttamente una qualsiasi rappresentazione geometrica.
        /// </remarks>
        public List<BRepEntity> PartMillingsSolidBrep
        {
            get
            {
                if (partObject != null)
                {
                    // The B-Rep list uses the high representation level key and is derived from
                    // the extruded list, not from the toolings directly.
                    var data = new GraphicsEntityData(
                        EntityType.PartMillingTooling,
                        this.ObjectType,
                        ModellingType.Brep,
                        RepresentationLevel.High,
                        DeformationState.Undeformed
                        );
                    if (partObject.HasData(data))
                    {
                        if (useCache)
                        {
                            var entities = partObject.GetEntities(data);
                            if (entities != null && entities.Count > 0)
                            {
                                List<BRepEntity> brepEntitiesFromCache = new List<BRepEntity>();
                                foreach (var g in entities)
                                {
                                    if (g is BRepEntity)
                                    {
                                        brepEntitiesFromCache.Add(g as BRepEntity);
                                    }
                                }
                                return brepEntitiesFromCache;
                            }
                            return null;
                        }
                    }
                    // This runs the extruded getter, which can return its stored entities or build
                    // and register new extruded ones.
                    var extrudedMillings = PartMillingsSolidExtruded;
                    // An empty extruded list is treated like null here, so the B-Rep result is
                    // null rather than empty.
                    if (extrudedMillings != null && extrudedMillings.Count > 0)
                    {
                        List<BRepEntity> entities = new List<BRepEntity>();
                        foreach (var m in extrudedMillings)
                        {
                            // One B-Rep entity is made for each extruded entity, even a faulty
                            // one, so the output count always equals the input count.
                            BRepEntity entity = new BRepEntity(data, part.Cam3DMetadata);
                            try
                            {
                                // A null or already faulty extruded entity is not converted; it is
                                // marked InvalidGraphics instead.
                                if (m != null && !m.HasError)
                                {
                                    entity.CopyFrom(m);
                                    EyeshotHelper.ToBrep(m, entity);
                                }
                                else
                                {
                                    entity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                                }
                            }
                            catch(Exception ex)
                            {
                                // A conversion exception is stored on the entity as an error, with
                                // the exception type name and message, so one bad milling does not
                                // stop the rest of the list.
                                entity.Error = new GraphicsError(ObjectErrorType.ThreadingToBrepException, ex.GetType() + " concerning BREP conversion:" + ex.Message);
                            }
                            // Update, registration and adding to the list also happen for entities
                            // carrying an error, so callers must check HasError on each item.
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
        /// Rappresentazione MESH della lavorazione di fresatura del grezzo trave.
        /// </summary>
        /// <remarks>
        /// Il metodo crea la geometria estrusa per la fresatura delle travi. Essendo la lavorazione semplice
        /// si paut creare direttamente una qualsiasi rappresentazione geometrica.
        /// </remarks>
        public List<MeshEntity> PartMillingsSolidMesh
        {
            get
            {
                if (partObject != null)
                {
                    // The mesh list uses the low level key and is derived from the B-Rep list,
                    // which itself is derived from the extruded list.
                    var data = new GraphicsEntityData(
                        EntityType.PartMillingTooling,
                        this.ObjectType,
                        ModellingType.Mesh,
                        RepresentationLevel.Low,
                        DeformationState.Undeformed
                        );
                    // The cache rules match the other two lists: stored entities are used only
                    // with useCache, and a present key with nothing stored returns null.
                    if (partObject.HasData(data))
                    {
                        if (useCache)
                        {
                            var entities = partObject.GetEntities(data);
                            if (entities != null && entities.Count > 0)
                            {
                                List<MeshEntity> brepEntitiesFromCache = new List<MeshEntity>();
                                foreach (var g in entities)
                                {
                                    if (g is MeshEntity)
                                    {
                                        brepEntitiesFromCache.Add(g as MeshEntity);
                                    }
                                }
                                return brepEntitiesFromCache;
                            }
                            return null;
                        }
                    }
                    // Reading this property can therefore build and register both extruded and
                    // B-Rep entities before any mesh is made.
                    var brepMillings = PartMillingsSolidBrep;
                    if (brepMillings != null && brepMillings.Count > 0)
                    {
                        List<MeshEntity> entities = new List<MeshEntity>();
                        foreach (var m in brepMillings)
                        {
                            MeshEntity entity = new MeshEntity(data, part.Cam3DMetadata);
                            try
                            {
                                if (m != null && !m.HasError)
                                {
                                    entity.CopyFrom(m);
                                    // The B-Rep entity's data is copied first, so the mesh carries
                                    // the same attributes even though its geometry comes from the
                                    // conversion.
                                    EyeshotHelper.ToMesh(m, entity, true);
                                }
                                else
                                {
                                    entity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Mesh failures use the same error type as B-Rep failures, and
                                // only the message text tells them apart.
                                entity.Error = new GraphicsError(ObjectErrorType.ThreadingToBrepException, ex.GetType() + " concerning MESH conversion:" + ex.Message);
                            }
                            // As with B-Rep, every source entity yields one registered mesh
                            // entity, whether or not it carries an error.
                            entity.Update(entityUpdateMode);
                            partObject.AddEntity(entity);
                            entities.Add(entity);
                        }
                        return entities;
                    }
                }
                // Also reached when the B-Rep list is null or empty.
                return null;
            }
        }
    }
}
