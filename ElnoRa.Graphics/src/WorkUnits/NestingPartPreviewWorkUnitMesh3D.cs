/*
 * Builds the 3D preview of one nesting part on a background worker. It reads the part's mesh,
 * profile brep and machining-feature solids from a NestingPartObject, checks them, and turns them
 * into Eyeshot meshes, entities and legend items that the internal list properties hand back.
 * DoWork runs a fixed sequence: SetMode, InitializeData, LoadGraphicsData, CheckGraphicsData, then
 * one modeling path chosen by the mode. In the partial modes the work is split over two runs on
 * the same instance: the first step loads and builds the part meshes and profile, and the last
 * step reuses those fields to build the feature entities. Most stages report through the shared
 * progress bar counters and stop early when cancellation is requested.
 */
using ProfileType = ValvoNia.Cad.Cam3D.ProfileType;
using System;
using EyeshotHelper = ValvoNia.Cad.Graphics.EyeshotHelper;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using devDept.Eyeshot.Entities;
using MeshColor = devDept.Eyeshot.Entities.colorMethodType;
using DxfEntity = devDept.Eyeshot.Entities.Entity;
using ThreadPool = ValvoNia.Base.Threading.ThreadPool;

namespace ElnoRa.Graphics.WorkUnits
{
	/// <summary>
	/// Its fields carry state between the loading, checking and modeling stages. In PartialLastStep
	/// those fields must still hold what PartialFirstStep loaded, because InitializeData leaves
	/// them untouched in that mode.
	/// </summary>
	public sealed class NestingPartPreviewWorkUnitMesh3D : PreviewWorkUnit3D
	{
		#region Variables

		// part graphic levels
		private ProfileType profileType;

		// mesh part graphic levels
		private MeshCollectionData deformedMeshCol;
		/// <summary>
		/// Source collections picked by LoadGraphicsData. Where the part offers both, each is the
		/// deformed or undeformed variant, following the deformation state of deformedMeshCol.
		/// </summary>
		private SolidCollectionData scribingCol;
		private SolidCollectionData holeCol;
		private SolidCollectionData millingCol;
		private SolidCollectionData leadcutCol;
		private SolidCollectionData toolpathCol;
		private SolidCollectionData markingCol;
		private SolidCollectionData foldCol;
		private LegendCollectionData holeLegendCol;
		private SolidCollectionData chamferCol;
		/// <summary>
		/// When the part has no mesh collection, a non-null value here is the only thing that lets
		/// the last loading block succeed.
		/// </summary>
		private BrepData partProfileBrep;

		/// <summary>
		/// Output lists built by the Run*Modeling methods. Each stays null until its step runs and
		/// finds items, so readers must expect null.
		/// </summary>
		private List<Mesh> parts;
		private List<DxfEntity> scribings;
		private List<DxfEntity> holes;
		private List<DxfEntity> millings;
		private List<DxfEntity> leadcuts;
		private List<DxfEntity> toolpaths;
		private List<DxfEntity> markings;
		private List<DxfEntity> folds;
		private List<DxfEntity> chamfers;
		private List<GraphicLegendItem> holeLegends;
		private Brep profileBrep;

		#endregion
		#region Properties

