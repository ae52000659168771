/*
 * Builds the marking entities of a beam part and caches them on partObject, keyed by a
 * GraphicsEntityData. Two properties turn the Text models of each marking tooling into planar text
 * entities; they differ only in the deformation state, the display type and the flags passed to
 * GetGeometryModels. The third property turns the undeformed text entities into B-rep solids
 * inside a temporary Eyeshot design environment. Each property reads the cache first when useCache
 * is set. Otherwise it converts, adds every new entity to partObject and returns it, or returns
 * null when partObject is null or there is nothing to convert.
 */
using ValvoNia.Cad.Cam3D.Toolings;
using static ValvoNia.Cad.Constants;
using ValvoNia.Cad.Extensions;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using System;
using System.Collections.Generic;
using devDept.Eyeshot;
using Newtonsoft.Json;
namespace ValvoNia.Cad.Graphics.Managers {  
	public sealed partial class PartBeamGraphicsManager : PartGraphicsManager {
		/// <summary>
		/// Undeformed, default-display marking texts; PartMarkingsSolidBrep builds its solids from
		/// this result.
		/// </summary>
		public List<PlanarTextEntity> PartMarkingsGeometryCurves {
			get {
				if (partObject != null) {
					// The same key is used for the cache lookup and for every entity this property
					// adds.
					var entityData = new GraphicsEntityData(EntityType.PartMarkingTooling, ObjectType, ModellingType.Curves, RepresentationLevel.Low, DeformationState.Undeformed, EntityDisplayType.Default);

					// Use entity data cache
					if (partObject.HasData(entityData) && useCache) {
						var entities = partObject.GetEntities(entityData);
						if (entities != null && entities.Count > 0) {
							List<PlanarTextEntity> texts = new List<PlanarTextEntity>();
							foreach (var entity in entities) {
								// Only PlanarTextEntity entries under this key are returned; any
								// other entity type stored there is skipped.
								if (entity is PlanarTextEntity) {
									texts.Add(entity as PlanarTextEntity);
								}
							}
							return texts;
						}

						// The key exists but holds no entities, so an InvalidGraphics placeholder
						// is stored under it and an empty list, not null, is returned; the
						// placeholder is not in that list.
						var planarText = new List<PlanarTextEntity>();
						var textEntity = new PlanarTextEntity(entityData, part.Cam3DMetadata);
						textEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
						partObject.AddEntity(textEntity);
						return planarText;
					}

					// Convert geometry to entity
					if (toolings != null && toolings.Count > 0) {
						var markings = toolings.Markings;
						if (markings != null && markings.Count > 0) {
							var markingTexts = new List<PlanarTextEntity>();
							foreach (var marking in markings) {
								// Tolerance 0.01 with the last two flags false; the planar variant
								// passes true and reverseNegativeView there instead.
								var models = marking.GetGeometryModels(0.01, true, false, false);
								if (models != null && models.Count > 0) {
									foreach (var model in models) {
										// Non-Text models are skipped, so a marking without text
										// geometry adds nothing.
										if (model is Text) {
											var markingText = new PlanarTextEntity(entityData, part.Cam3DMetadata);
											// Metadata is applied in this order: part at
											// construction, then the profile item, then the
											// marking.
											markingText.CopyFrom(profileItem.Cam3DMetadata);
											markingText.CopyFrom(marking.Cam3DMetadata);
											try {
												var text = (Text)model;
												// An empty or null label leaves Geometry unset and
												// flags InvalidGeometry; the entity is still
												// updated, stored and returned.
												if (!string.IsNullOrEmpty(text.Label)) {
													markingText.Geometry = text;
												} else {
													markingText.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
												}
											} catch (Exception ex) {
												// The error message is the exception type name
												// directly followed by its message.
												markingText.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "" + ex.GetType() + "" + ex.Message);
											}
											markingText.Update(entityUpdateMode);
											partObject.AddEntity(markingText);
											markingTexts.Add(markingText);
										}
									}
								}
							}
							// This can be an empty list when no marking yields Text; null is
							// returned only when there are no toolings or no markings.
							return markingTexts;
						}
					}
				}

				return null;
			}
		}
		/// <summary>
		/// Uses DeformationState.Unknown and the current displayType, so its cache entries are kept
		/// apart from the undeformed variant's.
		/// </summary>
		public List<PlanarTextEntity> PartMarkingsPlanarGeometryCurves {
			get {
				if (partObject != null) {
					var entityData = new GraphicsEntityData(EntityType.PartMarkingTooling, ObjectType, ModellingType.Curves, RepresentationLevel.Low, DeformationState.Unknown, displayType);

					// Use entity data cache
					if (partObject.HasData(entityData) && useCache) {
						var entities = partObject.GetEntities(entityData);
						if (entities != null && entities.Count > 0) {
							List<PlanarTextEntity> texts = new List<PlanarTextEntity>();
							foreach (var entity in entities) {
								if (entity is PlanarTextEntity) {
									texts.Add(entity as PlanarTextEntity);
								}
							}
							return texts;
						}

						var planarText = new List<PlanarTextEntity>();
						var textEntity = new PlanarTextEntity(entityData, part.Cam3DMetadata);
						textEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
						partObject.AddEntity(textEntity);
						return planarText;
					}

					// Convert geometry to entity
					if (toolings != null && toolings.Count > 0) {
						var markings = toolings.Markings;
						if (markings != null && markings.Count > 0) {
							var markingTexts = new List<PlanarTextEntity>();
							foreach (var marking in markings) {
								// The third flag is true here, and the fourth follows
								// reverseNegativeView.
								var models = marking.GetGeometryModels(0.01, true, true, reverseNegativeView);
								if (models != null && models.Count > 0) {
									foreach (var model in models) {
										if (model is Text) {
											var markingText = new PlanarTextEntity(entityData, part.Cam3DMetadata);
											markingText.CopyFrom(profileItem.Cam3DMetadata);
											markingText.CopyFrom(marking.Cam3DMetadata);
											try {
												var text = (Text)model;
												if (!string.IsNullOrEmpty(text.Label)) {
													markingText.Geometry = text;
												} else {
													markingText.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
												}
											} catch (Exception ex) {
												markingText.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "" + ex.GetType() + "" + ex.Message);
											}
											markingText.Update(entityUpdateMode);
											partObject.AddEntity(markingText);
											markingTexts.Add(markingText);
										}
									}
								}
							}
							return markingTexts;
						}
					}
				}
				return null;
			}
		}
		/// <summary>
		/// High-representation B-rep solids generated from the undeformed marking texts.
		/// </summary>
		public List<BRepEntity> PartMarkingsSolidBrep {
			get {
				if (partObject != null) {
					var entityData = new GraphicsEntityData(EntityType.PartMarkingTooling, ObjectType, ModellingType.Brep, RepresentationLevel.High, DeformationState.Undeformed, EntityDisplayType.Default);

					// Use entity data cache
					if (partObject.HasData(entityData) && useCache) {
						var entities = partObject.GetEntities(entityData);
						if (entities != null && entities.Count > 0) {
							List<BRepEntity> brepList = new List<BRepEntity>();
							foreach (var entity in entities) {
								if (entity is BRepEntity) {
									brepList.Add(entity as BRepEntity);
								}
							}
							return brepList;
						}

						var brepBeams = new List<BRepEntity>();
						var brep = new BRepEntity(entityData, part.Cam3DMetadata);
						brep.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
						partObject.AddEntity(brep);
						return brepBeams;
					}

					// Created before conversion and disposed in the finally block, even when
					// PartMarkingsGeometryCurves or ToBrep throws.
					devDept.Eyeshot.Control.Design designHelper = EyeshotHelper.Build3DEnvironment();
					try {
						// Convert text to 3d geometry
						var texts = PartMarkingsGeometryCurves;
						if (texts != null && texts.Count > 0) {
							List<BRepEntity> brepMarkings = new List<BRepEntity>();
							foreach (var text in texts) {
								// Error carrier for this text; it is stored and returned only when
								// its Error gets set.
								var brepTextEntity = new BRepEntity(entityData, part.Cam3DMetadata);
								try {
									// Texts that already carry an error are not converted.
									if (text != null && !text.HasError) {
										var breps = EyeshotHelper.ToBrep(text.Geometry, designHelper);
										if (breps != null && breps.Count > 0) {
											foreach (var brepItem in breps) {
												var brepEntity = new BRepEntity(entityData, part.Cam3DMetadata);
												brepEntity.Entity = brepItem;
												// Each solid inherits the text entity's metadata.
												brepEntity.CopyFrom(text);
												brepEntity.Update(entityUpdateMode);
												partObject.AddEntity(brepEntity);
												brepMarkings.Add(brepEntity);
											}
										}
									} else {
										brepTextEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
									}
								} catch (Exception ex) {
									brepTextEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "" + ex.GetType() + "" + ex.Message);
								}
								// A failing text clears every solid collected so far, although
								// those stay added to partObject. Example: text A gives two
								// solids, B fails and C gives one, so the list ends as [B carrier,
								// C solid].
								if (brepTextEntity.Error != null)
								{
									brepMarkings.Clear();
									brepTextEntity.Update(entityUpdateMode);
									partObject.AddEntity(brepTextEntity);
									brepMarkings.Add(brepTextEntity);
								}
							}
							return brepMarkings;
						}
					} finally {
						if (designHelper != null) designHelper.Dispose();
					}
				}
				// Reached when partObject is null or there are no texts to convert.
				return null;
			}
		}
	}

}
