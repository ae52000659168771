/*
 * Runs as a background work unit that turns a project preview's part graphics into 3D display
 * entities for a viewport. DoWork drives a fixed sequence: InitializeData clears the state,
 * LoadGraphicsData copies each part's mesh or profile brep and its feature solid collections into
 * per-part dictionaries according to the viewport's modeling options, CheckGraphicsData validates
 * that data and sizes the progress bar, and RunModeling converts it step by step into entity
 * dictionaries exposed through the internal properties. Every stage reports progress and checks
 * for cancellation, and a failed check or a cancel stops the chain with the later outputs left
 * null.
 */
namespace ElnoRa.Graphics.WorkUnits
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Threading;
	using devDept.Eyeshot.Entities;
	using ValvoNia.Base;
	using ValvoNia.Base.Enums;
	using Jalvavel.Graphics;
	using Jalvavel.Graphics.GraphicsData;
	using Jalvavel.Graphics.Solids;
	using ElnoRa.Graphics.Viewports;
	using ThreadPool = ValvoNia.Base.Threading.ThreadPool;

	/// <summary>
	/// Relies on inherited state and helpers (graphics, viewport, pgbTotal, exception, the progress
	/// bar methods and IsCanceled) that tie its stages together across one DoWork run.
	/// </summary>
	public class ProjectPreviewWorkunitMesh3D : PreviewWorkUnit3D
	{
		/// <summary>
		/// Source mesh per part, keyed by the id from GetPartId so that every source dictionary
		/// uses the same key for one part; when both exist the deformed mesh is stored instead of
		/// the plain one.
		/// </summary>
		private Dictionary<int, MeshData> meshes;
		/// <summary>
		/// Feature solid collections per part id, filled only while the matching modeling option is
		/// on; a value can be null when the part graphics provide no collection of that kind.
		/// </summary>
		private Dictionary<int, SolidCollectionData> scribings;
		private Dictionary<int, SolidCollectionData> holes;
		private Dictionary<int, SolidCollectionData> millings;
		private Dictionary<int, SolidCollectionData> leadcuts;
		private Dictionary<int, SolidCollectionData> toolpaths;
		private Dictionary<int, SolidCollectionData> markings;
		private Dictionary<int, SolidCollectionData> folds;
		/// <summary>
		/// Profile breps, loaded only for parts that have neither a deformed nor a plain mesh.
		/// </summary>
		private Dictionary<int, BrepData> breps;
		/// <summary>
		/// Legend data of the active custom color groups; after loading it can be null when the
		/// option is on but no group is active.
		/// </summary>
		private LegendCollectionData customColors;
		/// <summary>
		/// Outputs of RunModeling, one per Draw step; each stays null until its step runs, so it is
		/// null after InitializeData, after a failed check, after a cancel before that step, or
		/// when its source dictionary is empty.
		/// </summary>
		private Dictionary<int, Mesh> parts;
		private Dictionary<int, List<Entity>> scribingEntities;
		private Dictionary<int, List<Entity>> holeEntities;
		private Dictionary<int, List<Entity>> leadcutEntities;
		private Dictionary<int, List<Entity>> millingEntities;
		private Dictionary<int, List<Entity>> toolpathEntities;
		private Dictionary<int, List<Entity>> markingEntities;
		private Dictionary<int, List<Entity>> foldEntities;
		private Dictionary<int, Brep> brepEntities;
		private List<GraphicLegendItem> customColorItems;

		/// <summary>
		/// Hands out the built dictionaries themselves, so readers see null for any step that did
		/// not run in the last pass.
		/// </summary>
		internal Dictionary<int, Mesh> Parts => this.parts;

		internal Dictionary<int, List<Entity>> Scribings => this.scribingEntities;

		internal Dictionary<int, List<Entity>> Holes => this.holeEntities;

		internal Dictionary<int, List<Entity>> Millings => this.millingEntities;

		internal Dictionary<int, List<Entity>> Leadcuts => this.leadcutEntities;

		internal Dictionary<int, List<Entity>> Toolpaths => this.toolpathEntities;

		internal Dictionary<int, List<Entity>> Markings => this.markingEntities;

		internal Dictionary<int, List<Entity>> Folds => this.foldEntities;

		internal Dictionary<int, Brep> Breps => this.brepEntities;

		internal List<GraphicLegendItem> CustomColors => customColorItems;

		/// <summary>
		/// Initializes a new instance of the <see cref="ProjectPreviewWorkunitMesh3D" /> class.
		/// </summary>
		/// <param name="viewport">The 3D viewport.</param>
		public ProjectPreviewWorkunitMesh3D(ViewportEyeshot3D viewport)
			: base(viewport)
		{
		}

		/// <summary>
		/// Implements the Work unit action.
		/// </summary>
		/// <param name="worker">Background worker instance.</param>
		/// <param name="doWorkEventArgs">Background worker do work event arguments.</param>
		public override void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs)
		{
			// Setup thread name and add to worker thread list
			try
			{
				// Only an unnamed thread is named and registered, and only when the pool's list
				// exists; any exception here is swallowed, so registration trouble never stops the
				// work.
				if (string.IsNullOrEmpty(Thread.CurrentThread.Name) && ThreadPool.ThreadList != null)
				{
					Thread.CurrentThread.Name = "WorkUnit-Thread";
					ThreadPool.AddThread(Thread.CurrentThread, ThreadType.Other);
				}
			}
			catch (Exception)
			{
			}

			// The base work runs before the mode is set and before any data of this class is reset
			// or loaded.
			base.DoWork(worker, doWorkEventArgs);

			try
			{
				this.SetMode();

				// Must precede loading, because LoadGraphicsData adds into the dictionaries
				// created here; without it the adds hit null dictionaries or mix in parts from an
				// earlier run on the same instance.
				this.InitializeData();

				// Modeling runs only when loading finished uncanceled and every mesh and solid
				// passed the check; otherwise all entity outputs remain null.
				if (this.LoadGraphicsData())
				{
					if (this.CheckGraphicsData())
					{
						this.RunModeling();
					}
				}

				// This text and refresh run whether or not modeling happened, including after a
				// cancel or a failed check.
				this.SetProgressBarText(Traduction.TradWord("Grafik-Daten werden initialisiert..."));
				this.RefreshProgressBar();
			}
			catch (Exception e)
			{
				// A failure is kept in the inherited exception field instead of being rethrown, so
				// the caller learns of it only by reading that field.
				exception = e;
			}
			finally
			{
				// Remove thread from worker thread list
				if (Thread.CurrentThread.Name == "WorkUnit-Thread")
				{
					// Removal is keyed on the name set above; the thread keeps that name, so a
					// later run on it skips the registration block but still reaches this removal.
					ThreadPool.RemoveThread(Thread.CurrentThread);
				}
			}
		}

		/// <summary>
		/// Initializes all data for the current viewport type.
		/// </summary>
		protected internal override void InitializeData()
		{
			// Base initialization runs first, before this class resets its own state.
			base.InitializeData();

			// Fresh empty source dictionaries are needed because loading adds only keys that are
			// not yet present, so leftovers from a previous run would win over new data.
			this.meshes = new Dictionary<int, MeshData>();
			this.scribings = new Dictionary<int, SolidCollectionData>();
			this.holes = new Dictionary<int, SolidCollectionData>();
			this.millings = new Dictionary<int, SolidCollectionData>();
			this.leadcuts = new Dictionary<int, SolidCollectionData>();
			this.toolpaths = new Dictionary<int, SolidCollectionData>();
			this.markings = new Dictionary<int, SolidCollectionData>();
			this.folds = new Dictionary<int, SolidCollectionData>();
			this.breps = new Dictionary<int, BrepData>();
			this.customColors = new LegendCollectionData();
			// Outputs go back to null rather than to empty collections, so a null output means its
			// Draw step has not run in this pass.
			this.parts = null;
			this.scribingEntities = null;
			this.holeEntities = null;
			this.leadcutEntities = null;
			this.millingEntities = null;
			this.toolpathEntities = null;
			this.markingEntities = null;
			this.foldEntities = null;
			this.brepEntities = null;
			this.customColorItems = null;
		}

		/// <summary>
		/// Gets the graphics data from the work unit class.
		/// </summary>
		protected override bool LoadGraphicsData()
		{
			this.SetProgressBarText(Traduction.TradWord("Graphics Daten werden geladen..."));

			// A failed refresh returns false at once, which skips both the check and the modeling.
			if (this.RefreshProgressBar())
			{
				// Any other graphics type falls through to return true with empty dictionaries, so
				// the check passes and RunModeling builds nothing.
				if (graphics.Type == Jalvavel.Graphics.ObjectType.ProjectPreview)
				{
					PartGraphics partGraphic = null;
					ProjectPreviewObject projectObject = (ProjectPreviewObject)graphics;

					// Keys are item ids across all assemblies; several items may belong to the
					// same part.
					Dictionary<int, PartGraphics> parts = projectObject.GetPartItemsForAllAssemblies();

					if (parts != null && parts.Count > 0)
					{
						foreach (int id in parts.Keys)
						{
							partGraphic = parts[id];

							// Data is stored under the part id, not the item id. Example: items 10
							// and 11 both map to part 3; item 10 fills every part-3 entry, and the
							// ContainsKey guards make item 11 add nothing.
							int partId = projectObject.GetPartId(id);

							// A part with at least one mesh takes this branch; a part with neither
							// mesh can only contribute a brep below.
							if (partGraphic.DeformedMesh != null || partGraphic.Mesh != null)
							{
								if (!this.meshes.ContainsKey(partId))
								{
									// The deformed mesh is stored first even when it is null, so
									// the fallback below can replace it.
									this.meshes.Add(partId, partGraphic.DeformedMesh);
								}

								// Falls back to the plain mesh, which the guard above ensures is
								// non-null in that case; from here on meshes[partId] is set, which
								// the Deformation lookups below rely on.
								if (this.meshes[partId] == null)
								{
									this.meshes[partId] = partGraphic.Mesh;
								}

								// Each feature kind is loaded only while its modeling option is
								// on, so a switched-off kind has no entries and its Draw step
								// builds nothing.
								if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateScribings)
								{
									// Scribings
									if (!this.scribings.ContainsKey(partId))
									{
										// The deformation state of the stored mesh picks the
										// collection, so the features match the shape that is
										// drawn; a deformed mesh takes FastDeformedScribingSolids,
										// any other state the plain collection.
										if (meshes[partId].ItemData.Deformation == DeformationState.Deformed)
										{
											this.scribings.Add(partId, partGraphic.FastDeformedScribingSolids);
										}
										else
										{
											this.scribings.Add(partId, partGraphic.FastScribingSolids);
										}
									}
								}

								if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateHoles)
								{
									// Holes
									if (!this.holes.ContainsKey(partId))
									{
										if (meshes[partId].ItemData.Deformation == DeformationState.Deformed)
										{
											this.holes.Add(partId, partGraphic.FastDeformedHoleSolids);
										}
										else
										{
											this.holes.Add(partId, partGraphic.FastHoleSolids);
										}
									}
								}

								if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivatePocketings)
								{
									// Millings
									if (!this.millings.ContainsKey(partId))
									{
										if (meshes[partId].ItemData.Deformation == DeformationState.Deformed)
										{
											this.millings.Add(partId, partGraphic.FastDeformedMillingSolids);
										}
										else
										{
											this.millings.Add(partId, partGraphic.FastMillingSolids);
										}
									}
								}

								if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateLeadcuts)
								{
									// Leadcuts
									if (!this.leadcuts.ContainsKey(partId))
									{
										if (meshes[partId].ItemData.Deformation == DeformationState.Deformed)
										{
											// Leadcuts take the DeformedLeadcutSolids and
											// LeadcutSolids collections rather than the Fast ones
											// used by the other kinds.
											this.leadcuts.Add(partId, partGraphic.DeformedLeadcutSolids);
										}
										else
										{
											this.leadcuts.Add(partId, partGraphic.LeadcutSolids);
										}
									}
								}

								// Tool paths share the pocketing option with millings and always
								// take the single ToolpathSolids collection whatever the mesh's
								// deformation state.
								if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivatePocketings)
								{
									// Tool Paths - Not deformable
									if (!this.toolpaths.ContainsKey(partId))
									{
										this.toolpaths.Add(partId, partGraphic.ToolpathSolids);
									}
								}

								if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateMarkings)
								{
									// Markings
									if (!this.markings.ContainsKey(partId))
									{
										if (meshes[partId].ItemData.Deformation == DeformationState.Deformed)
										{
											this.markings.Add(partId, partGraphic.FastDeformedMarkingSolids);
										}
										else
										{
											this.markings.Add(partId, partGraphic.FastMarkingSolids);
										}
									}
								}

								if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateFolds)
								{
									// Folds - Not deformable
									if (!this.folds.ContainsKey(partId) && meshes[partId].ItemData.Deformation == DeformationState.Undeformed)
									{
										this.folds.Add(partId, partGraphic.FoldSolids);
									}
								}
							}
							else if (partGraphic.PartProfileBrep != null)
							{
								// As with meshes, the first item of a part decides its brep.
								if (!this.breps.ContainsKey(partId))
								{
									this.breps.Add(partId, partGraphic.PartProfileBrep);
								}
							}

							// Checked once per item; returning false here skips the check and all
							// modeling.
							if (this.IsCanceled())
							{
								return false;
							}
						}

						if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateCustomColors)
						{
							// May assign null, replacing the empty collection created by
							// InitializeData; AddCustomColors treats null as nothing to add.
							this.customColors = this.GetCustomColors();
						}

						// Check the canceled state again after working with the Data.
						// If the viewport is no longer in use, we can exit here.
						if (this.IsCanceled())
						{
							return false;
						}

						return true;
					}
				}

				// Reached for non-preview graphics and for a null or empty part list, both of
				// which count as success.
				return true;
			}

			return false;
		}

		/// <summary>
		/// Checks if the graphics data are valid for the modeling and counts the progress steps.
		/// </summary>
		protected override bool CheckGraphicsData()
		{
			this.SetProgressBarText(Traduction.TradWord("Status von Metadaten prüfen..."));

			// Only the mesh checks depend on this refresh; the solid checks below run even when it
			// fails, and the final refresh decides the result.
			if (this.RefreshProgressBar())
			{
				if (this.meshes != null && this.meshes.Count > 0)
				{
					foreach (MeshData data in this.meshes.Values)
					{
						if (data != null)
						{
							// One mesh without triangles or vertices fails the whole check, so
							// nothing of the project is modeled; null mesh entries are skipped and
							// not counted.
							if (data.Triangles.Count == 0 || data.Vertices.Count == 0)
							{
								return false;
							}

							// pgbTotal grows by one per mesh and per solid, and the bar is
							// re-initialized with each new total. Example: two meshes and three
							// hole solids raise it by 5; it is not reset here, so it builds on its
							// earlier value.
							this.pgbTotal++;

							this.InitializeProgressBar(this.pgbTotal);

							this.RefreshProgressBar();
						}

						if (this.IsCanceled())
						{
							return false;
						}
					}
				}
			}

			// Holes, scribings, millings, leadcuts, tool paths and folds may hold only
			// PlanarSolid, the type their Draw methods convert; a null or other solid rejects the
			// whole data set. Null collections and empty solid lists are skipped uncounted.
			if (this.holes != null && this.holes.Count > 0)
			{
				foreach (SolidCollectionData data in this.holes.Values)
				{
					if (data != null)
					{
						if (data.Solids != null && data.Solids.Count > 0)
						{
							foreach (SolidData solidData in data.Solids)
							{
								if (solidData.Solid == null || (!(solidData.Solid is PlanarSolid)))
								{
									return false;
								}

								this.pgbTotal++;

								this.InitializeProgressBar(this.pgbTotal);

								this.RefreshProgressBar();
							}
						}
					}

					if (this.IsCanceled())
					{
						return false;
					}
				}
			}

			if (this.scribings != null && this.scribings.Count > 0)
			{
				foreach (SolidCollectionData data in this.scribings.Values)
				{
					if (data != null)
					{
						if (data.Solids != null && data.Solids.Count > 0)
						{
							foreach (SolidData solidData in data.Solids)
							{
								if (solidData.Solid == null || (!(solidData.Solid is PlanarSolid)))
								{
									return false;
								}

								this.pgbTotal++;

								this.InitializeProgressBar(this.pgbTotal);

								this.RefreshProgressBar();
							}
						}
					}

					if (this.IsCanceled())
					{
						return false;
					}
				}
			}

			if (this.millings != null && this.millings.Count > 0)
			{
				foreach (SolidCollectionData data in this.millings.Values)
				{
					if (data != null)
					{
						if (data.Solids != null && data.Solids.Count > 0)
						{
							foreach (SolidData solidData in data.Solids)
							{
								if (solidData.Solid == null || (!(solidData.Solid is PlanarSolid)))
								{
									return false;
								}

								this.pgbTotal++;

								this.InitializeProgressBar(this.pgbTotal);

								this.RefreshProgressBar();
							}
						}
					}

					if (this.IsCanceled())
					{
						return false;
					}
				}
			}

			if (this.leadcuts != null && this.leadcuts.Count > 0)
			{
				foreach (SolidCollectionData data in this.leadcuts.Values)
				{
					if (data != null)
					{
						if (data.Solids != null && data.Solids.Count > 0)
						{
							foreach (SolidData solidData in data.Solids)
							{
								if (solidData.Solid == null || (!(solidData.Solid is PlanarSolid)))
								{
									return false;
								}

								this.pgbTotal++;

								this.InitializeProgressBar(this.pgbTotal);

								this.RefreshProgressBar();
							}
						}
					}

					if (this.IsCanceled())
					{
						return false;
					}
				}
			}

			if (this.toolpaths != null && this.toolpaths.Count > 0)
			{
				foreach (SolidCollectionData data in this.toolpaths.Values)
				{
					if (data != null)
					{
						if (data.Solids != null && data.Solids.Count > 0)
						{
							foreach (SolidData solidData in data.Solids)
							{
								if (solidData.Solid == null || (!(solidData.Solid is PlanarSolid)))
								{
									return false;
								}
								this.pgbTotal++;

								this.InitializeProgressBar(this.pgbTotal);

								this.RefreshProgressBar();
							}
						}
					}

					if (this.IsCanceled())
					{
						return false;
					}
				}
			}

			if (this.markings != null && this.markings.Count > 0)
			{
				foreach (SolidCollectionData data in this.markings.Values)
				{
					if (data != null)
					{
						if (data.Solids != null && data.Solids.Count > 0)
						{
							foreach (SolidData solidData in data.Solids)
							{
								// Markings must hold TextSolid instead, the only type DrawMarkings
								// converts.
								if (solidData.Solid == null || (!(solidData.Solid is TextSolid)))
								{
									return false;
								}

								this.pgbTotal++;

								this.InitializeProgressBar(this.pgbTotal);

								this.RefreshProgressBar();
							}
						}
					}

					if (this.IsCanceled())
					{
						return false;
					}
				}
			}

			if (this.folds != null && this.folds.Count > 0)
			{
				foreach (SolidCollectionData data in this.folds.Values)
				{
					if (data != null)
					{
						if (data.Solids != null && data.Solids.Count > 0)
						{
							foreach (SolidData solidData in data.Solids)
							{
								if (solidData.Solid == null || (!(solidData.Solid is PlanarSolid)))
								{
									return false;
								}

								this.pgbTotal++;

								this.InitializeProgressBar(this.pgbTotal);

								this.RefreshProgressBar();
							}
						}
					}

					if (this.IsCanceled())
					{
						return false;
					}
				}
			}

			// After all checks pass, the outcome rests on this last refresh.
			return this.RefreshProgressBar();
		}

		/// <summary>
		/// Runs the modeling node.
		/// </summary>
		protected override void RunModeling()
		{
			// Without a viewport nothing is built and every output stays null.
			if (this.viewport != null)
			{
				// Each step is followed by a cancel check, so a cancel keeps the outputs already
				// built and leaves those of later steps null.
				this.DrawParts();
				if (this.IsCanceled()) return;

				// Breps exist only for parts without a mesh, so this step and DrawParts cover
				// disjoint sets of parts.
				this.DrawBreps();
				if (this.IsCanceled()) return;

				this.DrawFolds();
				if (this.IsCanceled()) return;

				this.DrawLeadCuts();
				if (this.IsCanceled()) return;

				this.DrawToolPaths();
				if (this.IsCanceled()) return;

				this.DrawMarkings();
				if (this.IsCanceled()) return;

				this.DrawMillings();
				if (this.IsCanceled()) return;

				this.DrawScribings();
				if (this.IsCanceled()) return;

				this.DrawHoles();
				if (this.IsCanceled()) return;

				// Legend items are built last, after every geometry step has finished.
				this.AddCustomColors();
				this.IsCanceled();
			}
		}

		/// <summary>
		/// Gets the legend data of all active custom colors.
		/// </summary>
		private LegendCollectionData GetCustomColors()
		{
			GraphicsItem customColorItem;
			// The option is tested again here; when it is off the method returns null.
			if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateCustomColors)
			{
				// Custom colors
				List<GraphicsItem> customColorItems = new List<GraphicsItem>();
				// Each entry maps a group name to a tuple of active flag, description and packed
				// ARGB color value.
				Dictionary<string, Tuple<bool, string, int>> customModelingColorOptions = this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.CustomColors;
				if (customModelingColorOptions != null && customModelingColorOptions.Count > 0)
				{
					foreach (string group in this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.CustomColors.Keys)
					{
						bool groupActive = this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.CustomColors[group].Item1;
						string groupDescription = this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.CustomColors[group].Item2;
						// Color.FromArgb(int) unpacks a 32-bit ARGB value, with alpha in the top
						// byte.
						Color groupColor = Color.FromArgb(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.CustomColors[group].Item3);
						// Inactive groups produce no legend entry.
						if (groupActive)
						{
							LegendData legendData = new LegendData();
							legendData.Color = groupColor;
							legendData.Symbol = LegendSymbol.Rectangle;
							// The GraphicsItem wrapper only carries the LegendData until the
							// collection step below.
							customColorItem = new GraphicsItem(GraphicsType.LegendItem);
							customColorItem.GraphicsData = legendData;
							// Example: group "A" with description "Steel" gets the label "- A :
							// Steel".
							legendData.Label = "- " + group + " : " + groupDescription;
							customColorItems.Add(customColorItem);
						}
					}
				}

				// When no group is active the result is null, not an empty collection.
				if (customColorItems != null && customColorItems.Count > 0)
				{
					LegendCollectionData results = new LegendCollectionData();
					// Tags the collection as legend data at graphic precision.
					results.ItemData.EntityType = EntityType.Legend;
					results.ItemData.ObjectType = ObjectType.LegendCollection;
					results.ItemData.Precision = PrecisionType.Graphic;

					foreach (GraphicsItem legendItem in customColorItems)
					{
						// Only the LegendData reference is kept in the result; each wrapper
						// GraphicsItem is disposed right after its data is taken.
						results.Legends.Add((LegendData)legendItem.GraphicsData);

						legendItem.Dispose();
					}

					return results;
				}
			}

			return null;
		}

		/// <summary>
		/// Adds all the meshes to the viewport.
		/// </summary>
		private void DrawParts()
		{
			if (this.meshes != null)
			{
				this.SetProgressBarText(Traduction.TradWord("Metaldaten werden in neuer Viewport zeichnen"));

				if (this.meshes.Count > 0)
				{
					// If the refresh fails, parts stays null and no mesh is converted.
					if (this.RefreshProgressBar())
					{
						// Built anew on every call, so entries from an earlier run never survive.
						this.parts = new Dictionary<int, Mesh>();

						foreach (int key in this.meshes.Keys)
						{
							MeshData data = this.meshes[key];

							if (data != null)
							{
								// Entries missing vertices, triangles or element data are skipped
								// and do not advance the progress bar.
								if (data.Vertices != null)
								{
									if (data.Triangles != null)
									{
										if (data.ElementData != null)
										{
											if (!this.parts.ContainsKey(key))
											{
												// The conversion may return null; the key is still
												// added, with a null value, and coloring is skipped.
												this.parts.Add(key, ValvoNia.Cad.Graphics.EyeshotHelper.GetMesh(data));

												if (this.parts[key] != null)
												{
													// Color.Empty means the element has no color of its
													// own, so the mesh keeps its default coloring.
													if (data.ElementData.Color != Color.Empty)
													{
														this.parts[key].ColorMethod = colorMethodType.byEntity;
														this.parts[key].Color = data.ElementData.Color;
														if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
														{
															// FromArgb(127, color) keeps red, green and blue and
															// sets alpha to 127 of 255, about half opaque;
															// opaque red (255,255,0,0) becomes (127,255,0,0).
															this.parts[key].Color = Color.FromArgb(127, this.parts[key].Color);
														}
													}
												}
											}

											// Stopping here leaves the dictionary partly filled
											// with the parts converted so far.
											if (!this.UpdateProgressBar())
											{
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

		/// <summary>
		/// Adds all the 3D entities of a solid scribing to the viewport.
		/// </summary>
		private void DrawScribings()
		{
			if (this.scribings != null)
			{
				this.SetProgressBarText(Traduction.TradWord("Scribings werden in neuer Viewport zeichnen..."));

				// The PlanarSolid that presents the scribing.
				if (this.scribings.Count > 0)
				{
					// If the refresh fails, scribingEntities stays null.
					if (this.RefreshProgressBar())
					{
						this.scribingEntities = new Dictionary<int, List<Entity>>();

						foreach (int key in this.scribings.Keys)
						{
							// Every part key gets a list, even when its collection is null or
							// empty, so readers find an empty list instead of a missing key.
							if (!this.scribingEntities.ContainsKey(key))
							{
								this.scribingEntities.Add(key, new List<Entity>());
							}

							SolidCollectionData data = this.scribings[key];

							if (data != null)
							{
								if (data.Solids != null && data.Solids.Count > 0)
								{
									foreach (SolidData subData in data.Solids)
									{
										if (subData.Solid != null)
										{
											if (subData.ElementData != null)
											{
												PrimitiveSolid solid = subData.Solid;

												if (solid is PlanarSolid)
												{
													// Converted with the viewport tolerance option; each
													// returned entity is stored and colored below.
													List<Entity> scribingsEntities = ((PlanarSolid)solid).GetEntities3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

													if (scribingsEntities != null && scribingsEntities.Count > 0)
													{
														foreach (Entity entity in scribingsEntities)
														{
															// The list holds the same entity objects that are
															// colored next, so coloring after adding still shows
															// in the stored list.
															this.scribingEntities[key].Add(entity);

															if (subData.ElementData.Color != Color.Empty)
															{
																entity.ColorMethod = colorMethodType.byEntity;
																entity.Color = subData.ElementData.Color;

																// Set alpha to 127 so that the other geometrics are seen behind
																// the solid. The ShowTransparency must be set to true.
																if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
																{
																	entity.Color = Color.FromArgb(127, entity.Color);
																}
															}

															// Virtual elements become dashed and light gray only
															// when the viewport defines a DASHED line type; the
															// gray replaces the element color and any alpha 127.
															// Without that line type they keep the element
															// coloring.
															if (subData.ElementData.IsVirtual)
															{
																if (this.viewport.LineTypes.Contains("DASHED"))
																{
																	entity.LineTypeMethod = colorMethodType.byEntity;
																	entity.LineTypeName = "DASHED";
																	entity.Color = Color.LightGray;
																}
															}

															// Checked per entity; returning leaves the current
															// part's list partly filled and later parts without
															// a list.
															if (this.IsCanceled())
															{
																return;
															}
														}
													}
												}
											}
										}

										// Advances once per solid, including solids skipped for
										// null element data or a non-planar type, matching the
										// per-solid count in CheckGraphicsData.
										if (!this.UpdateProgressBar())
										{
											return;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds all the 3D entities of a solid hole to the viewport.
		/// </summary>
		private void DrawHoles()
		{
			if (this.holes != null)
			{
				this.SetProgressBarText(Traduction.TradWord("Bohrungen werden in neuer Viewport zeichnen"));

				// The PlanarSolid that presents the hole.
				if (this.holes.Count > 0)
				{
					// A failed refresh leaves holeEntities null.
					if (this.RefreshProgressBar())
					{
						this.holeEntities = new Dictionary<int, List<Entity>>();

						foreach (int key in this.holes.Keys)
						{
							// An empty list is ensured for each part key before its solids are
							// read.
							if (!this.holeEntities.ContainsKey(key))
							{
								this.holeEntities.Add(key, new List<Entity>());
							}

							SolidCollectionData data = this.holes[key];

							if (data != null)
							{
								if (data.Solids!= null && data.Solids.Count > 0)
								{
									foreach (SolidData subData in data.Solids)
									{
										if (subData.Solid != null)
										{
											if (subData.ElementData != null)
											{
												PrimitiveSolid solid = subData.Solid;

												if (solid is PlanarSolid)
												{
													List<Entity> holeEntities = ((PlanarSolid)solid).GetEntities3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

													if (holeEntities != null && holeEntities.Count > 0)
													{
														foreach (Entity entity in holeEntities)
														{
															this.holeEntities[key].Add(entity);

															// Without an element color the hole entities keep
															// the coloring returned by GetEntities3D.
															if (subData.ElementData.Color != Color.Empty)
															{
																entity.ColorMethod = colorMethodType.byEntity;
																entity.Color = subData.ElementData.Color;

																// Set alpha to 127 so that the other geometrics are seen behind
																// the solid. The ShowTransparency must be set to true.
																if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
																{
																	entity.Color = Color.FromArgb(127, entity.Color);
																}
															}

															// With the DASHED line type, light gray overrides
															// the element color and the transparency alpha.
															if (subData.ElementData.IsVirtual)
															{
																if (this.viewport.LineTypes.Contains("DASHED"))
																{
																	entity.LineTypeMethod = colorMethodType.byEntity;
																	entity.LineTypeName = "DASHED";
																	entity.Color = Color.LightGray;
																}
															}

															if (this.IsCanceled())
															{
																return;
															}
														}
													}
												}
											}
										}

										// One step per hole solid, whether or not it produced
										// entities.
										if (!this.UpdateProgressBar())
										{
											return;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds all the 3D entities of a solid millings to the viewport.
		/// </summary>
		private void DrawMillings()
		{
			if (this.millings != null)
			{
				this.SetProgressBarText(Traduction.TradWord("Millings werden in neuer Viewport zeichnen"));

				// The PlanarSolid that presents the milling.
				if (this.millings.Count > 0)
				{
					// A failed refresh leaves millingEntities null.
					if (this.RefreshProgressBar())
					{
						this.millingEntities = new Dictionary<int, List<Entity>>();

						foreach (int key in this.millings.Keys)
						{
							// Parts whose collection is null or empty still get an empty list.
							if (!this.millingEntities.ContainsKey(key))
							{
								this.millingEntities.Add(key, new List<Entity>());
							}

							SolidCollectionData data = this.millings[key];

							if (data != null)
							{
								if (data.Solids != null && data.Solids.Count > 0)
								{
									foreach (SolidData subData in data.Solids)
									{
										if (subData.Solid != null)
										{
											if (subData.ElementData != null)
											{
												PrimitiveSolid solid = subData.Solid;

												if (solid is PlanarSolid)
												{
													List<Entity> millingEntities = ((PlanarSolid)solid).GetEntities3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

													if (millingEntities != null && millingEntities.Count > 0)
													{
														foreach (Entity entity in millingEntities)
														{
															this.millingEntities[key].Add(entity);

															if (subData.ElementData.Color != Color.Empty)
															{
																entity.ColorMethod = colorMethodType.byEntity;
																entity.Color = subData.ElementData.Color;

																// Set alpha to 127 so that the other geometrics are seen behind
																// the solid. The ShowTransparency must be set to true.
																if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
																{
																	entity.Color = Color.FromArgb(127, entity.Color);
																}
															}

															// Virtual milling elements become dashed light gray
															// only when the viewport defines DASHED.
															if (subData.ElementData.IsVirtual)
															{
																if (this.viewport.LineTypes.Contains("DASHED"))
																{
																	entity.LineTypeMethod = colorMethodType.byEntity;
																	entity.LineTypeName = "DASHED";
																	entity.Color = Color.LightGray;
																}
															}

															if (this.IsCanceled())
															{
																return;
															}
														}
													}
												}
											}
										}

										// One step per milling solid, whether or not it produced
										// entities.
										if (!this.UpdateProgressBar())
										{
											return;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds all the 3D entities of a solid leadcuts to the viewport.
		/// </summary>
		private void DrawLeadCuts()
		{
			if (this.leadcuts != null)
			{
				this.SetProgressBarText(Traduction.TradWord("Leadcuts werden in neuer Viewport zeichnen"));

				// The PlanarSolid that presents the leadcut.
				if (this.leadcuts.Count > 0)
				{
					// A failed refresh leaves leadcutEntities null.
					if (this.RefreshProgressBar())
					{
						this.leadcutEntities = new Dictionary<int, List<Entity>>();

						foreach (int key in this.leadcuts.Keys)
						{
							// Parts whose collection is null or empty still get an empty list.
							if (!this.leadcutEntities.ContainsKey(key))
							{
								this.leadcutEntities.Add(key, new List<Entity>());
							}

							SolidCollectionData data = this.leadcuts[key];

							if (data != null)
							{
								if (data.Solids != null && data.Solids.Count > 0)
								{
									foreach (SolidData subData in data.Solids)
									{
										if (subData.Solid != null)
										{
											// Only solids whose element subtype is LeadcutTooling
											// are converted; other leadcut solids add no entities
											// but still advance the progress bar below.
											if (subData.ElementData != null && subData.ElementData.Subtype == ElementSubtype.LeadcutTooling)
											{
												PrimitiveSolid solid = subData.Solid;

												if (solid is PlanarSolid)
												{
													List<Entity> leadcutEntities = ((PlanarSolid)solid).GetEntities3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

													if (leadcutEntities != null && leadcutEntities.Count > 0)
													{
														foreach (Entity entity in leadcutEntities)
														{
															this.leadcutEntities[key].Add(entity);

															if (subData.ElementData.Color != Color.Empty)
															{
																entity.ColorMethod = colorMethodType.byEntity;
																entity.Color = subData.ElementData.Color;

																// Set alpha to 127 so that the other geometrics are seen behind
																// the solid. The ShowTransparency must be set to true.
																if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
																{
																	entity.Color = Color.FromArgb(127, entity.Color);
																}
															}

															// Virtual leadcut elements become dashed light gray
															// only when the viewport defines DASHED.
															if (subData.ElementData.IsVirtual)
															{
																if (this.viewport.LineTypes.Contains("DASHED"))
																{
																	entity.LineTypeMethod = colorMethodType.byEntity;
																	entity.LineTypeName = "DASHED";
																	entity.Color = Color.LightGray;
																}
															}

															if (this.IsCanceled())
															{
																return;
															}
														}
													}
												}
											}
										}

										// One step per leadcut solid, including those filtered out
										// by subtype.
										if (!this.UpdateProgressBar())
										{
											return;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds all the 3D entities of a solid toolaths to the viewport.
		/// </summary>
		private void DrawToolPaths()
		{
			if (this.toolpaths != null)
			{
				this.SetProgressBarText(Traduction.TradWord("Tool Paths werden in neuer Viewport zeichnen"));

				// The PlanarSolid that presents the tool path.
				if (this.toolpaths.Count > 0)
				{
					// A failed refresh leaves toolpathEntities null.
					if (this.RefreshProgressBar())
					{
						this.toolpathEntities = new Dictionary<int, List<Entity>>();

						foreach (int key in this.toolpaths.Keys)
						{
							// Parts whose collection is null or empty still get an empty list.
							if (!this.toolpathEntities.ContainsKey(key))
							{
								this.toolpathEntities.Add(key, new List<Entity>());
							}

							SolidCollectionData data = this.toolpaths[key];

							if (data != null)
							{
								if (data.Solids != null && data.Solids.Count > 0)
								{
									foreach (SolidData subData in data.Solids)
									{
										if (subData.Solid != null)
										{
											if (subData.ElementData != null)
											{
												PrimitiveSolid solid = subData.Solid;

												if (solid is PlanarSolid)
												{
													List<Entity> toolpathEntities = ((PlanarSolid)solid).GetEntities3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

													if (toolpathEntities != null && toolpathEntities.Count > 0)
													{
														foreach (Entity entity in toolpathEntities)
														{
															this.toolpathEntities[key].Add(entity);

															if (subData.ElementData.Color != Color.Empty)
															{
																entity.ColorMethod = colorMethodType.byEntity;
																entity.Color = subData.ElementData.Color;

																// Set alpha to 127 so that the other geometrics are seen behind
																// the solid. The ShowTransparency must be set to true.
																if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
																{
																	entity.Color = Color.FromArgb(127, entity.Color);
																}
															}

															// Virtual tool path elements become dashed light
															// gray only when the viewport defines DASHED.
															if (subData.ElementData.IsVirtual)
															{
																if (this.viewport.LineTypes.Contains("DASHED"))
																{
																	entity.LineTypeMethod = colorMethodType.byEntity;
																	entity.LineTypeName = "DASHED";
																	entity.Color = Color.LightGray;
																}
															}

															if (this.IsCanceled())
															{
																return;
															}
														}
													}
												}
											}
										}

										// One step per tool path solid, whether or not it produced
										// entities.
										if (!this.UpdateProgressBar())
										{
											return;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds all the 3D entities of a solid markings to the viewport.
		/// </summary>
		private void DrawMarkings()
		{
			if (this.markings != null)
			{
				this.SetProgressBarText(Traduction.TradWord("Markings werden in neuer Viewport zeichnen"));

				// The TextSolid that presents the marking.
				if (this.markings.Count > 0)
				{
					// A failed refresh leaves markingEntities null.
					if (this.RefreshProgressBar())
					{
						this.markingEntities = new Dictionary<int, List<Entity>>();

						foreach (int key in this.markings.Keys)
						{
							// Parts whose collection is null or empty still get an empty list.
							if (!this.markingEntities.ContainsKey(key))
							{
								this.markingEntities.Add(key, new List<Entity>());
							}

							SolidCollectionData data = this.markings[key];

							if (data != null)
							{
								if (data.Solids != null && data.Solids.Count > 0)
								{
									foreach (SolidData subData in data.Solids)
									{
										if (subData.Solid != null)
										{
											if (subData.ElementData != null)
											{
												PrimitiveSolid solid = subData.Solid;

												// Markings are converted from TextSolid, the type
												// CheckGraphicsData requires for them.
												if (solid is TextSolid)
												{
													List<Entity> toolpathEntities = ((TextSolid)solid).GetEntities3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

													if (toolpathEntities != null && toolpathEntities.Count > 0)
													{
														foreach (Entity entity in toolpathEntities)
														{
															this.markingEntities[key].Add(entity);

															if (subData.ElementData.Color != Color.Empty)
															{
																entity.ColorMethod = colorMethodType.byEntity;
																entity.Color = subData.ElementData.Color;

																// Set alpha to 127 so that the other geometrics are seen behind
																// the solid. The ShowTransparency must be set to true.
																if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
																{
																	entity.Color = Color.FromArgb(127, entity.Color);
																}

																// Unlike the other kinds, virtual markings turn
																// light gray only when the element has a color, and
																// no line type is set; the gray replaces any alpha
																// 127.
																if (subData.ElementData.IsVirtual)
																{
																	entity.Color = Color.LightGray;
																}
															}

															if (this.IsCanceled())
															{
																return;
															}
														}
													}
												}
											}
										}

										// One step per marking solid, whether or not it produced
										// entities.
										if (!this.UpdateProgressBar())
										{
											return;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds all the 3D entities of a solid folds to the viewport.
		/// </summary>
		private void DrawFolds()
		{
			if (this.folds != null)
			{
				this.SetProgressBarText(Traduction.TradWord("Folds werden in neuer Viewport zeichnen"));

				// The PlanarSolid that presents the fold.
				if (this.folds.Count > 0)
				{
					// A failed refresh leaves foldEntities null.
					if (this.RefreshProgressBar())
					{
						this.foldEntities = new Dictionary<int, List<Entity>>();

						foreach (int key in this.folds.Keys)
						{
							// Parts whose collection is null or empty still get an empty list.
							if (!this.foldEntities.ContainsKey(key))
							{
								this.foldEntities.Add(key, new List<Entity>());
							}

							SolidCollectionData data = this.folds[key];

							if (data != null)
							{
								if (data.Solids != null && data.Solids.Count > 0)
								{
									foreach (SolidData subData in data.Solids)
									{
										if (subData.Solid != null)
										{
											if (subData.ElementData != null)
											{
												PrimitiveSolid solid = subData.Solid;

												if (solid is PlanarSolid)
												{
													List<Entity> foldEntities = ((PlanarSolid)solid).GetEntities3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

													if (foldEntities != null && foldEntities.Count > 0)
													{
														foreach (Entity entity in foldEntities)
														{
															this.foldEntities[key].Add(entity);

															if (subData.ElementData.Color != Color.Empty)
															{
																entity.ColorMethod = colorMethodType.byEntity;
																entity.Color = subData.ElementData.Color;

																// Set alpha to 127 so that the other geometrics are seen behind
																// the solid. The ShowTransparency must be set to true.
																if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
																{
																	entity.Color = Color.FromArgb(127, entity.Color);
																}
															}

															// Virtual fold elements become dashed light gray
															// only when the viewport defines DASHED.
															if (subData.ElementData.IsVirtual)
															{
																if (this.viewport.LineTypes.Contains("DASHED"))
																{
																	entity.LineTypeMethod = colorMethodType.byEntity;
																	entity.LineTypeName = "DASHED";
																	entity.Color = Color.LightGray;
																}
															}

															if (this.IsCanceled())
															{
																return;
															}
														}
													}
												}
											}
										}

										// One step per fold solid, whether or not it produced
										// entities.
										if (!this.UpdateProgressBar())
										{
											return;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds all the legend items to the viewport.
		/// </summary>
		private void AddCustomColors()
		{
			// Null when the option is off or no group is active; customColorItems then stays null.
			if (this.customColors != null && this.customColors.Legends != null)
			{
				if (this.RefreshProgressBar())
				{
					if (this.customColors.Legends.Count > 0)
					{
						// The progress text changes only when there is at least one legend to
						// wrap.
						this.SetProgressBarText(Traduction.TradWord("Pixtendfarben werden in neuer Viewport zeichnen"));

						this.customColorItems = new List<GraphicLegendItem>();

						foreach (LegendData legend in this.customColors.Legends)
						{
							// One GraphicLegendItem per legend, in the order of the collection.
							GraphicLegendItem cItem = new GraphicLegendItem(legend);
							this.customColorItems.Add(cItem);

							// Stopping early leaves only the legends wrapped so far.
							if (!this.UpdateProgressBar())
							{
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds all the part profile breps to the viewport.
		/// </summary>
		private void DrawBreps()
		{
			// No progress text is set here, so the text of the previous step stays shown while
			// breps are built.
			if (this.breps != null && this.breps.Count > 0)
			{
				if (this.RefreshProgressBar())
				{
					this.brepEntities = new Dictionary<int, Brep>();

					foreach (int key in this.breps.Keys)
					{
						if (!this.brepEntities.ContainsKey(key))
						{
							// The key is added with a null value first, so a part whose BrepData
							// is null or whose conversion fails still has an entry, holding null.
							this.brepEntities.Add(key, null);
						}

						BrepData data = this.breps[key];

						if (data != null)
						{
							// Overwrites the null placeholder with the converted brep, which may
							// itself be null.
							this.brepEntities[key] = ValvoNia.Cad.Graphics.EyeshotHelper.ToBrep(data.Brep);

							if (this.brepEntities[key] != null)
							{
								// Colors per face, so each face is given a color in the loop
								// below.
								this.brepEntities[key].ColorMethod = colorMethodType.byFace;
								this.brepEntities[key].Color = this.breps[key].ElementData.Color;
								if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
								{
									this.brepEntities[key].Color = Color.FromArgb(127, this.brepEntities[key].Color);
								}

								Brep.Face[] faces = this.brepEntities[key].Faces;

								for (int i = 0; i < faces.Length; i++)
								{
									Brep.Face face = faces[i];
									// Each face gets the element color; with transparency it takes
									// the brep's color instead, which already carries alpha 127.
									// Example: element blue gives the brep (127,0,0,255), and
									// every face gets (127,0,0,255).
									face.Color = this.breps[key].ElementData.Color;

									if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
									{
										face.Color = Color.FromArgb(127, this.brepEntities[key].Color);
									}
								}
							}
						}

						// One step per brep key, including keys whose data was null or did not
						// convert.
						if (!this.UpdateProgressBar())
						{
							break;
						}
					}
				}
			}
		}
	}
}
