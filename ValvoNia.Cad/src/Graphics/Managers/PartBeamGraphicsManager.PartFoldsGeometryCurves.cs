/*
 * Builds the graphics entities for a beam part: the fold tooling curves in two keyed variants, the
 * extrusion profile contour and the solid profile mesh. Every getter uses the same flow. It builds
 * a GraphicsEntityData key and, when partObject already holds data for that key and useCache is
 * set, returns what is stored under it. Otherwise it regenerates the entities, calls
 * Update(entityUpdateMode) on each and registers it with partObject.AddEntity under the same key.
 * The getters share partObject, useCache, toolings, part, profileItem and entityUpdateMode. The
 * contour reads ExtrusionGeometryCurves and the mesh reads PartSolidProfileBrep.
 */
using devDept.Geometry;
using Newtonsoft.Json;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Geometry.Model;
using System;
using System.Collections.Generic;
using System.Linq;



namespace ValvoNia.Cad.Graphics.Managers
{
    public sealed partial class PartBeamGraphicsManager : PartGraphicsManager
    {

        /// <summary>
        /// Part déploiement des plis (avec numéro)
        /// </summary>
        public List<PlanarEntity> PartFoldsGeometryCurves
        {
            // Returns null when partObject is null or there are no toolings or folds. Otherwise it
            // returns either the cached entities or one new PlanarEntity for each planar curve of
            // each fold.
            get
            {
                if (partObject != null)
                {

                    // The cache check, the lookup and AddEntity all use this key, so changing any
                    // argument here makes this getter stop seeing previously stored entities.
                    GraphicsEntityData gphEntDatCrv = new GraphicsEntityData(EntityType.PartFoldTooling, ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Undeformed);

                    if (partObject.HasData(gphEntDatCrv))
                    {

                        // With stored data and useCache set, nothing is rebuilt: an empty cache
                        // lookup returns null. With useCache cleared, execution falls through and
                        // regenerates even though data exists.
                        if (useCache)
                        {

                            var cachedObjs = partObject.GetEntities(gphEntDatCrv);
                            if (cachedObjs != null && cachedObjs.Count > 0)
                            {
                                List<PlanarEntity> objs = new List<PlanarEntity>();
                                foreach (var e in cachedObjs)
                                {
                                    // Cached entries that are not PlanarEntity are dropped, so the
                                    // returned list can be shorter than the cached set or even
                                    // empty.
                                    if (e is PlanarEntity)
                                        objs.Add(e as PlanarEntity);
                                }

                                return (objs);
                            }

                            return null;
                        }
                    }

                    // If toolings is null or empty, or it has no folds, control reaches the final
                    // return null.
                    if (toolings?.Count > 0)
                    {
                        var folds = toolings.Folds;
                        if (folds?.Count > 0)
                        {
                            var list = new List<PlanarEntity>();
                            foreach (var fold in folds)
                            {
                                // The 0.01 tolerance matches the rounding applied to each contour
                                // below.
                                var contourItems = fold.GetGeometryModels(0.01, true);

                                if (contourItems != null && contourItems.Count > 0)
                                {

                                    foreach (var item in contourItems)
                                    {

                                        // Only PlanarCurve models produce entities. For example, a
                                        // fold returning three models of which two are PlanarCurve
                                        // yields two entities.
                                        if (item is PlanarCurve)
                                        {
                                            // Metadata is applied in the order part, profile item,
                                            // fold, so the fold's values are copied last.
                                            var graphicsItem = new PlanarEntity(gphEntDatCrv, part.Cam3DMetadata);
                                            graphicsItem.CopyFrom(profileItem.Cam3DMetadata);

                                            graphicsItem.CopyFrom(fold.Cam3DMetadata);

                                            try
                                            {
                                                var curve = item as PlanarCurve;
                                                // A curve with no contour curves still yields an
                                                // entity. It is updated, registered and returned
                                                // with an InvalidGeometry error rather than skipped.
                                                if (curve?.Contour?.Curves?.Count > 0)
                                                {
                                                    graphicsItem.Geometry = curve;

                                                    graphicsItem.Geometry.Contour.Round(0.01); //this is needed to avoid curves deformation on draw

                                                }
                                                else
                                                {
                                                    graphicsItem.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                                                }      
                                            }
                                            catch (Exception ex)
                                            {
                                                // An exception is recorded on this entity only; the
                                                // loop continues with the remaining items and folds.
                                                graphicsItem.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, ex.GetType() + "} " + ex.Message);
                                             }

                                            // Update runs on every entity, including those
                                            // carrying an error, before it is registered.
                                            graphicsItem.Update(entityUpdateMode);

                                            // Registering under gphEntDatCrv is what lets a later
                                            // call with useCache find these entities through
                                            // HasData and GetEntities.
                                            partObject.AddEntity(graphicsItem);

                                            list.Add(graphicsItem);

                                        }
                                    }
                                }
                            }
                            // An empty list, when no fold produced a PlanarCurve, is returned
                            // as-is and differs from the null returned when there are no folds.
                            return (list);
                        }
                    }
                }
                return null;
            }
        }


