/*
 * Shows a bar-nesting preview: UpdateViewport takes the CAM data and the cut-angle limits from the
 * main bar of a BarNesting graphics object, stores them, and then re-applies the control's current
 * item selection. The selection overrides keep only the item order of a selected nesting item in
 * big and trigger a redraw. DrawCAM then passes the stored CAM string, that order and the angle
 * bounds to the VGraphic DessineBarre routine. Each UpdateViewport runs between StartModeler and
 * EndModeler, and it stops early whenever isAborting is set.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Items;

namespace ElnoRa.Graphics.Preview.BarNestingPreview
{
	// -------------------------------------------------------------------------------
	[DesignTimeVisible(false)]
	public sealed class BarNestingPreviewViewportCAM2D : ViewportCAM2D
	{
		// ---------------------------------------------------------------------------
		int		big			= -1;
		/// <summary>
		/// big holds the ItemOrder of the selected nesting item, or -1 for none; bih and bii hold
		/// the main bar's minimum and maximum cut angles, or -999 and 999 when the bar gives no
		/// value.
		/// </summary>
		double	bih			= -999;
		double	bii			= 999;
		// ---------------------------------------------------------------------------

		// ---------------------------------------------------------------------------
		public BarNestingPreviewViewportCAM2D(GraphicManager manager, string name = "") : base(manager, name)
		// ---------------------------------------------------------------------------
		{
		}
		// ---------------------------------------------------------------------------

		// ---------------------------------------------------------------------------
		public override void UpdateViewport(bool force = false, bool fullUpdate = true)
		// ---------------------------------------------------------------------------
		{
			try
			{
				// A modeler run that is still in progress is aborted before a new one starts.
				if (IsModeling)	{ AbortModeler(); }

				StartModeler();

				CamData							camData		= null;
				DoubleData						minAngle	= null, maxAngle = null;
				List<Item>						items;
				BarNestingObject				cutting;

				// camData is filled only for a BarNesting object that has both Entities and a
				// MainBar; in every other case it stays null and the viewport is cleared below.
				if (graphics != null && graphics.Type == ObjectType.BarNesting)
				{
					cutting = (BarNestingObject)graphics;

					if (cutting.Entities != null)
					{
						if (cutting.MainBar != null)
						{
							MainBarNestingGraphics	mbg	= cutting.MainBar;
							camData	= mbg.CAM;
							minAngle	= mbg.MinCutAngle;
							maxAngle	= mbg.MaxCutAngle;
						}
					} 
				}
				
				// An abort requested while the data was being read resets the modeler and skips
				// the update, while the finally block still refreshes and ends the modeler.
				if (isAborting)	{ ResetModeler(); return; }

				if (camData == null) { ClearViewport(false); return; }

				RunModeler();
				SetRepresentationMode(camData);
				this.cam			= camData;
				// Both bounds are reset on each update, so a bar without an angle limit does not
				// keep the limit of the bar shown before it.
				bih				= -999;
				if (minAngle != null) bih = minAngle.Value;
				bii				= 999;
				if (maxAngle != null) bii = maxAngle.Value;

				if (isAborting)	{ ResetModeler(); return; }

				// The control's existing selection is applied again so that big matches it after a
				// rebuild; this step is skipped while the control is waiting for a selection.
				if (!manager.Control.WaitSelection)
				{
					items				= manager.Control.SelectedItems;
					if (items != null && items.Count > 0) 
					{
						if (items.Count == 1)	{ manager.Control.SelectItem(items[0], false);	}
						else					{ manager.Control.SelectItems(items, false);	}
					}
					else					{ manager.Control.UnselectItems(false);		}
				}
			}
			catch (Exception)
			{
				// Any exception leaves an empty viewport instead of propagating.
				ClearViewport(false);
			}
			finally
			{
				RefreshViewport(false);
				EndModeler();
			}
		}
		// ---------------------------------------------------------------------------

		// ---------------------------------------------------------------------------
		public override void SelectItem(Item item)
		// ---------------------------------------------------------------------------
		{
			NestingItem		nestingItem;

			if (item != null)
			{
				if (item.Type == ItemType.NestingItem)
				{
					nestingItem	= (NestingItem)item;
					// Only a NestingItem changes big; a null item or another item type keeps the
					// previous order but still triggers a redraw.
					big			= nestingItem.ItemOrder;
				}
			}

			RefreshViewport(false);
		}
		// ---------------------------------------------------------------------------

		// ---------------------------------------------------------------------------
		public override void SelectItems(List<Item> items)
		// ---------------------------------------------------------------------------
		{
			// Only the first item of a multi-selection is used, so at most one nesting item is
			// highlighted.
			if (items != null)
				if (items.Count > 0)
					SelectItem(items[0]);
		}
		// ---------------------------------------------------------------------------

		// ---------------------------------------------------------------------------
		public override void UnselectItems()
		// ---------------------------------------------------------------------------
		{
			big = -1;
			RefreshViewport(false);
		}
		// ---------------------------------------------------------------------------

		// ---------------------------------------------------------------------------
		protected override void DrawCAM()
		// ---------------------------------------------------------------------------
		{
			// cam is assigned only in UpdateViewport, which must have succeeded before this draw;
			// the representation mode is passed as its integer value.
			ValvoNia.Base.DllImport.VGraphic.DessineBarre(Handle, cam.CamString, -1, big, Convert.ToInt32(representation),
				Variables.AppName, bih, bii, Width, Height);
		}
		// ---------------------------------------------------------------------------

		// ---------------------------------------------------------------------------
	}
}
