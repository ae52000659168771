/*
 * Configures and drives a 2D part-drafting viewport that shows a part from its graphics object
 * through a background work unit. The viewport adds its drawing layers and origin-symbol style on
 * top of the base settings. UpdateViewport starts a modeling pass, hands the graphics to the work
 * unit synchronously or asynchronously, and records any part error in the shared exception field.
 * The work unit reports back through the completed, failed and cancelled overrides, which call
 * ReadWorkUnit to copy hole legends and then finish or reset the modeler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using ElnoRa.Graphics.Viewports;

namespace ElnoRa.Graphics.Drafter.PartDrafter
{
	[DesignTimeVisible(false)]
	public class PartDrafterViewport2D : ViewportDrafter2D, IGraphicDrafter2D, IGraphicEyeshotModeler, IGraphicModeler
	{
		/// <summary>
		/// Typed view of the base workUnit field, used to read hole legends and the failure
		/// exception.
		/// </summary>
		public ElnoRa.Graphics.WorkUnits.PartPreviewWorkUnitSolid2D WorkUnit => (ElnoRa.Graphics.WorkUnits.PartPreviewWorkUnitSolid2D)workUnit;

		public PartDrafterViewport2D(GraphicManager manager, string name = "")
			: base(manager, name)
		{
		}

		protected override void SetLayersSettings()
		{
			// Base layers are set first; every addition below is guarded by Contains, so calling
			// this again never duplicates a layer.
			base.SetLayersSettings();
			if (!base.Layers.Contains("__LAY_OPERATION_1"))
			{
				base.Layers.Add("__LAY_OPERATION_1", Color.Gray);
			}
			if (!base.Layers.Contains("__LAY_OPERATION_2"))
			{
				base.Layers.Add("__LAY_OPERATION_2", Color.Gray);
			}
			if (!base.Layers.Contains("__LAY_PRELIM_1"))
			{
				base.Layers.Add("__LAY_PRELIM_1", Color.Gray);
			}
			if (!base.Layers.Contains("__LAY_PRELIM_2"))
			{
				base.Layers.Add("__LAY_PRELIM_2", Color.Gray);
			}
			if (!base.Layers.Contains("__LAY_GEOMETRY_1"))
			{
				base.Layers.Add("__LAY_GEOMETRY_1", Color.Gray);
			}
			if (!base.Layers.Contains("__LAY_GEOMETRY_2"))
			{
				base.Layers.Add("__LAY_GEOMETRY_2", Color.Gray);
			}
			if (!base.Layers.Contains("__LAY_DESIGN"))
			{
				// The design layer is created hidden and transparent, so its entities take part in
				// the model without being drawn.
				devDept.Eyeshot.Layer layer = new devDept.Eyeshot.Layer("__LAY_DESIGN", Color.Transparent);
				layer.Visible = false;
				base.Layers.Add(layer);
			}
			if (!base.Layers.Contains("__LAY_HOLE_1"))
			{
				base.Layers.Add("__LAY_HOLE_1", Color.Red);
			}
			if (!base.Layers.Contains("__LAY_HOLE_2"))
			{
				base.Layers.Add("__LAY_HOLE_2", Color.Red);
			}
			if (!base.Layers.Contains("__LAY_AXIS"))
			{
				base.Layers.Add("__LAY_AXIS", Color.Gray);
			}
			if (!base.Layers.Contains("__LAY_MARKING_1"))
			{
				base.Layers.Add("__LAY_MARKING_1", Color.Yellow);
			}
			if (!base.Layers.Contains("__LAY_MARKING_2"))
			{
				base.Layers.Add("__LAY_MARKING_2", Color.Blue);
			}
			if (!base.Layers.Contains("__LAY_TOPOLOGY"))
			{
				base.Layers.Add("__LAY_TOPOLOGY", Color.DeepPink);
			}
			if (!base.Layers.Contains("__LAY_DIMENSION"))
			{
				base.Layers.Add("__LAY_DIMENSION", Color.FromArgb(255, 255, 128, 0));
			}
			if (!base.Layers.Contains("__LAY_PROFILE"))
			{
				base.Layers.Add("__LAY_PROFILE", Color.LightGreen);
			}
			if (!base.Layers.Contains("__LAY_DEFAULT"))
			{
				base.Layers.Add("__LAY_DEFAULT", Color.Gray);
			}
			// The default "Standard" layer is dropped only when it sits first and other layers
			// exist, so the list is never left empty.
			if (base.Layers.Count > 1 && base.Layers.Contains("Standard") && base.Layers.IndexOf(base.Layers["Standard"]) == 0)
			{
				base.Layers.RemoveAt(0);
			}
		}

		protected override void SetOriginSymbolSettings(int vptIndex)
		{
			base.SetOriginSymbolSettings(vptIndex);
			devDept.Eyeshot.Control.Viewport viewport = base.Viewports[vptIndex];
			viewport.OriginSymbol.Visible = true;
			// Ball style at size 5 with no label keeps the origin as a small marker in the
			// drawing.
			viewport.OriginSymbol.StyleMode = devDept.Eyeshot.Control.originSymbolStyleType.Ball;
			viewport.OriginSymbol.Size = 5;
			viewport.OriginSymbol.LabelOrigin = null;
		}

		public override void UpdateViewport(bool force = false, bool fullUpdate = true)
		{
			try
			{
				// A pass still running is aborted and the new pass is forced, so the work unit
				// redraws even if the graphics look unchanged.
				if (IsModeling)
				{
					AbortModeler();
					force = true;
				}
				StartModeler();
				// Part and solid data are taken only when graphics is a Part object with both
				// Entities and Part set; otherwise both stay null.
				Jalvavel.Graphics.PartGraphics part = ((null != graphics && graphics.Type == Jalvavel.Graphics.ObjectType.Part && null != ((Jalvavel.Graphics.PartObject)graphics).Entities && null != ((Jalvavel.Graphics.PartObject)graphics).Part) ? ((Jalvavel.Graphics.PartObject)graphics).Part : null);
				Jalvavel.Graphics.GraphicsData.SolidData partSolidData = ((null != graphics && graphics.Type == Jalvavel.Graphics.ObjectType.Part && null != ((Jalvavel.Graphics.PartObject)graphics).Entities && null != ((Jalvavel.Graphics.PartObject)graphics).Part) ? ((Jalvavel.Graphics.PartObject)graphics).Part.FastPartProfileSolid : null);
				if (isAborting)
				{
					ResetModeler();
					return;
				}
				// A full update needs the profile solid, while a partial update runs with only a
				// work unit present.
				if (((fullUpdate && null != partSolidData) || !fullUpdate) && null != workUnit)
				{
					RunModeler();
					if (!manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous)
					{
						// A false return from the work unit means no work was started, so the
						// modeler is completed here instead of waiting for a callback.
						if (!workUnit.WorkSync(graphics, force))
						{
							status = ModelerStatus.Completed;
							EndModeler();
						}
					}
					else if (!workUnit.WorkAsync(graphics, force))
					{
						status = ModelerStatus.Completed;
						EndModeler();
					}
				}
				else
				{
					// With nothing to model, the view is emptied and the pass closed at once.
					ClearViewport(false);
					status = ModelerStatus.Completed;
					EndModeler();
				}
				// Errors are checked in order: a part error type without details, a part error
				// with details, a non-part object, and finally no usable part at all, which
				// includes null graphics.
				if (null != part && part.ErrorType != Jalvavel.Graphics.EntityErrorType.None && null == part.Error)
				{
					exception = new Jalvavel.Graphics.GraphicException(part.ErrorType, "");
				}
				else if (null != part && null != part.Error)
				{
					exception = new Jalvavel.Graphics.GraphicException(part.Error.ErrorType, part.Error.Details);
				}
				else if (null != graphics && graphics.Type != Jalvavel.Graphics.ObjectType.Part)
				{
					exception = new Jalvavel.Graphics.GraphicException(Jalvavel.Graphics.EntityErrorType.Object);
				}
				else if (null == part)
				{
					exception = new Jalvavel.Graphics.GraphicException(Jalvavel.Graphics.EntityErrorType.Instance);
				}
			}
			catch
			{
				// Any exception in the pass empties the view and completes the modeler; the
				// exception itself is not kept.
				ClearViewport(false);
				status = ModelerStatus.Completed;
				EndModeler();
			}
		}

		protected override void WorkUnitCompleted()
		{
			// Results are read before the base handler so legends and status are set when
			// completion is reported.
			ReadWorkUnit();
			base.WorkUnitCompleted();
		}

		protected override void WorkUnitFailed()
		{
			try
			{
				// The work unit's own exception replaces the current one; errors while reading it
				// are ignored so the base failure handling still runs.
				if (null != WorkUnit && null != WorkUnit.Exception)
				{
					exception = WorkUnit.Exception;
				}
			}
			catch
			{
			}
			base.WorkUnitFailed();
		}

		protected override void WorkUnitCancelled()
		{
			// A cancel that is not part of an abort is reported as ModelingCancelled and any
			// partial results are read; during an abort the modeler is only ended.
			if (!isAborting)
			{
				exception = new Jalvavel.Graphics.GraphicException(Jalvavel.Graphics.EntityErrorType.ModelingCancelled);
				ReadWorkUnit();
				base.WorkUnitCancelled();
				return;
			}
			EndModeler();
		}

		public override void SetGraphics(Jalvavel.Graphics.GraphicsObject graphics, bool update = true)
		{
			this.graphics = graphics;
			if (update)
			{
				// Only solid content asks for a full update; other content runs the partial path
				// that needs no profile solid.
				UpdateViewport(force: true, graphics.ContentType == Jalvavel.Graphics.GraphicContentType.Solid);
			}
		}

		protected override void BuildWorkUnit()
		{
			workUnit = new ElnoRa.Graphics.WorkUnits.PartPreviewWorkUnitDrafter2D(this);
		}

		protected override void ReadWorkUnit()
		{
			try
			{
				if (null != WorkUnit)
				{
					// Legend items are replaced only when the work unit produced hole legends; an
					// empty or null list leaves the previous items in place.
					if (null != WorkUnit.HoleLegends && WorkUnit.HoleLegends.Count > 0)
					{
						legend.Items = new List<GraphicLegendItem>();
						foreach (GraphicLegendItem item in WorkUnit.HoleLegends)
						{
							legend.Items.Add(item);
						}
					}
					if (!isAborting)
					{
						OnModelerCompleted();
					}
					else
					{
						ResetModeler();
					}
				}
			}
			catch (Exception e)
			{
				// A failure while reading results is stored as a Solid error.
				exception = new Jalvavel.Graphics.GraphicException(Jalvavel.Graphics.EntityErrorType.Solid, e);
			}
		}
	}
}