        /// <summary>
        /// Same flow as PartFoldsGeometryCurves, but its key carries DeformationState.Unknown and
        /// displayType, so its entities are stored and looked up separately from the undeformed
        /// fold curves.
        /// </summary>
        public List<PlanarEntity> PartFoldsPlanarGeometryCurves
        {
            get
            {
                if (partObject != null)
                {

                    GraphicsEntityData gphEntDatCrv = new GraphicsEntityData(EntityType.PartFoldTooling, ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Unknown, displayType);

                    if (partObject.HasData(gphEntDatCrv))
                    {

                        if (useCache)
                        {

                            var cachedObjs = partObject.GetEntities(gphEntDatCrv);
                            if (cachedObjs != null && cachedObjs.Count > 0)
                            {
                                List<PlanarEntity> objs = new List<PlanarEntity>();
                                foreach (var e in cachedObjs)
                                {
                                    if (e is PlanarEntity)
                                        objs.Add(e as PlanarEntity);
                                }

                                return (objs);
                            }

                            return null;
                        }
                    }

                    if (toolings?.Count > 0)
                    {
                        var folds = toolings.Folds;
                        if (folds?.Count > 0)
                        {
                            var list = new List<PlanarEntity>();
                            foreach (var fold in folds)
                            {
                                // Unlike the undeformed variant, folds are queried with two extra
                                // arguments, the second being reverseNegativeView.
                                var contourItems = fold.GetGeometryModels(0.01, true, true, reverseNegativeView);

                                if (contourItems != null && contourItems.Count > 0)
                                {

                                    foreach (var item in contourItems)
                                    {

                                        if (item is PlanarCurve)
                                        {
                                            var graphicsItem = new PlanarEntity(gphEntDatCrv, part.Cam3DMetadata);
                                            graphicsItem.CopyFrom(profileItem.Cam3DMetadata);

                                            graphicsItem.CopyFrom(fold.Cam3DMetadata);

                                            try
                                            {
                                                var curve = item as PlanarCurve;
                                                if (curve?.Contour?.Curves?.Count > 0)
                                                {
                                                    graphicsItem.Geometry = curve;

                                                    graphicsItem.Geometry.Contour.Round(0.01); //this is needed to avoid curves deformation on draw

                                                }
                                                else
                                                {
                                                    graphicsItem.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                graphicsItem.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, ex.GetType() + "} " + ex.Message);
                                            }

                                            graphicsItem.Update(entityUpdateMode);

                                            partObject.AddEntity(graphicsItem);

                                            list.Add(graphicsItem);

                                        }
                                    }
                                }
                            }
                            return (list);
                        }
                    }
                }
                return null;
            }
        }


