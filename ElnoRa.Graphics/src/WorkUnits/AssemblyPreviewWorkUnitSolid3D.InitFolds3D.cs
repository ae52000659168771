/*
 * Builds Eyeshot 3D entities for an assembly preview. Folded planar solids are grouped per hash
 * key, swept weld solids go into a flat list, and helper methods redisplay parts or add outline,
 * inline and cut solids to named layers. InitFolds3D and InitWelds3D each replace their collection
 * (folds, welds) and convert solids using the viewport tolerance. Where an element color is set,
 * they apply it, with optional half transparency, and report progress per solid. Both stop early
 * when a progress refresh or update fails or cancellation is detected, leaving their collection
 * partly filled.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using ElnoRa.Graphics.Drafter;
using ElnoRa.Graphics.Properties;
using ElnoRa.Graphics.Supervisor;
using ValvoNia.Base;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa.Graphics.WorkUnits
{
	public sealed partial class AssemblyPreviewWorkUnitSolid3D : PreviewWorkUnit3D
	{
		/// <summary>
		/// The folds dictionary is only replaced after the empty check and the first refresh
		/// succeed, so an early return keeps the previous dictionary. Every key of millingPreviews
		/// gets an entry, even when its solids are null or empty, so consumers may see empty lists.
		/// </summary>
		private void InitFolds3D()
		{
			if (millingPreviews == null || millingPreviews.Count <= 0)
			{
				return;
			}
			if (!RefreshProgressBar())
			{
				return;
			}
			folds = new Dictionary<int, List<Entity>>();
			foreach (int totalHashCode in millingPreviews.Keys)
			{
				if (!folds.ContainsKey(totalHashCode))
				{
					folds.Add(totalHashCode, new List<Entity>());
				}
				SolidCollectionData solidCollectionData = millingPreviews[totalHashCode];
				if (solidCollectionData == null || solidCollectionData.Solids == null || solidCollectionData.Solids.Count <= 0)
				{
					continue;
				}
				SetProgressBarText(Traduction.TradWord(2953));
				// A failed refresh here skips only this key, while a failure above aborts the
				// whole method.
				if (!RefreshProgressBar())
				{
					continue;
				}
				foreach (SolidData solid in solidCollectionData.Solids)
				{
					// With ShowMachinedSolids on, virtual elements are excluded; with it off,
					// every non-null solid is kept. Only PlanarSolid instances yield folds.
					if (solid.Solid != null && solid.ElementData != null && (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids || !solid.ElementData.IsVirtual))
					{
						if (solid.Solid is PlanarSolid planarSolid)
						{
							List<Entity> entities3D = planarSolid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
							if (entities3D != null && entities3D.Count > 0)
							{
								foreach (Entity item in entities3D)
								{
									Entity fold = item;
									folds[totalHashCode].Add(fold);
									// Color.Empty means no override, so the entity keeps its own
									// color settings.
									if (solid.ElementData.Color != Color.Empty)
									{
										fold.ColorMethod = colorMethodType.byEntity;
										fold.Color = solid.ElementData.Color;
										if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
										{
											// Alpha 127 gives roughly half opacity, so red
											// (255,0,0) becomes ARGB (127,255,0,0).
											fold.Color = Color.FromArgb(127, fold.Color);
										}
									}
									// For virtual elements this replaces any color set above with
									// opaque LightGray, discarding the transparency. It applies
									// only when the named line type is registered in the
									// workspace.
									if (solid.ElementData.IsVirtual && ((Workspace)viewport).LineTypes.Contains(Traduction.TradWord(3070)))
									{
										fold.LineTypeMethod = colorMethodType.byEntity;
										fold.LineTypeName = Traduction.TradWord(3070);
										fold.Color = Color.LightGray;
									}
									multiThreading.InvokeMethod((MethodInvoker)delegate
									{
									});
									if (IsCanceled())
									{
										return;
									}
								}
							}
						}
					}
					// Progress advances once per solid, including solids that produced no
					// entities.
					if (!UpdateProgressBar())
					{
						return;
					}
				}
			}
		}

		/// <summary>
		/// Mirrors InitFolds3D for welds, but with a single flat list and no per-key grouping. Only
		/// SweptSolid instances contribute, with no virtual-element filtering or line-type
		/// override.
		/// </summary>
		private void InitWelds3D()
		{
			if (assemblySolids == null || assemblySolids.Solids == null || assemblySolids.Solids.Count <= 0)
			{
				return;
			}
			SetProgressBarText(Traduction.TradWord(2903));
			if (!RefreshProgressBar())
			{
				return;
			}
			welds = new List<Entity>();
			foreach (SolidData current in assemblySolids.Solids)
			{
				if (current.Solid != null && current.ElementData != null)
				{
					PrimitiveSolid solid = current.Solid;
					if (solid is SweptSolid sweptSolid)
					{
						List<devDept.Eyeshot.Entities.Solid> solids3D = sweptSolid.GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
						if (solids3D != null && solids3D.Count > 0)
						{
							foreach (devDept.Eyeshot.Entities.Solid current2 in solids3D)
							{
								devDept.Eyeshot.Entities.Solid weld = current2;
								welds.Add(weld);
								if (current.ElementData.Color != Color.Empty)
								{
									weld.ColorMethod = colorMethodType.byEntity;
									weld.Color = current.ElementData.Color;
									if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
									{
										weld.Color = Color.FromArgb(127, weld.Color);
									}
								}
								multiThreading.InvokeMethod((MethodInvoker)delegate
								{
								});
								if (IsCanceled())
								{
									return;
								}
							}
						}
					}
				}
				if (!UpdateProgressBar())
				{
					return;
				}
			}
		}

		/// <summary>
		/// Each part is updated through multiThreading.InvokeMethod, so the property changes and
		/// Invalidate run via that dispatcher. Parts switch to byParent coloring, and the viewport
		/// is invalidated once per part.
		/// </summary>
		private void RefreshSolidsDisplay()
		{
			if (viewport == null || parts == null || parts.Count <= 0)
			{
				return;
			}
			foreach (int totalHashCode in parts.Keys)
			{
				devDept.Eyeshot.Entities.Solid part = parts[totalHashCode];
				if (part != null)
				{
					multiThreading.InvokeMethod((MethodInvoker)delegate
					{
						part.ColorMethod = colorMethodType.byParent;
						part.Visible = true;
						part.Visible = false;
						part.Visible = true;
						viewport.Invalidate();
					});
				}
			}
		}

		/// <summary>
		/// This removes all workspace entities, not just those on the checked layer, and does
		/// nothing if that layer is absent.
		/// </summary>
		private void ClearViewportEntities()
		{
			if (((Workspace)viewport).Layers.Contains(Traduction.TradWord(1252)))
			{
				((Workspace)viewport).Entities.Clear();
			}
		}

		/// <summary>
		/// If the target layer is missing, the solid is silently not added. With byLayer, the
		/// layer's color governs display even though LightGreen is stored on the entity.
		/// </summary>
		private void AddOutline(devDept.Eyeshot.Entities.Solid outline)
		{
			if (((Workspace)viewport).Layers.Contains(Traduction.TradWord(11581)))
			{
				outline.ColorMethod = colorMethodType.byLayer;
				outline.Color = Color.LightGreen;
				((Workspace)viewport).Entities.Add(outline, Traduction.TradWord(11581));
			}
		}

		/// <summary>
		/// Same pattern as AddOutline, targeting a different named layer.
		/// </summary>
		private void AddInline(devDept.Eyeshot.Entities.Solid inline)
		{
			if (((Workspace)viewport).Layers.Contains(Traduction.TradWord(11643)))
			{
				inline.ColorMethod = colorMethodType.byLayer;
				inline.Color = Color.LightGreen;
				((Workspace)viewport).Entities.Add(inline, Traduction.TradWord(11643));
			}
		}

		/// <summary>
		/// Same pattern again; the cut solid is dropped when its layer does not exist.
		/// </summary>
		private void AddCut(devDept.Eyeshot.Entities.Solid cut)
		{
			if (((Workspace)viewport).Layers.Contains(Traduction.TradWord(11598)))
			{
				cut.ColorMethod = colorMethodType.byLayer;
				cut.Color = Color.LightGreen;
				((Workspace)viewport).Entities.Add(cut, Traduction.TradWord(11598));
			}
		}
	}
}
