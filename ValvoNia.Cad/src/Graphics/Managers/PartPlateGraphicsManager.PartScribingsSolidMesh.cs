/*
 * Builds and caches the graphics entities for a plate part's scribing tool bodies, fold tool
 * curves and solid profile extrusion outline. Each property first builds a GraphicsEntityData key
 * from entity type, object type, modelling type, representation level and deformation state. When
 * partObject already holds data for that key and useCache is set, the stored entities are filtered
 * by type and returned. Otherwise the property rebuilds from the scribing breps, the fold toolings
 * or the extrusion curves. It records failures as a GraphicsError instead of throwing, calls
 * Update with entityUpdateMode and adds each new entity to partObject so later reads hit the
 * cache; every property returns null when partObject is null.
 */
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace ValvoNia.Cad.Graphics.Managers
{
    public sealed partial class PartPlateGraphicsManager : PartGraphicsManager
    {
        #region Fields

        #endregion Fields

        #region Properties

        /// <summary>
        /// Returns one low-level undeformed mesh per scribing brep body, taken from the cache or
        /// rebuilt from PartScribingsSolidBrep. It returns null when partObject is null or there
        /// are no bodies, and an empty list when cached entities exist but none is a MeshEntity.
        /// </summary>
        public List<MeshEntity> PartScribingsSolidMesh {
            get {
                if (partObject != null) {
                    GraphicsEntityData solidMeshData = new GraphicsEntityData(EntityType.PartScribingTooling, ObjectType, ModellingType.Mesh, RepresentationLevel.Low, DeformationState.Undeformed);
                    if (partObject.HasData(solidMeshData)) {
                        // The cache is used only when data exists for the key and useCache is set;
                        // if GetEntities returns null the code falls through and rebuilds.
                        if (useCache) {
                            var solidMeshEntities = partObject.GetEntities(solidMeshData);
                            if (solidMeshEntities != null) {
                                List<MeshEntity> meshEntities = new List<MeshEntity>();
                                foreach (var item in solidMeshEntities) {
                                    // Entities of other types stored under the same key are
                                    // skipped rather than failing the read.
                                    if (item is MeshEntity) {
                                        meshEntities.Add(item as MeshEntity);
                                    }
                                }

                                return meshEntities;
                            }
                        }
                    }
                    // On the rebuild path there is one mesh entity per body, in body order,
                    // including null or failed bodies, so the result count matches the body count.
                    var scribingBodies = PartScribingsSolidBrep;
                    if ((scribingBodies != null) && (scribingBodies.Count > 0)) {
                        var graphicsScribingMeshes = new List<MeshEntity>();
                        foreach (var item in scribingBodies) {
                            var mesh = new MeshEntity(solidMeshData, part.Cam3DMetadata);

                            try {
                                // A null body, or one flagged HasError, yields a mesh carrying an
                                // InvalidGraphics error with an empty message instead of being
                                // dropped.
                                if ((item != null) && !item.HasError) {
                                    // CopyFrom runs on the body before ToMesh converts the same
                                    // body into this mesh.
                                    mesh.CopyFrom(item);
                                    EyeshotHelper.ToMesh(item, mesh, true);
                                } else {
                                    mesh.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                                }
                            } catch (Exception ex) {
                                // Exceptions from copying or meshing are recorded as the exception
                                // type name and message joined by a carriage return and tab, so
                                // one bad body does not stop the remaining ones.
                                mesh.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, ex.GetType()?.ToString() + "\r\t" + ex.Message);
                            }

                            // Update and AddEntity also run for errored meshes, so they are cached
                            // under the same key and come back on later cached reads.
                            mesh.Update(entityUpdateMode);
                            partObject.AddEntity(mesh);
                            graphicsScribingMeshes.Add(mesh);
                        }

                        return graphicsScribingMeshes;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Planar 3D curves of the part folds.
        /// </summary>
        public List<PlanarEntity> PartFoldsGeometryCurves {
            get {
                if (partObject != null) {
                    // The key uses curve modelling at wire level in the undeformed state.
                    // PartFoldsPlanarGeometryCurves uses Unknown deformation plus displayType, so
                    // the two properties cache under different keys.
                    GraphicsEntityData foldsData = new GraphicsEntityData(EntityType.PartFoldTooling, ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Undeformed);
                    if (partObject.HasData(foldsData)) {
                        if (useCache == true) {
                            var entities = partObject.GetEntities(foldsData);
                            if (entities != null) {
                                List<PlanarEntity> curveEntities = new List<PlanarEntity>();
                                foreach (var item in entities) {
                                    if (item is PlanarEntity) {
                                        curveEntities.Add(item as PlanarEntity);
                                    }
                                }

                                return curveEntities;
                            }
                        }
                    }
                    // A rebuild needs a non-empty toolings collection with at least one fold;
                    // otherwise null is returned, even when the cache key was present.
                    if ((toolings != null) && (toolings.Count > 0)) {
                        var foldTools = toolings.Folds;
                        if (foldTools != null) {
                            if (foldTools.Count > 0) {
                                var partFoldCurves = new List<PlanarEntity>();

                                foreach (var tool in foldTools) {
                                    // GetGeometryModels is called with 0.01 and the flags true,
                                    // false, false. Only models that are PlanarCurve become
                                    // entities; any other model type is ignored.
                                    var models = tool.GetGeometryModels(0.01, true, false, false);
                                    if ((models != null) && (models.Count > 0)) {
                                        foreach (var item in models) {
                                            if (item is PlanarCurve) {
                                                PlanarEntity profileCurve = new PlanarEntity(foldsData, part.Cam3DMetadata);
                                                // Metadata is applied in this order: the part's at
                                                // construction, then profileItem's, then the fold
                                                // tool's.
                                                profileCurve.CopyFrom(profileItem.Cam3DMetadata);
                                                profileCurve.CopyFrom(tool.Cam3DMetadata);

                                                try {
                                                    PlanarCurve pcurve = (PlanarCurve)item;
                                                    // A curve with no contour, or whose contour has no
                                                    // curves, gets an InvalidGeometry error;
                                                    // Curves?.Count > 0 is false when Curves is null.
                                                    if ((pcurve.Contour != null) && (pcurve.Contour.Curves?.Count > 0)) {
                                                        profileCurve.Geometry = pcurve;
                                                        // The contour is rounded with 0.01 through the
                                                        // entity's Geometry after the assignment.
                                                        profileCurve.Geometry.Contour.Round(0.01);
                                                    } else {
                                                        profileCurve.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                    }
                                                } catch (Exception ex) {
                                                    profileCurve.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, ex.GetType()?.ToString() + "\r\t" + ex.Message);
                                                }

                                                // Errored curves are still updated, cached and
                                                // returned alongside the valid ones.
                                                profileCurve.Update(entityUpdateMode);
                                                partObject.AddEntity(profileCurve);
                                                partFoldCurves.Add(profileCurve);
                                            }
                                        }
                                    }
                                }

                                return partFoldCurves;
                            }
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Planar 3D curves of the part folds for the current display type.
        /// </summary>
        public List<PlanarEntity> PartFoldsPlanarGeometryCurves {
            get {
                if (partObject != null) {
                    // The key adds displayType and uses DeformationState.Unknown, so these curves
                    // are cached apart from the undeformed fold curves.
                    GraphicsEntityData foldsData = new GraphicsEntityData(EntityType.PartFoldTooling, ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Unknown, displayType);
                    if (partObject.HasData(foldsData)) {
                        if (useCache == true) {
                            var entities = partObject.GetEntities(foldsData);
                            if (entities != null) {
                                List<PlanarEntity> curveEntities = new List<PlanarEntity>();
                                foreach (var item in entities) {
                                    if (item is PlanarEntity) {
                                        curveEntities.Add(item as PlanarEntity);
                                    }
                                }

                                return curveEntities;
                            }
                        }
                    }
                    if ((toolings != null) && (toolings.Count > 0)) {
                        var foldTools = toolings.Folds;
                        if (foldTools != null) {
                            if (foldTools.Count > 0) {
                                var partFoldCurves = new List<PlanarEntity>();

                                foreach (var tool in foldTools) {
                                    // Unlike the undeformed variant, the third flag is true and
                                    // reverseNegativeView is passed as the last flag.
                                    var models = tool.GetGeometryModels(0.01, true, true, reverseNegativeView);
                                    if ((models != null) && (models.Count > 0)) {
                                        foreach (var item in models) {
                                            if (item is PlanarCurve) {
                                                PlanarEntity profileCurve = new PlanarEntity(foldsData, part.Cam3DMetadata);
                                                profileCurve.CopyFrom(profileItem.Cam3DMetadata);
                                                profileCurve.CopyFrom(tool.Cam3DMetadata);

                                                try {
                                                    PlanarCurve pcurve = (PlanarCurve)item;
                                                    if ((pcurve.Contour != null) && (pcurve.Contour.Curves?.Count > 0)) {
                                                        profileCurve.Geometry = pcurve;
                                                        profileCurve.Geometry.Contour.Round(0.01);
                                                    } else {
                                                        profileCurve.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                                                    }
                                                } catch (Exception ex) {
                                                    profileCurve.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, ex.GetType()?.ToString() + "\r\t" + ex.Message);
                                                }

                                                profileCurve.Update(entityUpdateMode);
                                                partObject.AddEntity(profileCurve);
                                                partFoldCurves.Add(profileCurve);
                                            }
                                        }
                                    }
                                }

                                return partFoldCurves;
                            }
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Returns the solid profile outline as a single wire-level curve entity, taken from the
        /// cache or built from ExtrusionGeometryCurves.
        /// </summary>
        public PlanarEntity PartSolidProfileExtrusionCurves {
            get {
                if (partObject != null) {
                    GraphicsEntityData profileSolidData = new GraphicsEntityData(EntityType.PartSolid, ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Undeformed);
                    if (partObject.HasData(profileSolidData)) {
                        if (useCache) {
                            // Only the first cached entity is used; if it is not a PlanarEntity,
                            // the as cast yields null.
                            var cachedProfileGraphics = partObject.GetEntities(profileSolidData)?.FirstOrDefault();
                            if (cachedProfileGraphics != null) {
                                return cachedProfileGraphics as PlanarEntity;
                            }

                            // When the key exists but nothing is stored, a placeholder with an
                            // InvalidGraphics error is cached and returned without rebuilding.
                            PlanarEntity cachedProfileCurve = new PlanarEntity(profileSolidData, part.Cam3DMetadata);
                            cachedProfileCurve.CopyFrom(profileItem.Cam3DMetadata);
                            cachedProfileCurve.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                            partObject.AddEntity(cachedProfileCurve);
                            return cachedProfileCurve;
                        }
                    }

                    // This rebuild path runs when useCache is off or partObject has no data for
                    // the key.
                    PlanarEntity profileCurve = new PlanarEntity(profileSolidData, part.Cam3DMetadata);
                    try {
                        var extrusionGraphics = this.ExtrusionGeometryCurves;
                        // Geometry is taken only from an extrusion result that is non-null, has no
                        // error and has geometry; otherwise the entity gets an InvalidGeometry
                        // error.
                        if ((extrusionGraphics != null) && !extrusionGraphics.HasError && extrusionGraphics.HasGeometry) {
                            profileCurve.CopyFrom(extrusionGraphics);
                            profileCurve.Geometry = extrusionGraphics.Geometry;
                        } else {
                            profileCurve.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                        }
                    } catch (Exception ex) {
                        // Reading ExtrusionGeometryCurves happens inside the try, so exceptions it
                        // throws also become InvalidGraphics errors.
                        profileCurve.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, ex.GetType()?.ToString() + "\r\t" + ex.Message);
                    }

                    // The entity is updated and cached whether it holds geometry or an error, so
                    // this path always returns an entity.
                    profileCurve.Update(entityUpdateMode);
                    partObject.AddEntity(profileCurve);
                    return profileCurve;
                }

                return null;
            }
        }

        #endregion Properties
    }
}