		/// <summary>
		/// These return the fields themselves, so a reader sees whatever a run has built so far,
		/// including the partial content left when a step returns on cancellation.
		/// </summary>
		internal List<Mesh> Parts
		{
			get { return parts; }
		}
		internal List<DxfEntity> Scribings
		{
			get { return scribings; }
		}
		internal List<DxfEntity> Holes
		{
			get { return holes; }
		}
		internal List<DxfEntity> Millings
		{
			get { return millings; }
		}
		internal List<DxfEntity> Leadcuts
		{
			get { return leadcuts; }
		}
		internal List<DxfEntity> Toolpaths
		{
			get { return toolpaths; }
		}
		internal List<DxfEntity> Markings
		{
			get { return markings; }
		}
		internal List<DxfEntity> Folds
		{
			get { return folds; }
		}
		internal List<DxfEntity> Chamfers
		{
			get { return chamfers; }
		}
		internal List<GraphicLegendItem> HoleLegends
		{
			get { return holeLegends; }
		}
		/// <summary>
		/// Holds the converted profile brep from RunPartProfileModeling; null when no profile was
		/// loaded.
		/// </summary>
		internal Brep Brep
		{
			get { return profileBrep; }
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Nothing is set up here. Every field keeps its default until InitializeData and
		/// LoadGraphicsData fill it.
		/// </summary>
		public NestingPartPreviewWorkUnitMesh3D(ViewportEyeshot3D viewport) : base(viewport) { }

		#endregion

		#region Methods

		public override void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs)
		{
			try
			{
				// An unnamed worker thread is given a fixed name and registered once with the
				// application thread pool. Any exception here is swallowed, so registration cannot
				// stop the preview from being built.
				if (string.IsNullOrEmpty(Thread.CurrentThread.Name) && ThreadPool.ThreadList != null)
				{
					Thread.CurrentThread.Name = "WorkUnitThread";
					ThreadPool.AddThread(Thread.CurrentThread, ThreadType.UserThread);
				}
			}
			catch (Exception) { }

			// base do work
			base.DoWork(worker, doWorkEventArgs);

			// Any exception from the stages is stored in the exception field instead of
			// propagating out of DoWork.
			try
			{
				// set mode
				this.SetMode();

				// initialize data
				this.InitializeData();

				// load graphics data
				if (this.LoadGraphicsData() && this.CheckGraphicsData())
				{
					// Reached only when loading and checking both return true; because of the &&,
					// CheckGraphicsData is skipped after a failed load. partialView is set to true
					// after the first step and back to false after the last step.
					switch (mode)
					{
						// Full mode calls the inherited RunModeling instead of the partial methods
						// below.
						case ModelingMode.Full:
							this.RunModeling();
							break;
						case ModelingMode.PartialFirstStep:
							this.RunStartPartialModeling();
							partialView = true;
							break;
						case ModelingMode.PartialLastStep:
							this.RunEndPartialModeling();
							partialView = false;
							break;
					}
				}

				// finish
				SetProgressBarText(Traduction.TradWord(4279));
				// The completion text and refresh run even when loading or checking failed, as
				// long as nothing threw.
				RefreshProgressBar();
			}
			catch (Exception ex)
			{
				exception = ex;
			}
			finally
			{
				// Only threads that carry the registration name are removed from the pool, which
				// matches the naming done at the start.
				if (Thread.CurrentThread.Name == "WorkUnitThread")
				{
					ThreadPool.RemoveThread(Thread.CurrentThread);
				}
			}
		}
		/// <summary>
		/// Extends the base change test. When the base reports no change but both the held and the
		/// incoming graphics are NestingPartObject instances, the result is whether they differ by
		/// !=, so a different part object counts as changed.
		/// </summary>
		protected internal override bool GraphicsChanged(GraphicsObject graphics)
		{
			// updated
			bool changed = base.GraphicsChanged(graphics);

			// check changed
			if (changed == false
				&& this.graphics is NestingPartObject
				&& graphics is NestingPartObject)
			{
				NestingPartObject objA = (NestingPartObject)this.graphics;
				NestingPartObject objB = (NestingPartObject)graphics;

				// compare references
				return (objA != objB);
			}

			// return
			return changed;
		}
		/// <summary>
		/// Clears all loaded inputs and built outputs only in Full and PartialFirstStep.
		/// PartialLastStep resets nothing, which lets the last step see deformedMeshCol,
		/// partProfileBrep, profileType and parts from the first step on this same instance.
		/// </summary>
		protected internal override void InitializeData()
		{
			// base
			base.InitializeData();

			// check mode
			if (mode == ModelingMode.Full || mode == ModelingMode.PartialFirstStep)
			{
				// part graphic levels
				profileType = ProfileType.Unknown;

				// mesh part graphic levels
				deformedMeshCol = null;
				scribingCol = null;
				holeCol = null;
				millingCol = null;
				leadcutCol = null;
				toolpathCol = null;
				markingCol = null;
				foldCol = null;
				holeLegendCol = null;
				chamferCol = null;
				partProfileBrep = null;

				parts = null;
				scribings = null;
				holes = null;
				millings = null;
				leadcuts = null;
				toolpaths = null;
				markings = null;
				folds = null;
				chamfers = null;
				holeLegends = null;
				profileBrep = null;
			}
		}
		/// <summary>
		/// Has two mode-gated blocks, and Full runs both in order. The first reads the mesh
		/// collection, profile type and optional profile brep, and returns true at once in
		/// PartialFirstStep. The second picks the feature solid collections. Returns false when
		/// graphics is not a nesting part, when its Entities or Part is null, on cancellation, or
		/// when neither a mesh collection nor a profile brep was found.
		/// </summary>
		protected override bool LoadGraphicsData()
		{
			this.SetProgressBarText(Traduction.TradWord(4253));

			if (mode == ModelingMode.Full || mode == ModelingMode.PartialFirstStep)
			{
				// load good graphics reference
				if (RefreshProgressBar() && graphics.Type == ObjectType.NestingPart)
				{
					NestingPartObject nestingPartObject = (NestingPartObject)graphics;

					// check if entities initialized
					if (nestingPartObject.Entities != null && nestingPartObject.Part != null)
					{
						NestingPartGraphics nestingPart = nestingPartObject.Part;
						// mesh part graphic levels
						deformedMeshCol = nestingPart.DeformedMeshes;
						// Uses the deformed meshes when present and falls back to the plain meshes
						// when the part has none.
						if (deformedMeshCol == null)
							deformedMeshCol = nestingPart.Meshes;

						// part graphic levels
						profileType = nestingPart.GetProfileType();

						// part profile
						if (Param.ComplexPartManagement)
						{
							// Read only when Param.ComplexPartManagement is set. Otherwise
							// partProfileBrep stays null and no profile brep is built later.
							partProfileBrep = nestingPart.PartProfileBrep;
						}

						// check for thread abort request
						if (IsCanceled())
							return false;

						// check for profile streaming mode
						if (mode == ModelingMode.PartialFirstStep)
							return true;
					}
				}
			}
			// In PartialLastStep this block relies on deformedMeshCol and partProfileBrep still
			// holding the values loaded by the first step.
			if (mode == ModelingMode.Full || mode == ModelingMode.PartialLastStep)
			{
				// load good graphics reference
				if (RefreshProgressBar() && graphics.Type == ObjectType.NestingPart)
				{
					NestingPartObject nestingPartObject = (NestingPartObject)graphics;

					// check if entities initialized
					if (nestingPartObject.Entities != null && nestingPartObject.Part != null)
					{
						// mesh part
						if (deformedMeshCol != null)
						{
							// Feature collections are chosen only when a mesh collection exists,
							// and the variant follows its deformation state. For example, with
							// DeformedMeshes null and Meshes not deformed, holes come from
							// FastHoleSolids and folds from FoldSolids.
							NestingPartGraphics nestingPart = nestingPartObject.Part;

							// Cancellation is checked before any collection is assigned, so a
							// cancelled load leaves every feature field null.
							if (IsCanceled()) return false;

							// scribing
							if (deformedMeshCol.ItemData.Deformation == DeformationState.Deformed)
							{
								scribingCol = nestingPart.FastDeformedScribingSolids;
							}
							else
							{
								scribingCol = nestingPart.FastScribingSolids;
							}
							// hole
							if (deformedMeshCol.ItemData.Deformation == DeformationState.Deformed)
							{
								holeCol = nestingPart.FastDeformedHoleSolids;
							}
							else
							{
								holeCol = nestingPart.FastHoleSolids;
							}
							// milling
							if (deformedMeshCol.ItemData.Deformation == DeformationState.Deformed)
							{
								millingCol = nestingPart.FastDeformedMillingSolids;
							}
							else
							{
								millingCol = nestingPart.FastMillingSolids;
							}
							// leadcut
							if (deformedMeshCol.ItemData.Deformation == DeformationState.Deformed)
							{
								leadcutCol = nestingPart.DeformedLeadcutSolids;
							}
							else
							{
								leadcutCol = nestingPart.LeadcutSolids;
							}
							// Toolpaths, hole legends and chamfers have a single source whatever
							// the deformation state.
							toolpathCol = nestingPart.ToolpathSolids;

							// marking
							if (deformedMeshCol.ItemData.Deformation == DeformationState.Deformed)
							{
								markingCol = nestingPart.FastDeformedMarkingSolids;
							}
							else
							{
								markingCol = nestingPart.FastMarkingSolids;
							}
							// fold (no deformed folds available)
							if (deformedMeshCol.ItemData.Deformation != DeformationState.Deformed)
							{
								// For a deformed mesh, foldCol keeps the null that InitializeData
								// gave it, so no folds are modeled.
								foldCol = nestingPart.FoldSolids;
							}
							// legends
							holeLegendCol = nestingPart.HoleLegends;

							// chamfer
							chamferCol = nestingPart.ChamferSolids;

							// check for thread abort request
							if (IsCanceled())
								return false;

							return true;
						}
						// part profile
						else if (partProfileBrep != null)
						{
							// For a profile-only part, loading succeeds with every feature
							// collection left null.
							return true;
						}
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Checks what was loaded and sizes the progress bar. It adds one step for the mesh
		/// collection and one for each hole, scribing, milling, marking and fold solid and each
		/// hole legend, plus leadcut and toolpath solids for a deformed profile.
		/// InitializeProgressBar runs after each increment. Any invalid item fails the whole check,
		/// which skips all modeling. Example: a full run with 3 hole solids, 2 markings and 1
		/// legend raises pgbTotal by 1 + 3 + 2 + 1 = 7. Chamfer solids are neither checked nor
		/// counted.
		/// </summary>
		protected override bool CheckGraphicsData()
		{
			this.SetProgressBarText(Traduction.TradWord(4151));

			// check total steps
			if (mode == ModelingMode.Full || mode == ModelingMode.PartialFirstStep)
			{
				// Only Meshes[0] is inspected for triangles and vertices; the later meshes are not
				// looked at here.
				if (RefreshProgressBar() && deformedMeshCol != null)
				{
					if (deformedMeshCol.Meshes == null || deformedMeshCol.Meshes.Count == 0)
						return false;

					// check changes
					if (deformedMeshCol.Meshes[0].Triangles.Count == 0 || deformedMeshCol.Meshes[0].Vertices.Count == 0)
						return false;

					// update progress bar
					pgbTotal++;
					InitializeProgressBar(pgbTotal);

					// check for profile streaming mode
					if (mode == ModelingMode.PartialFirstStep)
						return RefreshProgressBar();
				}
			}
			// With no mesh collection, PartialFirstStep falls past the first block and ends at the
			// final return false.
			if (mode == ModelingMode.Full || mode == ModelingMode.PartialLastStep)
			{
				if (RefreshProgressBar())
				{
					if (holeCol != null)
					{
						// check solids
						if (holeCol.Solids != null && holeCol.Solids.Count > 0)
						{
							// Each hole solid must be a PlanarSolid, the type that
							// RunPartMeshHoleModeling converts. The same rule applies to
							// scribings, millings, leadcuts, toolpaths and folds, while markings
							// must be TextSolid.
							foreach (SolidData solidData in holeCol.Solids)
							{
								if (solidData.Solid == null || !(solidData.Solid is PlanarSolid)) return false;

								// update progress bar
								pgbTotal++;
								InitializeProgressBar(pgbTotal);
								RefreshProgressBar();
							}
						}
					}

					// check for thread abort request
					if (IsCanceled())
						return false;

					if (scribingCol != null)
					{
						// check solids
						if (scribingCol.Solids != null && scribingCol.Solids.Count > 0)
						{
							foreach (SolidData solidData in scribingCol.Solids)
							{
								if (solidData.Solid == null || !(solidData.Solid is PlanarSolid)) return false;

								// update progress bar
								pgbTotal++;
								InitializeProgressBar(pgbTotal);
								RefreshProgressBar();
							}
						}
					}

					// check for thread abort request
					if (IsCanceled())
						return false;

					if (millingCol != null)
					{
						// check solids
						if (millingCol.Solids != null && millingCol.Solids.Count > 0)
						{
							foreach (SolidData solidData in millingCol.Solids)
							{
								if (solidData.Solid == null || !(solidData.Solid is PlanarSolid)) return false;

								// update progress bar
								pgbTotal++;
								InitializeProgressBar(pgbTotal);
								RefreshProgressBar();
							}
						}
					}

					// check for thread abort request
					if (IsCanceled())
						return false;

					// Leadcut and toolpath solids are checked and counted only for a deformed
					// profile type. Otherwise they can still be modeled later, with no progress
					// step reserved for them.
					if (profileType == ProfileType.Deformed)
					{
						if (leadcutCol != null)
						{
							// check solids
							if (leadcutCol.Solids != null && leadcutCol.Solids.Count > 0)
							{
								foreach (SolidData solidData in leadcutCol.Solids)
								{
									if (solidData.Solid == null || !(solidData.Solid is PlanarSolid)) return false;

									// update progress bar
									pgbTotal++;
									InitializeProgressBar(pgbTotal);
									RefreshProgressBar();
								}
							}
						}

						// check for thread abort request
						if (IsCanceled())
							return false;
					}
					if (profileType == ProfileType.Deformed)
					{
						if (toolpathCol != null)
						{
							// check solids
							if (toolpathCol.Solids != null && toolpathCol.Solids.Count > 0)
							{
								foreach (SolidData solidData in toolpathCol.Solids)
								{
									if (solidData.Solid == null || !(solidData.Solid is PlanarSolid)) return false;

									// update progress bar
									pgbTotal++;
									InitializeProgressBar(pgbTotal);
									RefreshProgressBar();
								}
							}
						}

						// check for thread abort request
						if (IsCanceled())
							return false;
					}

					if (markingCol != null)
					{
						// check solids
						if (markingCol.Solids != null && markingCol.Solids.Count > 0)
						{
							foreach (SolidData solidData in markingCol.Solids)
							{
								if (solidData.Solid == null || !(solidData.Solid is TextSolid)) return false;

								// update progress bar
								pgbTotal++;
								InitializeProgressBar(pgbTotal);
								RefreshProgressBar();
							}
						}
					}

					// check for thread abort request
					if (IsCanceled())
						return false;

					if (foldCol != null)
					{
						// check solids
						if (foldCol.Solids != null && foldCol.Solids.Count > 0)
						{
							foreach (SolidData solidData in foldCol.Solids)
							{
								if (solidData.Solid == null || !(solidData.Solid is PlanarSolid)) return false;

								// update progress bar
								pgbTotal++;
								InitializeProgressBar(pgbTotal);
								RefreshProgressBar();
							}
						}
					}

					// check for thread abort request
					if (IsCanceled())
						return false;

					if (holeLegendCol != null)
					{
						// check legends
						if (holeLegendCol.Legends != null && holeLegendCol.Legends.Count > 0)
						{
							foreach (LegendData legendData in holeLegendCol.Legends)
							{
								// Each legend needs a non-empty label and a color other than
								// Color.Empty.
								if (string.IsNullOrEmpty(legendData.Label)) return false;
								if (legendData.Color == Color.Empty) return false;

								// update progress bar
								pgbTotal++;
								InitializeProgressBar(pgbTotal);
								RefreshProgressBar();
							}
						}
					}

					// check for thread abort request
					if (IsCanceled())
						return false;

					// The result also depends on this refresh, so a refresh that returns false
					// fails the check.
					return RefreshProgressBar();
				}
			}
			return false;
		}
		/// <summary>
		/// First half of the split run. It builds the part meshes, then the profile brep, and stops
		/// between the two on cancellation.
		/// </summary>
		protected override void RunStartPartialModeling()
		{
			this.SetProgressBarText(Traduction.TradWord(5001));

			// check exit
			if (RefreshProgressBar() && viewport != null)
			{
				// parts
				RunPartMeshModeling();
				if (IsCanceled()) return;

				RunPartProfileModeling();
				IsCanceled();
			}
		}
		/// <summary>
		/// Second half of the split run. It runs only when the first step produced at least one
		/// part mesh, so a profile-only part gets no feature entities here. The order is legends,
		/// folds, leadcuts, toolpaths, markings, millings, scribings, holes, chamfers. A
		/// cancellation between steps leaves the later output lists null.
		/// </summary>
		protected override void RunEndPartialModeling()
		{
			// check exit
			if (RefreshProgressBar() && viewport != null)
			{
				// parts
				if (parts != null && parts.Count > 0)
				{
					RunPartProfileLegendModeling();
					if (IsCanceled()) return;

					RunPartMeshFoldModeling();
					if (IsCanceled()) return;

					RunPartMeshLeadcutModeling();
					if (IsCanceled()) return;

					RunPartMeshToolpathModeling();
					if (IsCanceled()) return;

					RunPartMeshMarkingModeling();
					if (IsCanceled()) return;

					RunPartMeshMillingModeling();
					if (IsCanceled()) return;

					RunPartMeshScribingModeling();
					if (IsCanceled()) return;

					RunPartMeshHoleModeling();
					if (IsCanceled()) return;

					RunPartProfileChamferModeling();
					IsCanceled();
				}
			}
		}
		/// <summary>
		/// Converts each usable MeshData to an Eyeshot mesh. Entries that lack vertices, triangles
		/// or element data, or that fail conversion, are skipped with no progress update. parts is
		/// created only when the first mesh is added, so it stays null when nothing converts, and
		/// RunEndPartialModeling then does nothing.
		/// </summary>
		private void RunPartMeshModeling()
		{
			#region Parts

			if (deformedMeshCol != null && deformedMeshCol.Meshes != null && deformedMeshCol.Meshes.Count > 0)
			{
				// parts
				foreach (MeshData meshData in deformedMeshCol.Meshes)
				{
					if (meshData.Vertices == null) continue;
					if (meshData.Triangles == null) continue;

					if (meshData.ElementData == null)
						continue;

					// convert to eyeshot mesh
					Mesh mesh = EyeshotHelper.GetMesh(meshData);
					if (mesh == null) continue;

					// parsing
					if (meshData.ElementData.Color != Color.Empty)
					{
						mesh.ColorMethod = MeshColor.byLayer;
						mesh.Color = meshData.ElementData.Color;
						if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
							mesh.Color = Color.FromArgb(127, mesh.Color);
					}

					// add to list
					if (parts == null)
						parts = new List<Mesh>();
					parts.Add(mesh);

					// check
					if (UpdateProgressBar() == false) return;
				}
			}
			#endregion
		}
		/// <summary>
		/// Turns each hole PlanarSolid into Eyeshot entities at the viewport tolerance. The list is
		/// made anew on each run once there is at least one solid. Progress advances once per
		/// solid, skipped ones included, while cancellation is checked after every entity, so the
		/// loop can stop partway through a solid.
		/// </summary>
		private void RunPartMeshHoleModeling()
		{
			#region Holes

			if (holeCol != null && holeCol.Solids != null)
			{
				// check solids
				if (holeCol.Solids.Count > 0)
				{
					this.SetProgressBarText(Traduction.TradWord(5104));
					if (RefreshProgressBar())
					{
						// parts
						holes = new List<DxfEntity>();
						foreach (SolidData solidData in holeCol.Solids)
						{
							// check solid element
							if (solidData.Solid != null && solidData.ElementData != null)
							{
								PrimitiveSolid solid = solidData.Solid;

								// entities
								if (solid is PlanarSolid)
								{
									// create entities
									var entities = ((PlanarSolid)solid).GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
									if (entities != null && entities.Count > 0)
									{
										foreach (DxfEntity entity in entities)
										{
											// add to entity list
											holes.Add(entity);

											// parsing
											if (solidData.ElementData.Color != Color.Empty)
											{
												entity.ColorMethod = MeshColor.byLayer;
												entity.Color = solidData.ElementData.Color;
												if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
													entity.Color = Color.FromArgb(127, entity.Color);
											}
											// Virtual elements are drawn dashed and light gray,
											// which replaces the element color and its
											// transparency. If the viewport has no "Dashed" line
											// type, they keep their normal look.
											if (solidData.ElementData.IsVirtual)
											{
												if (viewport.LineTypes.Contains("Dashed"))
												{
													entity.LineTypeMethod = MeshColor.byLayer;
													entity.LineTypeName = "Dashed";
													entity.Color = Color.LightGray;
												}
											}
											// check for thread abort request
											if (IsCanceled())
												return;
										}
									}
								}
							}
							// check
							if (UpdateProgressBar() == false) return;
						}
					}
				}
			}
			#endregion
		}
		/// <summary>
		/// Same conversion as for holes, applied to scribing solids. Virtual scribings use the
		/// "Interrupted" line type when the viewport has it.
		/// </summary>
		private void RunPartMeshScribingModeling()
		{
			#region Scribings

			if (scribingCol != null && scribingCol.Solids != null)
			{
				// check solids
				if (scribingCol.Solids.Count > 0)
				{
					this.SetProgressBarText(Traduction.TradWord(5062));
					if (RefreshProgressBar())
					{
						// parts
						scribings = new List<DxfEntity>();
						foreach (SolidData solidData in scribingCol.Solids)
						{
							// check solid element
							if (solidData.Solid != null && solidData.ElementData != null)
							{
								PrimitiveSolid solid = solidData.Solid;

								// entities
								if (solid is PlanarSolid)
								{
									// create entities
									var entities = ((PlanarSolid)solid).GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
									if (entities != null && entities.Count > 0)
									{
										foreach (DxfEntity entity in entities)
										{
											// add to entity list
											scribings.Add(entity);

											// parsing
											if (solidData.ElementData.Color != Color.Empty)
											{
												entity.ColorMethod = MeshColor.byLayer;
												entity.Color = solidData.ElementData.Color;
												if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
													entity.Color = Color.FromArgb(127, entity.Color);
											}
											if (solidData.ElementData.IsVirtual)
											{
												if (viewport.LineTypes.Contains("Interrupted"))
												{
													entity.LineTypeMethod = MeshColor.byLayer;
													entity.LineTypeName = "Interrupted";
													entity.Color = Color.LightGray;
												}
											}
											// check for thread abort request
											if (IsCanceled())
												return;
										}
									}
								}
							}
							// check
							if (UpdateProgressBar() == false) return;
						}
					}
				}
			}
			#endregion
		}
		/// <summary>
		/// Same conversion as for holes, applied to milling solids. Virtual millings use "Phantom
		/// 3" when the viewport has it.
		/// </summary>
		private void RunPartMeshMillingModeling()
		{
			#region Millings

			if (millingCol != null && millingCol.Solids != null)
			{
				// check solids
				if (millingCol.Solids.Count > 0)
				{
					this.SetProgressBarText(Traduction.TradWord(4979));
					if (RefreshProgressBar())
					{
						// parts
						millings = new List<DxfEntity>();
						foreach (SolidData solidData in millingCol.Solids)
						{
							// check solid element
							if (solidData.Solid != null && solidData.ElementData != null)
							{
								PrimitiveSolid solid = solidData.Solid;

								// entities
								if (solid is PlanarSolid)
								{
									// create entities
									var entities = ((PlanarSolid)solid).GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
									if (entities != null && entities.Count > 0)
									{
										foreach (DxfEntity entity in entities)
										{
											// add to entity list
											millings.Add(entity);

											// parsing
											if (solidData.ElementData.Color != Color.Empty)
											{
												entity.ColorMethod = MeshColor.byLayer;
												entity.Color = solidData.ElementData.Color;
												if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
													entity.Color = Color.FromArgb(127, entity.Color);
											}
											if (solidData.ElementData.IsVirtual)
											{
												if (viewport.LineTypes.Contains("Phantom 3"))
												{
													entity.LineTypeMethod = MeshColor.byLayer;
													entity.LineTypeName = "Phantom 3";
													entity.Color = Color.LightGray;
												}
											}
											// check for thread abort request
											if (IsCanceled())
												return;
										}
									}
								}
							}
							// check
							if (UpdateProgressBar() == false) return;
						}
					}
				}
			}
			#endregion
		}
		/// <summary>
		/// Same conversion as for holes, applied to leadcut solids, with one extra filter. Only
		/// elements whose subtype is LeadcutTooling produce entities, yet every solid still
		/// advances the progress bar.
		/// </summary>
		private void RunPartMeshLeadcutModeling()
		{
			#region Leadcuts

			if (leadcutCol != null && leadcutCol.Solids != null)
			{
				// check solids
				if (leadcutCol.Solids.Count > 0)
				{
					this.SetProgressBarText(Traduction.TradWord(3253));
					if (RefreshProgressBar())
					{
						// parts
						leadcuts = new List<DxfEntity>();
						foreach (SolidData solidData in leadcutCol.Solids)
						{
							// check solid element
							if (solidData.Solid != null && solidData.ElementData != null)
							{
								PrimitiveSolid solid = solidData.Solid;

								// entities
								if (solid is PlanarSolid)
								{
									// create entities
									var entities = ((PlanarSolid)solid).GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
									if (entities != null && entities.Count > 0 && solidData.ElementData.Subtype == ElementSubtype.LeadcutTooling)
									{
										foreach (DxfEntity entity in entities)
										{
											// add to entity list
											leadcuts.Add(entity);

											// parsing
											if (solidData.ElementData.Color != Color.Empty)
											{
												entity.ColorMethod = MeshColor.byLayer;
												entity.Color = solidData.ElementData.Color;
												if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
													entity.Color = Color.FromArgb(127, entity.Color);
											}
											// Virtual leadcuts use "Phantom 2" and light gray when
											// the viewport has that line type.
											if (solidData.ElementData.IsVirtual)
											{
												if (viewport.LineTypes.Contains("Phantom 2"))
												{
													entity.LineTypeMethod = MeshColor.byLayer;
													entity.LineTypeName = "Phantom 2";
													entity.Color = Color.LightGray;
												}
											}
											// check for thread abort request
											if (IsCanceled())
												return;
										}
									}
								}
							}
							// check
							if (UpdateProgressBar() == false) return;
						}
					}
				}
			}
			#endregion
		}
		/// <summary>
		/// Same conversion as for holes, applied to toolpath solids. Virtual toolpaths use "Phantom
		/// 4" when the viewport has it.
		/// </summary>
		private void RunPartMeshToolpathModeling()
		{
			#region Toolpaths

			if (toolpathCol != null && toolpathCol.Solids != null)
			{
				// check solids
				if (toolpathCol.Solids.Count > 0)
				{
					this.SetProgressBarText(Traduction.TradWord(3212));
					if (RefreshProgressBar())
					{
						// parts
						toolpaths = new List<DxfEntity>();
						foreach (SolidData solidData in toolpathCol.Solids)
						{
							// check solid element
							if (solidData.Solid != null && solidData.ElementData != null)
							{
								PrimitiveSolid solid = solidData.Solid;

								// entities
								if (solid is PlanarSolid)
								{
									// create entities
									var entities = ((PlanarSolid)solid).GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
									if (entities != null && entities.Count > 0)
									{
										foreach (DxfEntity entity in entities)
										{
											// add to entity list
											toolpaths.Add(entity);

											// parsing
											if (solidData.ElementData.Color != Color.Empty)
											{
												entity.ColorMethod = MeshColor.byLayer;
												entity.Color = solidData.ElementData.Color;
												if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
													entity.Color = Color.FromArgb(127, entity.Color);
											}
											if (solidData.ElementData.IsVirtual)
											{
												if (viewport.LineTypes.Contains("Phantom 4"))
												{
													entity.LineTypeMethod = MeshColor.byLayer;
													entity.LineTypeName = "Phantom 4";
													entity.Color = Color.LightGray;
												}
											}
											// check for thread abort request
											if (IsCanceled())
												return;
										}
									}
								}
							}
							// check
							if (UpdateProgressBar() == false) return;
						}
					}
				}
			}
			#endregion
		}
		/// <summary>
		/// Converts TextSolid markings instead of PlanarSolid. Virtual markings keep their line
		/// type and only turn light gray, and only when the element has a non-empty color, since
		/// that test sits inside the color branch.
		/// </summary>
		private void RunPartMeshMarkingModeling()
		{
			#region Markings

			if (markingCol != null && markingCol.Solids != null)
			{
				// check solids
				if (markingCol.Solids.Count > 0)
				{
					this.SetProgressBarText(Traduction.TradWord(3125));
					if (RefreshProgressBar())
					{
						// parts
						markings = new List<DxfEntity>();
						foreach (SolidData solidData in markingCol.Solids)
						{
							// check solid element
							if (solidData.Solid != null && solidData.ElementData != null)
							{
								PrimitiveSolid solid = solidData.Solid;

								// entities
								if (solid is TextSolid)
								{
									// create entities
									var entities = ((TextSolid)solid).GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
									if (entities != null && entities.Count > 0)
									{
										foreach (DxfEntity entity in entities)
										{
											// add to entity list
											markings.Add(entity);

											// parsing
											if (solidData.ElementData.Color != Color.Empty)
											{
												entity.ColorMethod = MeshColor.byLayer;
												entity.Color = solidData.ElementData.Color;
												if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
													entity.Color = Color.FromArgb(127, entity.Color);
												if (solidData.ElementData.IsVirtual)
												{
													entity.Color = Color.LightGray;
												}
											}
											// check for thread abort request
											if (IsCanceled())
												return;
										}
									}
								}
							}
							// check
							if (UpdateProgressBar() == false) return;
						}
					}
				}
			}
			#endregion
		}
		/// <summary>
		/// Same conversion as for holes, applied to fold solids; virtual folds use "Phantom".
		/// foldCol is null for deformed parts, so this produces nothing for them.
		/// </summary>
		private void RunPartMeshFoldModeling()
		{
			#region Folds

			if (foldCol != null && foldCol.Solids != null)
			{
				// check solids
				if (foldCol.Solids.Count > 0)
				{
					this.SetProgressBarText(Traduction.TradWord(3193));
					if (RefreshProgressBar())
					{
						// parts
						folds = new List<DxfEntity>();
						foreach (SolidData solidData in foldCol.Solids)
						{
							// check solid element
							if (solidData.Solid != null && solidData.ElementData != null)
							{
								PrimitiveSolid solid = solidData.Solid;

								// entities
								if (solid is PlanarSolid)
								{
									// create entities
									var entities = ((PlanarSolid)solid).GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
									if (entities != null && entities.Count > 0)
									{
										foreach (DxfEntity entity in entities)
										{
											// add to entity list
											folds.Add(entity);

											// parsing
											if (solidData.ElementData.Color != Color.Empty)
											{
												entity.ColorMethod = MeshColor.byLayer;
												entity.Color = solidData.ElementData.Color;
												if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
													entity.Color = Color.FromArgb(127, entity.Color);
											}
											if (solidData.ElementData.IsVirtual)
											{
												if (viewport.LineTypes.Contains("Phantom"))
												{
													entity.LineTypeMethod = MeshColor.byLayer;
													entity.LineTypeName = "Phantom";
													entity.Color = Color.LightGray;
												}
											}
											// check for thread abort request
											if (IsCanceled())
												return;
										}
									}
								}
							}
							// check
							if (UpdateProgressBar() == false) return;
						}
					}
				}
			}
			#endregion
		}
		/// <summary>
		/// Wraps each LegendData in a GraphicLegendItem with no further filtering.
		/// CheckGraphicsData has already required a label and a color for each one.
		/// </summary>
		private void RunPartProfileLegendModeling()
		{
			#region Legends

			if (holeLegendCol != null && holeLegendCol.Legends != null)
			{
				// check legends
				if (holeLegendCol.Legends.Count > 0)
				{
					this.SetProgressBarText(Traduction.TradWord(3458));
					if (RefreshProgressBar())
					{
						// parts
						holeLegends = new List<GraphicLegendItem>();
						foreach (LegendData legendData in holeLegendCol.Legends)
						{
							GraphicLegendItem legend = new GraphicLegendItem(legendData);
							holeLegends.Add(legend);

							// check
							if (UpdateProgressBar() == false) return;
						}
					}
				}
			}
			#endregion
		}
		/// <summary>
		/// Builds chamfer pins rather than plain entities. Each entity from a chamfer PlanarSolid
		/// goes to CreatePin with its first and last vertex, and the resulting entities are kept in
		/// chamfers and also added to the viewport's "Chamfers" layer. Unlike the other feature
		/// steps, this one writes into the viewport, through multiThreading.InvokeMethod rather
		/// than directly from the worker thread.
		/// </summary>
		private void RunPartProfileChamferModeling()
		{
			#region Chamfers

			if (chamferCol != null && chamferCol.Solids != null)
			{
				// check solids
				if (chamferCol.Solids.Count > 0)
				{
					this.SetProgressBarText(Traduction.TradWord(3564));
					if (RefreshProgressBar())
					{
						// parts
						chamfers = new List<DxfEntity>();
						foreach (SolidData solidData in chamferCol.Solids)
						{
							// check solid element
							if (solidData.Solid != null && solidData.ElementData != null)
							{
								// check visibility
								bool showMachinedSolids = viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids;
								// With ShowMachinedSolids off, every chamfer is drawn; with it on,
								// virtual chamfers are skipped.
								if (showMachinedSolids == false || solidData.ElementData.IsVirtual == false)
								{
									PlanarSolid solid = solidData.Solid as PlanarSolid;

									// entities
									if (solid != null)
									{
										// create entities
										var entities = solid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
										if (entities != null && entities.Count > 0)
										{
											// pinEntities is declared inside the loop body, so
											// each queued delegate captures its own list and adds
											// only the pins built from its own entity.
											foreach (DxfEntity entity in entities)
											{
												// create pin
												List<DxfEntity> pinEntities = CreatePin(solidData, entity.Vertices[0], entity.Vertices.Last(), false, 0.65, Color.LightGray, solidData.ElementData.Color);

												// add to entity list
												chamfers.AddRange(pinEntities);

												// add to viewport
												multiThreading.InvokeMethod(new MethodInvoker(() =>
												{
													foreach (DxfEntity pinEntity in pinEntities)
													{
														// Pins are added only if the viewport already has a
														// "Chamfers" layer; otherwise they stay only in the
														// chamfers list.
														if (viewport.Layers.Contains("Chamfers"))
															viewport.Entities.Add(pinEntity, "Chamfers");
													}
												}));

												// check for thread abort request
												if (IsCanceled())
													return;
											}
										}
									}
								}
							}
							// check
							if (UpdateProgressBar() == false) return;
						}
					}
				}
			}
			#endregion
		}
		/// <summary>
		/// Converts the loaded profile brep to an Eyeshot Brep and colors it from the element data.
		/// The brep uses byParent coloring, and every face is also given the color, with alpha 127
		/// when transparency is on. It does anything only when Param.ComplexPartManagement let
		/// LoadGraphicsData fill partProfileBrep.
		/// </summary>
		private void RunPartProfileModeling()
		{
			#region Profile

			if (partProfileBrep != null && partProfileBrep.Brep != null)
			{
				// part profile
				if (RefreshProgressBar())
				{
					// initialize 3d color
					profileBrep = ValvoNia.Cad.Graphics.EyeshotHelper.ToBrep(partProfileBrep.Brep);

					// parsing
					profileBrep.ColorMethod = MeshColor.byParent;
					profileBrep.Color = partProfileBrep.ElementData.Color;
					if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
						profileBrep.Color = Color.FromArgb(127, profileBrep.Color);

					foreach (var face in profileBrep.Faces)
					{
						face.Color = partProfileBrep.ElementData.Color;
						if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
							face.Color = Color.FromArgb(127, profileBrep.Color);
					}
				}
			}
			#endregion
		}

		#endregion
	}
}