        /// <summary>
        /// Part extrusion profile contour (without axis)
        /// </summary>
        public PlanarEntity PartSolidProfileExtrusionCurves
        {
            // Returns a single contour entity and never an empty result while partObject is set: a
            // missing cached entity is replaced by a placeholder.
            get
            {
                if (partObject != null)
                {

                    GraphicsEntityData gphEntDatCrv = new GraphicsEntityData(EntityType.PartSolid, ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Undeformed);

                    if (partObject.HasData(gphEntDatCrv))
                    {
                        // On a cache hit the first stored entity is returned. If it is not a
                        // PlanarEntity, the as-cast makes the getter return null.
                        if (useCache)
                        {                                                       
                            var cachedObjs =  partObject.GetEntities(gphEntDatCrv);
                            var gc = cachedObjs?.FirstOrDefault();
                            if (gc != null)
                            {
                                return gc as PlanarEntity;
                            }
                            // When data exists but nothing is stored, a placeholder flagged
                            // InvalidGraphics is registered and returned without being rebuilt or
                            // updated.
                            gc = new PlanarEntity(gphEntDatCrv, part.Cam3DMetadata);

                            {
                                partObject.AddEntity(gc);

                                gc.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);

                                gc.CopyFrom(profileItem.Cam3DMetadata);

                                return gc as PlanarEntity;
                            }
                        }

                    }

                    var ge = new PlanarEntity(gphEntDatCrv, part.Cam3DMetadata);

                     {
                        try
                        {
                            // The source must be non-null, error-free and have geometry; any other
                            // case marks the result InvalidGeometry.
                            var bref = ExtrusionGeometryCurves;
                            if (bref != null && !bref.HasError && bref.HasGeometry)
                            {
                                // CopyFrom runs before the geometry is assigned, so the assignment
                                // of bref.Geometry takes effect after whatever CopyFrom sets.
                                ge.CopyFrom(bref);
                                ge.Geometry = bref.Geometry;
                            }
                            else
                                ge.Error = new GraphicsError(ObjectErrorType.InvalidGeometry);
                        }
                        catch (Exception ex)
                        {
                            // An exception while reading the source is marked InvalidGraphics,
                            // unlike the InvalidGeometry used when the source is unusable.
                            ge.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, ex.GetType() + "} " + ex.Message);
                        }

                        ge.Update(entityUpdateMode);

                        // The new entity is registered under the Undeformed PartSolid curve key,
                        // so a later call with useCache returns it from the cache branch.
                        partObject.AddEntity(ge);

                        return ge;
                    }
                }
                return null;
            }
        }



        /// <summary>
        /// Part solid profile (without hole tools)
        /// </summary>
        public MeshEntity PartSolidProfileMesh
        {
            // Uses the same cache-or-placeholder flow as the contour getter, keyed as a RawLow
            // mesh of the undeformed part solid.
            get
            {
                if (partObject != null)
                {

                    var gdat = new GraphicsEntityData(EntityType.PartSolid, ObjectType, ModellingType.Mesh, RepresentationLevel.RawLow, DeformationState.Undeformed);
                    if (partObject.HasData(gdat))
                    {
                        if (useCache)
                        {
                            var cachedObjs = partObject.GetEntities(gdat);
                            var mc = cachedObjs?.FirstOrDefault();

                            if (mc != null)
                            {
                                return mc as MeshEntity;
                            }

                            // When data exists but no entity is stored, this placeholder carries
                            // InvalidGraphics and profile metadata and is returned without
                            // meshing.
                            mc = new MeshEntity(gdat, part.Cam3DMetadata);


                            {

                                mc.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);

                                partObject.AddEntity(mc);

                                mc.CopyFrom(profileItem.Cam3DMetadata);


                                return mc as MeshEntity;
                            }
                        }

                    }

                    var m = new MeshEntity(gdat, part.Cam3DMetadata);

                    {
                        try
                        {
                            // Only null and HasError are checked here; unlike the contour getter,
                            // HasGeometry is not tested before meshing.
                            var bref = PartSolidProfileBrep;
                            if (bref != null && !bref.HasError)
                            {
                                m.CopyFrom(bref);

                                // ToMesh receives both the brep and the mesh entity m, after m has
                                // taken the brep's data through CopyFrom.
                                EyeshotHelper.ToMesh(bref, m, true);
                            }
                            else
                                m.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);

                        }
                        catch (Exception ex)
                        {
                            // Any exception during meshing leaves m flagged InvalidGraphics with
                            // the exception type and message, yet m is still updated, registered
                            // and returned.
                            m.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, ex.GetType() + "} " + ex.Message);
                        }

                        m.Update(entityUpdateMode);

                        partObject.AddEntity(m);

                        return m;
                    }
                }
                // Reached only when partObject is null.
                return null;
            }
        }

    }


}
