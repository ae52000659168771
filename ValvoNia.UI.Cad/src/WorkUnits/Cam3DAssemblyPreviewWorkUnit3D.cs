/*
 * Builds a 3D preview of a project's first assembly in an Eyeshot viewport as a work unit with a
 * loading phase and a modelling phase. RunLoading takes the first assembly from the cam3D project
 * structure, collects its parts and updates the assembly graphics manager at Brep level so that
 * its model becomes available. RunModelling then calls AddBlocks, which creates blocks for part
 * items and places BlockReferences for them in the viewport, and only if that returns true calls
 * AddPartsSolids, which clones each part's solid, transforms the clone by the matching reference
 * and can add it to the block. The parts list, the model and the blocks dictionary are shared
 * fields filled in that order, so the phases must run in sequence. Changes to viewport and block
 * collections go through multiThreading.InvokeMethod.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.UI.Cad.Properties;
using ValvoNia.UI.Cad.Viewports.Eyeshot;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using BlockReference = devDept.Eyeshot.Entities.BlockReference;
using Mesh = devDept.Eyeshot.Entities.Mesh;
using Entity = devDept.Eyeshot.Entities.Entity;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Graphics.Managers;

namespace ValvoNia.UI.Cad.WorkUnits {
    // ValvoNia.UI (052) holds a Traduction of its own that would hide the one this file calls.
    using Traduction = ValvoNia.Base.Traduction;

	public class Cam3DAssemblyPreviewWorkUnit3D : Cam3DWorkUnit3D {
		/// <summary>
		/// Set by RunLoading to the project's first assembly, and null when the project has none.
		/// </summary>
		protected Assembly assembly;
		/// <summary>
		/// Parts in the order GetParts returns them; AddBlocks pairs index i of this list with
		/// model.Objects[i], so both sequences must line up.
		/// </summary>
		protected List<Part> parts;
		/// <summary>
		/// Graphics manager taken from the assembly; after the Brep update its Model becomes the
		/// work unit's model.
		/// </summary>
		protected GraphicsManager assemblyManager;
		/// <summary>
		/// Keyed by part name, then the d_blockitem resource text, then the part item index, so a
		/// part with two items gets keys ending in 0 and 1. AddBlocks fills it and AddPartsSolids
		/// reads it. It can also hold the viewport's default control block under that block's own
		/// name.
		/// </summary>
		protected Dictionary<string, Block> blocks;

		/// <summary>
		/// Returns null unless the stored manager is an AssemblyGraphicsManager, so callers can use
		/// a null check as the type check.
		/// </summary>
		public AssemblyGraphicsManager AssemblyManager {
			get {
				if (assemblyManager != null && assemblyManager is AssemblyGraphicsManager) {
					return assemblyManager as AssemblyGraphicsManager;
				}
				return null;
			}
		}

		public Cam3DAssemblyPreviewWorkUnit3D(
			ViewportEyeshot3D viewport) : base(viewport) {
			processName = Resources.v_search_code_geometry;
		}

		/// <summary>
		/// Before each further step the work unit checks IsCanceled; an early exit leaves the model
		/// unassigned by this call, and RunModelling then has nothing to add.
		/// </summary>
		public override void RunLoading() {
			SetProgressBarText(Traduction.TradWord("Loading asemblies"));
			if (RefreshProgressBar()) {
				base.RunLoading();
				if (IsCanceled()) {
					return;
				}

				if (cam3D != null) {
					// Get assembly in project, only one assembly is considered by 3D project
					assembly = cam3D.ProjectStructure.Assemblies.GetFirst();
					if (assembly != null) {
						if (IsCanceled()) {
							return;
						}

						// A null or empty parts list ends loading here, so the manager is never
						// updated.
						parts = assembly.GetParts();
						if (parts != null && parts.Count > 0) {
							if (IsCanceled()) {
								return;
							}

							// Create graphics manager for the assembly
							assemblyManager =
								assembly.GetGraphicsManager();
							// Other kinds of manager give a null property here and are skipped
							// entirely.
							if (AssemblyManager != null) {
								if (IsCanceled()) {
									return;
								}

								// The Brep update with Data builds the model whose Objects and
								// Blocks AddBlocks reads.
								assemblyManager.Update(UpdateMode.UpdateAll,
									RepresentationLevel.Brep,
									Data);
								model = assemblyManager.Model;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// AddPartsSolids runs only when AddBlocks returned true, because it looks up entries in
		/// the dictionary AddBlocks creates.
		/// </summary>
		public override void RunModelling() {
			SetProgressBarText(Traduction.TradWord("Modelling assemblies"));

			if (RefreshProgressBar()) {
				if (IsCanceled()) {
					return;
				}
				if (AddBlocks()) {
					if (IsCanceled()) {
						return;
					}

					if (AddPartsSolids()) {
						IsCanceled();
						return;
					}
				}
			}
		}

		/// <summary>
		/// Returns true once the loop over parts finishes, provided the progress bar refresh
		/// succeeds and the model has at least one object; otherwise it returns false and leaves
		/// blocks as it was.
		/// </summary>
		protected bool AddBlocks() {
			SetProgressBarText(Traduction.TradWord("Adding blocks"));

			if (RefreshProgressBar()) {
				if (model != null) {
					if (model.Objects != null && model.Objects.Count > 0) {
						// A new dictionary on each call drops blocks from any earlier call.
						blocks = new Dictionary<string, Block>();

						// Only the viewport's first block is checked; when it has the default
						// control block name, it is kept under that name.
						if (viewport.Blocks != null && viewport.Blocks.Count > 0) {
							if (viewport.Blocks[0].Name ==
							    Options.DefaultControlBlockName) {
								if (!blocks.ContainsKey(Options.DefaultControlBlockName)) {
									blocks.Add(Options.DefaultControlBlockName,
										viewport.Blocks[0]);
								}
							}
						}

						// The loop runs over parts but reads model.Objects by the same index, so
						// the model needs at least as many objects as there are parts, in the same
						// order.
						for (var i = 0; i < parts.Count; i++) {
							GraphicsObject graphicsObject = model.Objects[i];
							// Only block, entity and symbol objects lead to new blocks; other
							// types add nothing.
							switch (graphicsObject.Type) {
								case ObjectType.Block:
								case ObjectType.Entity:
								case ObjectType.Symbol:
									for (var j = 0;
									     j < parts[i].PartItems.Count;
									     j++) {
										// The parent block is the same for every j; only the item
										// index changes the name and the matrix used.
										var partBlock =
											graphicsObject.GetParentBlock();
										if (partBlock != null) {
											if (partBlock.Type ==
											    BlockType.UserBlock) {
												if (partBlock.ItemType ==
												    BlockItemType.PartBlock) {
													// If the viewport already holds a block named after
													// the parent, the new name is the parent name plus
													// the d_blockitem text plus j, so item 2 of parent B
													// becomes B, that text and 2; otherwise the plain
													// parent name is used.
													var block = viewport.Blocks
														.Any(
															b =>
																b.Name ==
																partBlock
																	.Name)
														? new Block(
															partBlock.Name +
															Resources
																.d_blockitem +
															j)
														: new Block(
															partBlock.Name);
													// The key uses the part name rather than the block
													// name, so AddPartsSolids can find the block from
													// the part alone; for a duplicate key the first
													// block is kept.
													if (!blocks.ContainsKey(
														parts[i].Name +
														Resources.d_blockitem +
														j)) {
														blocks.Add(
															parts[i].Name +
															Resources.d_blockitem +
															j,
															block);
													}

													if (viewport != null) {
														multiThreading.InvokeMethod(
															delegate {
																viewport.Blocks
																	.Add(
																		block);
															});
													}

													// References are placed only when the model's first
													// block is a model block that has items.
													var block3D =
														model.Blocks[
															0];
													if (block3D != null) {
														if (block3D.Type ==
														    BlockType.ModelBlock) {
															if (block3D
																    .ItemType ==
															    BlockItemType
																    .ModelBlock) {
																if (block3D !=
																    null) {
																	if (block3D.Items != null &&
																	    block3D.Items.Count > 0) {
																		Matrix matrix;
																		if (parts[i].IsMainPart(
																			Resources.Z__null)) {
																			matrix =
																				partBlock
																					.Items[
																						j]
																					.Matrix;
																		} else {
																			matrix =
																				partBlock
																					.Items[
																						j]
																					.Matrix;
																		}

																		// The reference places the block at the part item's
																		// matrix, converted to an Eyeshot transformation,
																		// and names the block, so AddPartsSolids can match
																		// it by BlockName.
																		var blockRef =
																			new BlockReference(
																				EyeshotHelper.ToTransformation(
																					matrix),
																				block
																					.Name);
																		if (viewport !=
																		    null) {
																			multiThreading
																				.InvokeMethod(
																					delegate {
																						viewport
																							.Entities
																							.Add(
																								blockRef);
																					});
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}

									break;
							}
						}

						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Returns true whenever parts is non-empty and the progress bar refresh succeeds, even if
		/// no solid was added.
		/// </summary>
		protected bool AddPartsSolids() {
			SetProgressBarText(Traduction.TradWord("Adding Parts"));

			if (RefreshProgressBar()) {
				if (parts != null) {
					if (parts.Count > 0) {
						foreach (Part part in parts) {
							if (AssemblyManager != null) {
								GraphicsEntity solid = GetPartSolid(part);
								if (solid != null) {
									// A solid with an error still passes when the error type is
									// Empty or Null; any other error type skips the part.
									if (!(solid.HasError &&
									      solid.ErrorType != ObjectErrorType.Empty &&
									      solid.ErrorType != ObjectErrorType
										      .Null)) {
										if (solid.HasEntity) {
											// The progress total grows by one for each solid that
											// has an entity, and the bar is initialized again with
											// the new total.
											pgbTotal++;

											InitializeProgressBar(pgbTotal);

											var entity = solid.Entity;
											entity.Color = Options.ProfileColor;
											entity.ColorMethod =
												colorMethodType.byEntity;
											entity.Selectable = false;

											// Alpha 127 keeps the profile color's RGB and makes it
											// about half transparent.
											if (Options.ShowTransparency) {
												entity.Color =
													Color.FromArgb(
														127, entity.Color);
											}

											for (var i = 0;
											     i < part.PartItems.Count;
											     i++) {
												Block block = null;
												// The lookup key is built the same way AddBlocks
												// built it, from part name, d_blockitem text and
												// item index.
												if (blocks.Any(
													b => b.Key ==
													     part.Name +
													     Resources.d_blockitem +
													     i)) {
													block = blocks.First(b =>
														b.Key == part.Name +
														Resources.d_blockitem +
														i).Value;
												}

												if (block != null) {
													// The break ends the walk at the first
													// BlockReference with this block's name, so one
													// clone is made for each part item.
													foreach (var entityItem in viewport
														.Entities) {
														if (entityItem is BlockReference
															blockReference) {
															if (blockReference
																    .BlockName ==
															    block.Name) {
																// Cloning leaves the source solid untransformed, so
																// each part item gets its own copy placed by its
																// reference.
																var blockEntity =
																	entity.Clone() as
																		Entity;
																blockEntity
																	.TransformBy(
																		blockReference
																			.Transformation);
																if (blocks !=
																    null) {
																	if (blocks.Count >
																	    0) {
																		if (blocks.ContainsKey(
																			part
																				.Name +
																			Resources
																				.zPa_blockitem +
																			i)) {
																			multiThreading
																				.InvokeMethod(
																					delegate {
																						blocks[
																							part
																								.Name +
																							Resources
																								.oEf_blockitem +
																							i]
																							.Entities
																							.Add(
																								blockEntity);
																					});
																		}
																	}
																}

																break;
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}

						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Refreshes the part's manager with no representation level and no data, then picks the
		/// solid property that matches the profile type and Options.RepresentationLevel. Returns
		/// null for a null part, a missing manager, a profile type other than beam or plate, a
		/// manager of the other kind, or a level without a case.
		/// </summary>
		private GraphicsEntity GetPartSolid(Part part) {
			if (part == null) {
				return null;
			}

			GraphicsEntity partSolid = null;
			GraphicsManager manager = part.GetGraphicsManager();
			if (manager != null) {
				//Update graphics manager te get part solid
				manager.Update(UpdateMode.UpdateAll,
					RepresentationLevel.None,
					null);
			}

			if (manager != null) {
				if (part.GetProfileItem().ProfileType == ProfileType.Beam) {
					if (manager is PartBeamGraphicsManager beamManager) {
						switch (Options.RepresentationLevel) {
							case RepresentationLevel.Mesh:
								partSolid =
									beamManager
										.PartSolidProfileWithCutsMesh;
								break;
							case RepresentationLevel.Brep:
								partSolid =
									beamManager
										.PartSolidProfileWithCutsBrep;
								break;
							case RepresentationLevel.HolesBrep:
								partSolid =
									beamManager
										.PartSolidProfileWithCutsAndHolesBrep;
								break;
							case RepresentationLevel.AllBrep:
								partSolid =
									beamManager
										.PartSolidRealProfileWithCutsAndHolesBrep;
								break;
							case RepresentationLevel.AllToolingsBrep:
								partSolid =
									beamManager
										.PartSolidRealProfileWithAllToolingsBrep;
								break;
						}
					}
				} else {
					if (part.GetProfileItem().ProfileType ==
					    ProfileType.Plate) {
						if (manager is PartPlateGraphicsManager
							plateManager) {
							switch (Options.RepresentationLevel) {
								case RepresentationLevel.Mesh:
									partSolid =
										plateManager
											.PartSolidPlateMesh;
									break;
								case RepresentationLevel.Brep:
									partSolid =
										plateManager
											.PartSolidPlateBrep;
									break;
								case RepresentationLevel.HolesBrep:
									partSolid =
										plateManager
											.PartSolidPlateHolesBrep;
									break;
								// For plates, AllBrep gives the same holes solid as HolesBrep.
								case RepresentationLevel.AllBrep:
									partSolid =
										plateManager
											.PartSolidPlateHolesBrep;
									break;
								case RepresentationLevel.AllToolingsBrep:
									partSolid =
										plateManager
											.PartSolidPlateWithAllToolingsBrep;
									break;
							}
						}
					}
				}
			}

			return partSolid;
		}
	}
}
