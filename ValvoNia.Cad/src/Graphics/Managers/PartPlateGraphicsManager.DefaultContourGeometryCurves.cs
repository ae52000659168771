/*
 * Builds and caches four representations of a plate part's default contour: a planar outline
 * curve, an extruded solid, a boundary-representation solid and a triangle mesh. Each getter first
 * looks on partObject for an entity matching its descriptor and, when useCache is set, returns it.
 * Otherwise it builds a new entity, records failures as a GraphicsError on the entity instead of
 * throwing, updates it with entityUpdateMode and stores it with AddEntity. The Brep getter calls
 * the extruded getter and the mesh getter calls the Brep getter, so one mesh request can build and
 * store all three solid forms in that order.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Geometry.Model;

namespace ValvoNia.Cad.Graphics.Managers {
	public sealed partial class PartPlateGraphicsManager : PartGraphicsManager {
		/// <summary>
		/// Gets the DefaultContourGeometryCurves.
		/// </summary>
		/// <value>PlanarEntity</value>
		public PlanarEntity DefaultContourGeometryCurves {
			get {
				if (partObject != null) {
					// The four descriptors differ only in modelling type (Curves here), which
					// keeps their cached entries apart on partObject.
					GraphicsEntityData entityData = new GraphicsEntityData(EntityType.DefaultContourPlate, ObjectType, ModellingType.Curves, RepresentationLevel.Unknown, DeformationState.Undeformed, EntityDisplayType.Default);
					if (partObject.HasData(entityData)) {
						// When useCache is false or no entity is found, the code falls through and
						// rebuilds, and the new entity is added again. A found entity of another
						// type yields null through the as cast, not a rebuild.
						if (useCache) {
							GraphicsEntity entity = partObject.GetEntities(entityData)?.FirstOrDefault();
							if (entity != null)
								return entity as PlanarEntity;
						}
					}
					// The entity starts from the part's metadata, then copies from the profile
					// item's metadata.
					PlanarEntity planarEntity = new PlanarEntity(entityData, part.Cam3DMetadata);
					planarEntity.CopyFrom(profileItem.Cam3DMetadata);
					try {
						planarEntity.Geometry = new PlanarCurve();
						// The curves are held against the XY plane through the origin, with its
						// normal along AxisZ.
						planarEntity.Geometry.Plane = new PlanarSurface(new Point3D(), Vector3D.AxisZ);
						planarEntity.Geometry.Curves = new List<Path3D>();
						Face3D face = profileItem.GetFace(PartPlane.FrontWeb);
						// The extruded getter uses the same tolerance of 0.01, so both
						// representations come from the same rounded front-web face.
						face.Round(0.01);
						if (face.Outline != null && face.Outline.Curves?.Count > 0)
							planarEntity.Geometry.Curves.Add(face.Outline);
						// If no outline was added, or the first path has no curves, the entity is
						// marked InvalidGeometry with an empty message but is still updated,
						// cached and returned.
						if (planarEntity.Geometry.Curves?.Count == 0)
							planarEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
						else {
							if (planarEntity.Geometry.Curves[0].Curves?.Count == 0)
								planarEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
						}
					}
					catch (Exception e) {
						// The message joins the exception type, the current getter's method
						// signature and the exception message. The entity still reaches Update and
						// AddEntity, so the failed result is cached like a good one.
						planarEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, e.GetType().ToString() + " was thrown in " + System.Reflection.MethodInfo.GetCurrentMethod().ToString() + " with message " + e.Message);
					}
					planarEntity.Update(entityUpdateMode);
					partObject.AddEntity(planarEntity);
					return planarEntity;
				}
				// Without a partObject nothing is built or cached.
				return null;
			}
		}

		/// <summary>
		/// Gets the DefaultContourSolidExtruded.
		/// </summary>
		/// <value>ExtrudedEntity</value>
		public ExtrudedEntity DefaultContourSolidExtruded {
			get {
				if (partObject != null) {
					GraphicsEntityData entityData = new GraphicsEntityData(EntityType.DefaultContourPlate, ObjectType, ModellingType.Solid, RepresentationLevel.Unknown, DeformationState.Undeformed, EntityDisplayType.Default);
					if (partObject.HasData(entityData)) {
						if (useCache) {
							GraphicsEntity entity = partObject.GetEntities(entityData)?.FirstOrDefault();
							if (entity != null)
								return entity as ExtrudedEntity;
						}
					}
					ExtrudedEntity extrudedEntity = new ExtrudedEntity(entityData, part.Cam3DMetadata);
					extrudedEntity.CopyFrom(profileItem.Cam3DMetadata);
					try {
						extrudedEntity.Geometry = new ExtrudedFace();
						extrudedEntity.Geometry.Face = profileItem.GetFace(PartPlane.FrontWeb);
						if (extrudedEntity.Geometry.Face != null)
							extrudedEntity.Geometry.Face.Round(0.01);
						// The extrusion runs along negative Z by the profile thickness. A
						// thickness of 10 gives (0, 0, -10), so the solid extends from the
						// front-web face toward negative Z.
						extrudedEntity.Geometry.Extrusion = new Vector3D(0, 0, -1 * profileItem.Thickness);
						extrudedEntity.Geometry.Extrusion.Round(0.01, false);
						if (!(extrudedEntity.Geometry.Face.Outline?.Curves?.Count > 0))
							extrudedEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
						// A zero thickness gives a zero vector and marks the entity
						// InvalidGeometry. If both checks fail, the second error replaces the
						// first.
						if (extrudedEntity.Geometry.Extrusion.IsZero)
							extrudedEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
					}
					catch (Exception e) {
						extrudedEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, e.GetType().ToString() + " was thrown in " + System.Reflection.MethodInfo.GetCurrentMethod().ToString() + " with message " + e.Message);
					}
					extrudedEntity.Update(entityUpdateMode);
					partObject.AddEntity(extrudedEntity);
					return extrudedEntity;
				}
				return null;
			}
		}

		/// <summary>
		/// Gets the DefaultContourSolidBrep.
		/// </summary>
		/// <value>BRepEntity</value>
		public BRepEntity DefaultContourSolidBrep {
			get {
				if (partObject != null) {
					GraphicsEntityData entityData = new GraphicsEntityData(EntityType.DefaultContourPlate, ObjectType, ModellingType.Brep, RepresentationLevel.Unknown, DeformationState.Undeformed, EntityDisplayType.Default);
					if (partObject.HasData(entityData)) {
						if (useCache) {
							GraphicsEntity entity = partObject.GetEntities(entityData)?.FirstOrDefault();
							if (entity != null)
								return entity as BRepEntity;
						}
					}
					BRepEntity brepEntity = new BRepEntity(entityData, part.Cam3DMetadata);
					try {
						// The extruded getter may return a cached entity or build and store a new
						// one. A null or errored extrusion sets InvalidGraphics with an empty
						// message, and no conversion is attempted.
						ExtrudedEntity extrudedEntity = DefaultContourSolidExtruded;
						if (extrudedEntity != null) {
							if (extrudedEntity.HasError == false) {
								// Here metadata comes from the extruded entity rather than from
								// the profile item, so the Brep takes whatever the extrusion
								// carries.
								brepEntity.CopyFrom(extrudedEntity);
								EyeshotHelper.ToBrep(extrudedEntity, brepEntity);
							}
							else
								brepEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
						}
						else
							brepEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
					}
					catch (Exception e) {
						brepEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, e.GetType().ToString() + " был выдан в " + System.Reflection.MethodInfo.GetCurrentMethod().ToString() + " с сообщением " + e.Message);
					}
					brepEntity.Update(entityUpdateMode);
					partObject.AddEntity(brepEntity);
					return brepEntity;
				}
				return null;
			}
		}

		/// <summary>
		/// Gets the DefaultContourSolidMesh.
		/// </summary>
		/// <value>MeshEntity</value>
		public MeshEntity DefaultContourSolidMesh {
			get {
				if (partObject != null) {
					GraphicsEntityData entityData = new GraphicsEntityData(EntityType.DefaultContourPlate, ObjectType, ModellingType.Mesh, RepresentationLevel.Unknown, DeformationState.Undeformed, EntityDisplayType.Default);
					if (partObject.HasData(entityData)) {
						if (useCache) {
							GraphicsEntity entity = partObject.GetEntities(entityData)?.FirstOrDefault();
							if (entity != null)
								return entity as MeshEntity;
						}
					}
					MeshEntity meshEntity = new MeshEntity(entityData, part.Cam3DMetadata);
					try {
						// This is the same chain one level up: asking for the mesh may build and
						// cache both the Brep and the extruded entity first.
						BRepEntity brepEntity = DefaultContourSolidBrep;
						if (brepEntity != null) {
							if (brepEntity.HasError == false) {
								meshEntity.CopyFrom(brepEntity);
								EyeshotHelper.ToMesh(brepEntity, meshEntity, true);
							}
							else
								meshEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
						}
						else
							meshEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
					}
					catch (Exception e) {
						meshEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, e.GetType().ToString() + " was thrown in " + System.Reflection.MethodInfo.GetCurrentMethod().ToString() + " with message " + e.Message);
					}
					meshEntity.Update(entityUpdateMode);
					partObject.AddEntity(meshEntity);
					return meshEntity;
				}
				return null;
			}
		}
	}
}
