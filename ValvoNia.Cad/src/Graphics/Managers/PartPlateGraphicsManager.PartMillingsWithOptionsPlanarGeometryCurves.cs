/*
 * Builds and caches the graphics entities for a plate part's milling toolings at three levels:
 * wire planar curves, extruded solids and B-rep solids. Each getter first forms a
 * GraphicsEntityData key. If the part object already holds data under that key and caching is on,
 * the getter returns the stored entities of the expected type. Otherwise it generates new ones
 * from the tooling millings, layers on metadata, updates each entity and adds it to the part
 * object. The B-rep getter takes its input from the extruded getter, so reading it can also fill
 * the extruded cache, and every getter returns null when the part object is null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Graphics;

using ValvoNia.Cad;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Cam3D.Toolings;
using System.Timers;
using ValvoNia.Cad.Cam3D;
using PlanarEntity = ValvoNia.Cad.Graphics.Entities.PlanarEntity;

namespace ValvoNia.Cad.Graphics.Managers
{
    public sealed partial class PartPlateGraphicsManager : PartGraphicsManager
    {
        #region Fields


        #endregion

        #region Properties

        /// <summary>
        /// Returns planar curve entities for the millings, keyed by wire representation, unknown
        /// deformation state and the manager's current display type, so each display type has its
        /// own cache entry.
        /// </summary>
        public List<PlanarEntity> PartMillingsWithOptionsPlanarGeometryCurves
		{
			get
			{
                if (partObject != null)
				{
                    GraphicsEntityData graphicsEntityData = new GraphicsEntityData(EntityType.PartMillingTooling,
                        ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Unknown, displayType); 

                    if (partObject.HasData(graphicsEntityData) == true)
                    {
                        // When the key is present but useCache is false, control falls through and
                        // regenerates, adding new entities to the part object alongside those it
                        // already holds.
                        if (useCache == true)
                        {
                            List<GraphicsEntity> geometry = partObject.GetEntities(graphicsEntityData);

                            // Cached entities of other types under this key are filtered out, and
                            // a present key with no entities yields null rather than an empty
                            // list.
                            if (geometry != null && geometry.Count > 0)
                            {
                                List<PlanarEntity> list = new List<PlanarEntity>();

                                foreach (var g in geometry)
                                {
                                    if (g is PlanarEntity)
                                    {
                                        list.Add(g as PlanarEntity);
                                    }
                                }

                                return list;
                            }

                            return null;
                        }
                    }                    

                    // Generation needs toolings holding at least one milling; otherwise control
                    // reaches the final return null.
                    if (toolings != null && toolings.Count > 0)
                    {
                        List<PartMilling> millings = toolings.Millings;
                        
                        if (millings != null && millings.Count > 0)
                        {
                            List<PlanarEntity> list = new List<PlanarEntity>();
                            
                            foreach (var m in millings)
                            {
                                // The 0.01 tolerance matches the rounding applied to the contour
                                // below; this getter passes true, true and reverseNegativeView,
                                // whereas the solid getter passes true, false, false.
                                List<Model3D> m3s = m.GetGeometryModels(0.01, true, true, reverseNegativeView);

                                if (m3s != null && m3s.Count > 0)
                                {
                                    foreach (var m3 in m3s)
                                    {
                                        // Only PlanarCurve models become entities; any other model
                                        // type the milling returns is skipped.
                                        if (m3 is PlanarCurve)
                                        {
                                            // Metadata comes from the part in the constructor,
                                            // then is copied from the profile item and finally
                                            // from the milling, in that order.
                                            PlanarEntity entity = new PlanarEntity(graphicsEntityData, part.Cam3DMetadata);
                                            entity.CopyFrom(profileItem.Cam3DMetadata);
                                            entity.CopyFrom(m.Cam3DMetadata);

                                            try
                                            {
                                                PlanarCurve curve = (PlanarCurve)m3;

                                                // A curve without contour curves is not dropped: the
                                                // entity is kept without geometry and with an
                                                // InvalidGeometry error, so callers must check the
                                                // error.
                                                if (curve.Contour != null && curve.Contour.Curves != null && curve.Contour.Curves.Count > 0)
                                                {
                                                    entity.Geometry = curve;
                                                    // Rounds the contour of the assigned curve to 0.01.
                                                    entity.Geometry.Contour.Round(0.01);
                                                }
                                                else
                                                {
                                                    entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                // The error text joins the exception type and
                                                // message with the string from jm.fwd(899).
                                                entity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, string.Concat(e.GetType(), jm.fwd(899), e.Message));
                                            }

                                            // Update and AddEntity run for entities in error too,
                                            // so failures are cached and returned like valid
                                            // entities.
                                            entity.Update(entityUpdateMode);
                                            partObject.AddEntity(entity);

                                            list.Add(entity);
                                        }
                                    }
                                }
                            }

                            // Returns an empty list, not null, when millings exist but none yields
                            // a planar curve.
                            return list;
                        }
                    }
                }

                return null;
			}
		}

        /// <summary>
        /// Returns extruded solid entities, keyed by medium representation, undeformed state and
        /// the default display type, so this key does not change with the current display type.
        /// </summary>
        public List<ExtrudedEntity> PartMillingsSolidExtruded
        {
            get
            {
                if (partObject != null)
                {
                    GraphicsEntityData graphicsEntityData = new GraphicsEntityData(EntityType.PartMillingTooling,
                        ObjectType, ModellingType.Solid, RepresentationLevel.Medium, DeformationState.Undeformed, EntityDisplayType.Default);

                    if (partObject.HasData(graphicsEntityData) == true)
                    {
                        if (useCache == true)
                        {
                            List<GraphicsEntity> geometry = partObject.GetEntities(graphicsEntityData);

                            if (geometry != null && geometry.Count > 0)
                            {
                                List<ExtrudedEntity> list = new List<ExtrudedEntity>();

                                foreach (var g in geometry)
                                {
                                    if (g is ExtrudedEntity)
                                    {
                                        list.Add(g as ExtrudedEntity);
                                    }
                                }

                                return list;
                            }

                            return null;
                        }
                    }

                    if (toolings != null && toolings.Count > 0)
                    {
                        List<PartMilling> millings = toolings.Millings;

                        if (millings != null && millings.Count > 0)
                        {
                            List<ExtrudedEntity> list = new List<ExtrudedEntity>();

                            foreach (var m in millings)
                            {
                                // Millings are asked for models with the reverse-view flags off,
                                // so this output does not depend on reverseNegativeView.
                                List<Model3D> m3s = m.GetGeometryModels(0.01, true, false, false);

                                if (m3s != null && m3s.Count > 0)
                                {
                                    foreach (var m3 in m3s)
                                    {
                                        if (m3 is ExtrudedFace)
                                        {
                                            ExtrudedFace face = (ExtrudedFace)m3;

                                            // Faces lacking outline curves are dropped without an
                                            // error entity, so the list can be shorter than the
                                            // number of extruded faces.
                                            if (face.Face != null && face.Face.Outline != null
                                                && face.Face.Outline.Curves != null && face.Face.Outline.Curves.Count > 0)
                                            {
                                                ExtrudedEntity entity = new ExtrudedEntity(graphicsEntityData, part.Cam3DMetadata);
                                                entity.CopyFrom(profileItem.Cam3DMetadata);
                                                entity.CopyFrom(m.Cam3DMetadata);
                                                // The entity stores a clone of the face, not the
                                                // face object the milling returned.
                                                entity.Geometry = (ExtrudedFace)face.Clone();
                                                entity.Update(entityUpdateMode);
                                                partObject.AddEntity(entity);

                                                list.Add(entity);
                                            }
                                        }
                                    }
                                }
                            }

                            // As with curves, an empty list comes back when millings exist but no
                            // face qualifies.
                            return list;
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Returns B-rep entities at high representation, built from the extruded entities rather
        /// than directly from the millings.
        /// </summary>
        public List<BRepEntity> PartMillingsSolidBrep
        {
            get
            {
                if (partObject != null)
                {
                    GraphicsEntityData graphicsEntityData = new GraphicsEntityData(EntityType.PartMillingTooling,
                        ObjectType, ModellingType.Brep, RepresentationLevel.High, DeformationState.Undeformed, EntityDisplayType.Default); 

                    if (partObject.HasData(graphicsEntityData) == true)
                    {
                        if (useCache == true)
                        {
                            List<GraphicsEntity> geometry = partObject.GetEntities(graphicsEntityData);

                            if (geometry != null && geometry.Count > 0)
                            {
                                List<BRepEntity> list = new List<BRepEntity>();

                                foreach (var g in geometry)
                                {
                                    if (g is BRepEntity)
                                    {
                                        list.Add(g as BRepEntity);
                                    }
                                }

                                return list;
                            }

                            return null;
                        }
                    }

                    // Reading this property may itself generate extruded entities and add them to
                    // the part object, or return cached ones, before any conversion happens.
                    List<ExtrudedEntity> entities = PartMillingsSolidExtruded;

                    if (entities != null && entities.Count > 0)
                    {
                        List<BRepEntity> list = new List<BRepEntity>();

                        foreach (var e in entities)
                        {
                            // One B-rep entity is made per extruded entity, including null or
                            // erroring ones; for example three extruded entities with one in error
                            // give three B-rep entities, one carrying InvalidGraphics.
                            BRepEntity entity = new BRepEntity(graphicsEntityData, part.Cam3DMetadata);

                            try
                            {
                                if (e != null && e.HasError == false)
                                {
                                    // Data is copied from the extruded entity first, then
                                    // EyeshotHelper.ToBrep fills the B-rep from that same extruded
                                    // entity.
                                    entity.CopyFrom(e);
                                    EyeshotHelper.ToBrep(e, entity);
                                }
                                else
                                {
                                    entity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                }
                            }
                            catch (Exception ee)
                            {
                                // The error text joins the exception type and message with the
                                // string from jm.fwd(823).
                                entity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, string.Concat(ee.GetType(), jm.fwd(823), ee.Message));
                            }

                            // As in the other getters, entities in error are still updated, cached
                            // and returned.
                            entity.Update(entityUpdateMode);
                            partObject.AddEntity(entity);

                            list.Add(entity);
                        }

                        return list;
                    }
                }

                // Null also results when the extruded getter gives null or an empty list, since no
                // B-rep entities can be built then.
                return null;
            }
        }



        #endregion
    }
}
