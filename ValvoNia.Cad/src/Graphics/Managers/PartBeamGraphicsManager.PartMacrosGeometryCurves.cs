/*
 * Builds and caches the machining geometry of a beam part's macros at three levels: wire curves,
 * extruded solids and B-rep solids. Each getter first makes a GraphicsEntityData key. If
 * partObject already holds data for that key and useCache is set, the getter returns the stored
 * entities filtered by type. Otherwise it turns each macro's geometry models into entities and
 * records failures as entity errors instead of throwing. It then updates each entity with
 * entityUpdateMode and adds it to partObject. The B-rep getter reads PartMacrosSolidExtruded
 * rather than the macros, so it relies on that getter's cache and its results.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;

namespace ValvoNia.Cad.Graphics.Managers
{
    /// <summary>
    ///     Handling the graphics instances for beam parts
    /// </summary>
    public sealed partial class PartBeamGraphicsManager : PartGraphicsManager
    {
        #region Properties


        #endregion

        #region Geometry

        /// <summary>
        ///     Getting the machining curves of the part macros
        /// </summary>
        public List<PlanarEntity> PartMacrosGeometryCurves
        {
            get
            {
                #region Initial checking

                // Without partObject there is nowhere to look up or store entities, so the getter
                // returns null rather than an empty list; callers must handle both.
                if (partObject == null)
                    return null;

                // Validate the object entity's data before proceeding
                var data = new GraphicsEntityData(EntityType.PartMacroTooling, ObjectType, ModellingType.Curves,
                    RepresentationLevel.Wire, DeformationState.Undeformed,  EntityDisplayType.Default);
                // The key combines the tooling entity type, object type, curve modelling, wire
                // level, undeformed state and default display. When useCache is false, this branch
                // does nothing and the geometry is rebuilt and added again.
                if (partObject.HasData(data))
                {
                    if (useCache)
                    {
                        var gems = partObject.GetEntities(data);

                        // Entities stored under the key are returned as they are, with no rebuild
                        // from the current toolings.
                        if(gems != null && gems.Count > 0)
                        {
                            var ges = new List<PlanarEntity>();
                            // Stored entities that are not PlanarEntity are skipped, so the result
                            // can hold fewer items than gems.
                            foreach (var ge in gems)
                            {
                                if (ge is PlanarEntity)
                                {
                                    ges.Add(ge as PlanarEntity);
                                }
                            }

                            return ges;
                        }
                        else
                        {
                            // A key that exists with no entities stores a placeholder marked
                            // InvalidGraphics and returns an empty list, so the caller gets no
                            // curves but an error entity stays recorded.
                            var ges = new List<PlanarEntity>();
                            var gt = new PlanarEntity(data, part.Cam3DMetadata);
                            gt.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                            partObject.AddEntity(gt);

                            return ges;
                        }
                    }
                }

                #endregion

                // Both the tooling collection and its Macros must be non-empty. If toolings has
                // items but Macros is empty, the result is null, not an empty list.
                if (toolings != null && toolings.Count > 0 && toolings.Macros != null && toolings.Macros.Count > 0)
                {
                    var extrudedEntities = new List<PlanarEntity>();
                    foreach (var toolingPolylines in toolings.Macros)
                    {
                        // Each model returned for a macro gives exactly one entity, usable or not,
                        // so the output matches the models one to one.
                        var macroGeometryModels = toolingPolylines.GetGeometryModels(0.01, true, false, false);
                        if (macroGeometryModels != null && macroGeometryModels.Count > 0)
                        {
                            foreach (var macroModel in macroGeometryModels)
                            {
                                // Metadata reaches the entity in a fixed order: the part's through
                                // the constructor, then the profile item's, then the macro's own.
                                var extruded = new PlanarEntity(data, part.Cam3DMetadata);
                                extruded.CopyFrom(profileItem.Cam3DMetadata);
                                extruded.CopyFrom(toolingPolylines.Cam3DMetadata);
                                try
                                {
                                    // Only ExtrudedFace models give curves here; any other model
                                    // type leaves Geometry unset and marks the entity
                                    // InvalidGeometry.
                                    if (macroModel is ExtrudedFace)
                                    {
                                        var temp = (ExtrudedFace)macroModel;
                                        // The face outline must exist and hold at least one curve;
                                        // an empty outline is treated like a wrong model type.
                                        if (temp != null && temp.Face != null && temp.Face.Outline != null && temp.Face.Outline.Curves != null && temp.Face.Outline.Curves.Count > 0)
                                        {
                                            extruded.Geometry = new PlanarCurve();
                                            // The plane is built from a default Point3D and the
                                            // face's Extrusion value.
                                            extruded.Geometry.Plane = new PlanarSurface(new Point3D(), temp.Extrusion);
                                            extruded.Geometry.Curves = new List<Path3D>();
                                            // The outline is cloned before rounding, so
                                            // Round(0.01) works on the copy held by the entity and
                                            // not on the path owned by the macro model.
                                            var temp2 = (Path3D)temp.Face.Outline.Clone();
                                            temp2.Round(0.01);
                                            extruded.Geometry.Curves.Add(temp2);
                                            if (extruded.Geometry.Curves?.Count == 0)
                                            {
                                                extruded.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                                            }
                                            else if (extruded.Geometry.Curves[0].Curves?.Count == 0)
                                            {
                                                // A rounded path whose own Curves list is empty is
                                                // flagged InvalidGeometry, even though the entity
                                                // keeps the Geometry just assigned.
                                                extruded.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                                            }
                                        }
                                        else
                                        {
                                            extruded.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                                        }
                                    }
                                    else
                                    {
                                        extruded.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Any exception is caught and stored as the exception type
                                    // name and message, so one bad macro model does not stop the
                                    // entities that follow.
                                    extruded.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, ex.GetType()?.ToString() + " " + ex.Message);
                                }

                                // Failed entities are also updated, stored under the key and
                                // returned, so a later cached call returns them along with the
                                // good ones.
                                extruded.Update(entityUpdateMode);
                                partObject.AddEntity(extruded);
                                extrudedEntities.Add(extruded);
                            }
                        }
                    }

                    // May be empty if no macro produced any geometry models; in that case
                    // partObject gets nothing under the key.
                    return extrudedEntities;
                }

                return null;
            }
        }

        /// <summary>
        ///     Getting the extruded solids of the part macros
        /// </summary>
        public List<ExtrudedEntity> PartMacrosSolidExtruded
        {
            get
            {
                #region Initial checking

                if (partObject == null)
                    return null;

                // Uses Solid modelling at Medium level, so this cache is separate from the wire
                // curves even though both read the same macros.
                var data = new GraphicsEntityData(EntityType.PartMacroTooling, ObjectType, ModellingType.Solid,
                    RepresentationLevel.Medium, DeformationState.Undeformed,  EntityDisplayType.Default);
                if (partObject.HasData(data))
                {
                    if (useCache)
                    {
                        // Returns the stored entities with no rebuild, keeping only those that are
                        // ExtrudedEntity.
                        var gems = partObject.GetEntities(data);

                        if (gems != null && gems.Count > 0)
                        {
                            var ges = new List<ExtrudedEntity>();
                            foreach (var ge in gems)
                            {
                                if (ge is ExtrudedEntity)
                                {
                                    ges.Add(ge as ExtrudedEntity);
                                }
                            }

                            return ges;
                        }
                        else
                        {
                            var ges = new List<ExtrudedEntity>();
                            // As with the curves, a key with no entities stores an InvalidGraphics
                            // placeholder and returns an empty list.
                            var gt = new ExtrudedEntity(data, part.Cam3DMetadata);
                            gt.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                            partObject.AddEntity(gt);

                            return ges;
                        }
                    }
                }

                #endregion

                if (toolings != null && toolings.Count > 0 && toolings.Macros != null && toolings.Macros.Count > 0)
                {
                    var extrudedEntities = new List<ExtrudedEntity>();
                    foreach (var toolingPolylines in toolings.Macros)
                    {
                        // The same call as the curve path, so both getters work from the same
                        // models for each macro.
                        var macroGeometryModels = toolingPolylines.GetGeometryModels(0.01, true, false, false);
                        if (macroGeometryModels != null && macroGeometryModels.Count > 0)
                        {
                            foreach (var macroModel in macroGeometryModels)
                            {
                                var extruded = new ExtrudedEntity(data, part.Cam3DMetadata);
                                extruded.CopyFrom(profileItem.Cam3DMetadata);
                                extruded.CopyFrom(toolingPolylines.Cam3DMetadata);
                                try
                                {
                                    if (macroModel is ExtrudedFace)
                                    {
                                        var temp = (ExtrudedFace)macroModel;
                                        if (temp != null && temp.Face != null && temp.Face.Outline != null && temp.Face.Outline.Curves != null && temp.Face.Outline.Curves.Count > 0)
                                        {
                                            // The whole extruded face is cloned instead of
                                            // extracting its outline, and no rounding is applied,
                                            // unlike the curve path.
                                            extruded.Geometry = (ExtrudedFace)temp.Clone();
                                        }
                                        else
                                        {
                                            extruded.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                                        }
                                    }
                                    else
                                    {
                                        extruded.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // The exception is stored on the entity; the loop goes on with
                                    // the next model.
                                    extruded.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, ex.GetType()?.ToString() + " " + ex.Message);
                                }

                                // Every entity, including one with an error, is updated, stored in
                                // partObject and returned, so the count matches the geometry
                                // models.
                                extruded.Update(entityUpdateMode);
                                partObject.AddEntity(extruded);
                                extrudedEntities.Add(extruded);
                            }
                        }
                    }

                    return extrudedEntities;
                }

                return null;
            }
        }

        /// <summary>
        ///     Getting the brep solids of the part macros
        /// </summary>
        public List<BRepEntity> PartMacrosSolidBrep
        {
            get
            {
                #region Initial checking

                if (partObject == null)
                    return null;

                // Uses Brep modelling at High level, a third key separate from the curve and
                // extruded caches.
                var data = new GraphicsEntityData(EntityType.PartMacroTooling, ObjectType, ModellingType.Brep, RepresentationLevel.High,
                    DeformationState.Undeformed,  EntityDisplayType.Default);
                if (partObject.HasData(data))
                {
                    if (useCache)
                    {
                        // Returns the stored entities unchanged, keeping only those that are
                        // BRepEntity.
                        var gems = partObject.GetEntities(data);

                        if (gems != null && gems.Count > 0)
                        {
                            var ges = new List<BRepEntity>();
                            foreach (var ge in gems)
                            {
                                if (ge is BRepEntity)
                                {
                                    ges.Add(ge as BRepEntity);
                                }
                            }

                            return ges;
                        }
                        else
                        {
                            var ges = new List<BRepEntity>();
                            // A key with no entities again stores an InvalidGraphics placeholder
                            // and returns an empty list.
                            var gt = new BRepEntity(data, part.Cam3DMetadata);
                            gt.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                            partObject.AddEntity(gt);

                            return ges;
                        }
                    }
                }

                #endregion

                // Reading this property may build and store extruded entities, or return cached
                // ones, and even the InvalidGraphics placeholder path. Null or empty results make
                // this getter return null.
                var extrudeds = this.PartMacrosSolidExtruded;
                if (extrudeds != null && extrudeds.Count > 0)
                {
                    var tbs = new List<BRepEntity>();
                    foreach (var ext in extrudeds)
                    {
                        // One B-rep entity is made for each extruded entity, including ones with
                        // errors, so the two lists stay the same length.
                        var tbs2 = new BRepEntity(data, part.Cam3DMetadata);
                        try
                        {                            
                            // An extruded entity that already has an error is not converted; the
                            // B-rep gets InvalidGraphics, while an exception during conversion
                            // gives InvalidGeometry instead.
                            if (ext != null && !ext.HasError)
                            {
                                // CopyFrom runs before ToBrep so the B-rep takes the extruded
                                // entity's data first; ToBrep then builds the solid into tbs2 from
                                // ext.
                                tbs2.CopyFrom(ext);
                                EyeshotHelper.ToBrep(ext, tbs2);
                            }
                            else
                            {
                                tbs2.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                            }
                        }
                        catch(Exception ex)
                        {
                            tbs2.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, ex.GetType()?.ToString() + " " + ex.Message);
                        }

                        // Updated and stored even when it carries an error, just like the curve
                        // and extruded entities.
                        tbs2.Update(entityUpdateMode);
                        partObject.AddEntity(tbs2);
                        tbs.Add(tbs2);
                    }

                    return tbs;
                }

                return null;
            }
        }
        #endregion
    }
}
