/*
 * Refreshes the view-options menu so its layout and per-pane view items mirror the Eyeshot
 * viewport settings in options.ViewportOptions.OptionsEyeshot. Every direct sub item of MnuOptions
 * is disabled first. Items are then re-enabled and checked only when an activated viewport exists
 * and uses the Eyeshot Ultimate engine. Enabling follows ActivateMultiViewports and the number of
 * panes LayoutType provides, while Checked always follows the stored layout and View1 to View4
 * values. Display-specific items are left to UpdateDisplay3DMenu or UpdateDisplay2DMenu, chosen by
 * the viewport's DisplayType. The method reads the shared menu and options fields and changes only
 * menu item states.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Cad.Graphics;

namespace ElnoRa.Graphics
{
	public abstract partial class GraphicControl : Control, ICustomTradItem, IGraphicEvents
	{
		/// <summary>
		/// Updates the view options menu (layouts and view directions) for the currently active viewport
		/// </summary>
		protected internal virtual void UpdateDisplayMenu()
		{
			// Without an attached menu there is nothing to update, so the method returns without
			// reading any options.
			if (menu != null)
			{
				// When menu options are disabled, the menu is not touched at all, so item states
				// from any earlier call remain as they were.
				if (options.ControlOptions.MenuOptions.Enabled)
				{
					// The typed foreach casts each sub item to ButtonItem, so a sub item of
					// another type would throw InvalidCastException here. Any item that is not
					// re-enabled below, or by the 3D/2D updates, ends up disabled.
					foreach (ButtonItem item in menu.MnuOptions.SubItems)
					{
						item.Enabled = false;
					}

					// If no viewport is activated, every sub item stays disabled from the loop
					// above.
					IGraphicViewport viewport = GetActivatedViewport();

					if (viewport != null)
					{
						// For any other engine the layout and view items keep their previous
						// Enabled and Checked values, and neither display-specific update runs.
						if (viewport.EngineType == EngineType.EyeshotUltimate)
						{
							bool canSetViews = options.ViewportOptions.OptionsEyeshot.ActivateMultiViewports;
							// Pane 2 can be set for every layout that has a second pane: Double,
							// DoubleHorizontal, DoubleVertical, Triple and Garlavel. With LayoutType
							// Single, or with multi-viewports off, its view items stay disabled.
							bool canSetRight12And34 = options.ViewportOptions.OptionsEyeshot.ActivateMultiViewports && (options.ViewportOptions.OptionsEyeshot.LayoutType == ViewportLayoutType.TwoHorizontal || options.ViewportOptions.OptionsEyeshot.LayoutType == ViewportLayoutType.TwoVertical || options.ViewportOptions.OptionsEyeshot.LayoutType == ViewportLayoutType.ThreeHorizontal || options.ViewportOptions.OptionsEyeshot.LayoutType == ViewportLayoutType.ThreeVertical || options.ViewportOptions.OptionsEyeshot.LayoutType == ViewportLayoutType.Four);
							// Pane 3 can be set only for DoubleVertical, Triple and Garlavel. For
							// example, with LayoutType Double pane 2 is selectable but pane 3 is
							// not.
							bool canSetRight34 = options.ViewportOptions.OptionsEyeshot.ActivateMultiViewports && (options.ViewportOptions.OptionsEyeshot.LayoutType == ViewportLayoutType.ThreeHorizontal || options.ViewportOptions.OptionsEyeshot.LayoutType == ViewportLayoutType.ThreeVertical || options.ViewportOptions.OptionsEyeshot.LayoutType == ViewportLayoutType.Four);
							// Pane 4 can be set only for the Garlavel layout with multi-viewports on.
							bool canSetWorld = options.ViewportOptions.OptionsEyeshot.ActivateMultiViewports && options.ViewportOptions.OptionsEyeshot.LayoutType == ViewportLayoutType.Four;

							// Pane enabling traced through the flags above: with
							// ActivateMultiViewports on and LayoutType TwoVertical, panes 1 and 2
							// are enabled. ThreeHorizontal or ThreeVertical adds pane 3, and Four
							// enables all four panes. Single leaves only pane 1 enabled. With the
							// flag off, every layout and pane item is disabled.
							menu.MnuOptionsViewsMultiViewports.Checked = options.ViewportOptions.OptionsEyeshot.ActivateMultiViewports;

							// The layout items are enabled together with the multi-viewport flag,
							// but their Checked state is still set when they are disabled. The
							// stored LayoutType therefore stays visibly marked.
							menu.MnuOptionsViewsType.Enabled = options.ViewportOptions.OptionsEyeshot.ActivateMultiViewports;

							menu.MnuOptionsViewsTypeSingle.Enabled = options.ViewportOptions.OptionsEyeshot.ActivateMultiViewports;
							// Each layout item compares against a different LayoutType value, so
							// at most one is checked. If LayoutType is none of these six values,
							// none is checked.
							menu.MnuOptionsViewsTypeSingle.Checked = options.ViewportOptions.OptionsEyeshot.LayoutType == ViewportLayoutType.Single;

							menu.MnuOptionsViewsType2H.Enabled = options.ViewportOptions.OptionsEyeshot.ActivateMultiViewports;
							menu.MnuOptionsViewsType2H.Checked = options.ViewportOptions.OptionsEyeshot.LayoutType == ViewportLayoutType.TwoHorizontal;

							menu.MnuOptionsViewsType2V.Enabled = options.ViewportOptions.OptionsEyeshot.ActivateMultiViewports;
							menu.MnuOptionsViewsType2V.Checked = options.ViewportOptions.OptionsEyeshot.LayoutType == ViewportLayoutType.TwoVertical;

							menu.MnuOptionsViewsType3H.Enabled = options.ViewportOptions.OptionsEyeshot.ActivateMultiViewports;
							menu.MnuOptionsViewsType3H.Checked = options.ViewportOptions.OptionsEyeshot.LayoutType == ViewportLayoutType.ThreeHorizontal;

							menu.MnuOptionsViewsType3V.Enabled = options.ViewportOptions.OptionsEyeshot.ActivateMultiViewports;
							menu.MnuOptionsViewsType3V.Checked = options.ViewportOptions.OptionsEyeshot.LayoutType == ViewportLayoutType.ThreeVertical;

							menu.MnuOptionsViewsType4.Enabled = options.ViewportOptions.OptionsEyeshot.ActivateMultiViewports;
							menu.MnuOptionsViewsType4.Checked = options.ViewportOptions.OptionsEyeshot.LayoutType == ViewportLayoutType.Four;

							// The pane 1 parent uses the flag directly, which matches canSetViews,
							// so pane 1 is selectable in every layout, Single included, once
							// multi-viewports are on.
							menu.MnuOptionsViewsView1.Enabled = options.ViewportOptions.OptionsEyeshot.ActivateMultiViewports;

							menu.MnuOptionsViewsView1View3D.Enabled = canSetViews;
							// Each of the seven view items for a pane compares the pane's ViewType
							// with a distinct value, so at most one per pane is checked. A value
							// outside these seven leaves the whole pane unchecked.
							menu.MnuOptionsViewsView1View3D.Checked = options.ViewportOptions.OptionsEyeshot.View1 == ViewType._3D;

							menu.MnuOptionsViewsView1ViewTop.Enabled = canSetViews;
							menu.MnuOptionsViewsView1ViewTop.Checked = options.ViewportOptions.OptionsEyeshot.View1 == ViewType.Top;

							menu.MnuOptionsViewsView1ViewBottom.Enabled = canSetViews;
							menu.MnuOptionsViewsView1ViewBottom.Checked = options.ViewportOptions.OptionsEyeshot.View1 == ViewType.Bottom;

							menu.MnuOptionsViewsView1ViewFront.Enabled = canSetViews;
							menu.MnuOptionsViewsView1ViewFront.Checked = options.ViewportOptions.OptionsEyeshot.View1 == ViewType.Front;

							menu.MnuOptionsViewsView1ViewRear.Enabled = canSetViews;
							// The Rear item reflects ViewType.Rear.
							menu.MnuOptionsViewsView1ViewRear.Checked = options.ViewportOptions.OptionsEyeshot.View1 == ViewType.Rear;

							menu.MnuOptionsViewsView1ViewLeft.Enabled = canSetViews;
							menu.MnuOptionsViewsView1ViewLeft.Checked = options.ViewportOptions.OptionsEyeshot.View1 == ViewType.Left;

							menu.MnuOptionsViewsView1ViewRight.Enabled = canSetViews;
							menu.MnuOptionsViewsView1ViewRight.Checked = options.ViewportOptions.OptionsEyeshot.View1 == ViewType.Right;

							// Pane 2 items follow canSetRight12And34, which is true for
							// TwoHorizontal, TwoVertical, ThreeHorizontal, ThreeVertical and Four.
							menu.MnuOptionsViewsView2.Enabled = canSetRight12And34;

							menu.MnuOptionsViewsView2View3D.Enabled = canSetRight12And34;
							// Checked is still set while the item is disabled, so for example a
							// Single layout still shows the stored View2 choice greyed out.
							menu.MnuOptionsViewsView2View3D.Checked = options.ViewportOptions.OptionsEyeshot.View2 == ViewType._3D;

							menu.MnuOptionsViewsView2ViewTop.Enabled = canSetRight12And34;
							menu.MnuOptionsViewsView2ViewTop.Checked = options.ViewportOptions.OptionsEyeshot.View2 == ViewType.Top;

							menu.MnuOptionsViewsView2ViewBottom.Enabled = canSetRight12And34;
							menu.MnuOptionsViewsView2ViewBottom.Checked = options.ViewportOptions.OptionsEyeshot.View2 == ViewType.Bottom;

							menu.MnuOptionsViewsView2ViewFront.Enabled = canSetRight12And34;
							menu.MnuOptionsViewsView2ViewFront.Checked = options.ViewportOptions.OptionsEyeshot.View2 == ViewType.Front;

							menu.MnuOptionsViewsView2ViewRear.Enabled = canSetRight12And34;
							menu.MnuOptionsViewsView2ViewRear.Checked = options.ViewportOptions.OptionsEyeshot.View2 == ViewType.Rear;

							menu.MnuOptionsViewsView2ViewLeft.Enabled = canSetRight12And34;
							menu.MnuOptionsViewsView2ViewLeft.Checked = options.ViewportOptions.OptionsEyeshot.View2 == ViewType.Left;

							menu.MnuOptionsViewsView2ViewRight.Enabled = canSetRight12And34;
							menu.MnuOptionsViewsView2ViewRight.Checked = options.ViewportOptions.OptionsEyeshot.View2 == ViewType.Right;

							// Pane 3 items follow canSetRight34, which holds only for the two
							// three-pane layouts and Four.
							menu.MnuOptionsViewsView3.Enabled = canSetRight34;

							menu.MnuOptionsViewsView3View3D.Enabled = canSetRight34;
							menu.MnuOptionsViewsView3View3D.Checked = options.ViewportOptions.OptionsEyeshot.View3 == ViewType._3D;

							menu.MnuOptionsViewsView3ViewTop.Enabled = canSetRight34;
							menu.MnuOptionsViewsView3ViewTop.Checked = options.ViewportOptions.OptionsEyeshot.View3 == ViewType.Top;

							menu.MnuOptionsViewsView3ViewBottom.Enabled = canSetRight34;
							menu.MnuOptionsViewsView3ViewBottom.Checked = options.ViewportOptions.OptionsEyeshot.View3 == ViewType.Bottom;

							menu.MnuOptionsViewsView3ViewFront.Enabled = canSetRight34;
							menu.MnuOptionsViewsView3ViewFront.Checked = options.ViewportOptions.OptionsEyeshot.View3 == ViewType.Front;

							menu.MnuOptionsViewsView3ViewRear.Enabled = canSetRight34;
							menu.MnuOptionsViewsView3ViewRear.Checked = options.ViewportOptions.OptionsEyeshot.View3 == ViewType.Rear;

							menu.MnuOptionsViewsView3ViewLeft.Enabled = canSetRight34;
							menu.MnuOptionsViewsView3ViewLeft.Checked = options.ViewportOptions.OptionsEyeshot.View3 == ViewType.Left;

							menu.MnuOptionsViewsView3ViewRight.Enabled = canSetRight34;
							menu.MnuOptionsViewsView3ViewRight.Checked = options.ViewportOptions.OptionsEyeshot.View3 == ViewType.Right;

							// Pane 4 items follow canSetWorld, which holds only for the Four
							// layout with multi-viewports on.
							menu.MnuOptionsViewsView4.Enabled = canSetWorld;

							menu.MnuOptionsViewsView4View3D.Enabled = canSetWorld;
							menu.MnuOptionsViewsView4View3D.Checked = options.ViewportOptions.OptionsEyeshot.View4 == ViewType._3D;

							menu.MnuOptionsViewsView4ViewTop.Enabled = canSetWorld;
							menu.MnuOptionsViewsView4ViewTop.Checked = options.ViewportOptions.OptionsEyeshot.View4 == ViewType.Top;

							menu.MnuOptionsViewsView4ViewBottom.Enabled = canSetWorld;
							menu.MnuOptionsViewsView4ViewBottom.Checked = options.ViewportOptions.OptionsEyeshot.View4 == ViewType.Bottom;

							menu.MnuOptionsViewsView4ViewFront.Enabled = canSetWorld;
							menu.MnuOptionsViewsView4ViewFront.Checked = options.ViewportOptions.OptionsEyeshot.View4 == ViewType.Front;

							menu.MnuOptionsViewsView4ViewRear.Enabled = canSetWorld;
							menu.MnuOptionsViewsView4ViewRear.Checked = options.ViewportOptions.OptionsEyeshot.View4 == ViewType.Rear;

							menu.MnuOptionsViewsView4ViewLeft.Enabled = canSetWorld;
							menu.MnuOptionsViewsView4ViewLeft.Checked = options.ViewportOptions.OptionsEyeshot.View4 == ViewType.Left;

							menu.MnuOptionsViewsView4ViewRight.Enabled = canSetWorld;
							menu.MnuOptionsViewsView4ViewRight.Checked = options.ViewportOptions.OptionsEyeshot.View4 == ViewType.Right;

							// The display-specific update runs after the blanket disable so that
							// it can re-enable its own items. Any DisplayType other than 3D or 2D
							// runs neither update.
							if (viewport.DisplayType == DisplayType.Display3D)
							{
								UpdateDisplay3DMenu();
							}
							else if (viewport.DisplayType == DisplayType.Display2D)
							{
								// Like the 3D branch, this runs only for Eyeshot Ultimate
								// viewports, after all shared layout and view items are set.
								UpdateDisplay2DMenu();
							}
						}
					}
				}
			}
		}
	}
}
