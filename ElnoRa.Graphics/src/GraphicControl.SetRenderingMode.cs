/*
 * Lets callers change how the Eyeshot-based viewports of this control are drawn: rendering mode,
 * precision level, layout and the camera view of the first three sub-viewports. Each setter
 * follows the same path: store the new value in the shared options object, set the matching menu
 * items' check marks when a menu exists and is enabled, then push the value into the Eyeshot
 * viewports and refresh them. SetViewportLayoutType builds on SetView1, SetView2 and SetView3 (and
 * a SetView4 defined elsewhere) to give each sub-viewport a default view. It also deactivates the
 * current manager around the layout change and reactivates the same manager type afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using ElnoRa.Graphics.Options;
using ElnoRa.Graphics.Viewports;
using Jalvavel.Fnc;

namespace ElnoRa.Graphics
{
    public abstract partial class GraphicControl : Control, ICustomTradItem, IGraphicEvents
    {
        #region "Interface"

        #region "ISDGraphic

        public void SetRenderingMode(RenderingMode rendering)
        {
            // The result is used without a null check, so GetActivatedViewport must return a
            // viewport; a null would throw on the first property access below.
            IGraphicViewport activeViewport = GetActivatedViewport();

            // Only an EyeshotUltimate engine showing a 3D display is handled. For any other engine
            // or display type the call does nothing at all, not even storing the mode in the
            // options.
            if (activeViewport.EngineType == EngineType.EyeshotUltimate)
            {
                if (activeViewport.DisplayType == DisplayType.Display3D)
                {
                    if (activeViewport.DisplayType == DisplayType.Display3D)
                    {
                        options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.RenderingMode = rendering;
                    }

                    if (this.menu != null)
                    {
                        if (options.ControlOptions.MenuOptions.Enabled)
                        {
                            // Exactly one of the four rendering items ends up checked when the
                            // mode is one of these four values; any other value leaves all four
                            // unchecked.
                            menu.MnuOptionsRenderingWireframe.Checked = rendering == RenderingMode.Wireframe;
                            menu.MnuOptionsRenderingShaded.Checked = rendering == RenderingMode.Shaded;
                            menu.MnuOptionsRenderingRendered.Checked = rendering == RenderingMode.Rendered;
                            menu.MnuOptionsRenderingHiddenLines.Checked = rendering == RenderingMode.HiddenLines;
                        }
                    }

                    // This explicit cast throws InvalidCastException if an EyeshotUltimate 3D
                    // viewport is not a ViewportEyeshot.
                    ViewportEyeshot viewport = (ViewportEyeshot)activeViewport;
                    if (viewport.ActiveViewport != null)
                    {
                        // A mode outside the four cases leaves the Eyeshot DisplayMode as it was,
                        // though the options and menu have already been updated.
                        switch (rendering)
                        {
                            case RenderingMode.Shaded:
                                viewport.ActiveViewport.DisplayMode = devDept.Eyeshot.displayType.Shaded;
                                break;
                            case RenderingMode.Rendered:
                                viewport.ActiveViewport.DisplayMode = devDept.Eyeshot.displayType.Rendered;
                                break;
                            case RenderingMode.HiddenLines:
                                viewport.ActiveViewport.DisplayMode = devDept.Eyeshot.displayType.HiddenLines;
                                break;
                            case RenderingMode.Wireframe:
                                viewport.ActiveViewport.DisplayMode = devDept.Eyeshot.displayType.Wireframe;
                                break;
                        }
                    }
                    // The refresh runs even when the wrapper has no active Eyeshot viewport, so
                    // the wrapper is redrawn in every handled case.
                    viewport.RefreshViewport(false);
                }
            }
        }

        public void SetPrecisionLevel(PrecisionLevel precision)
        {
            IGraphicViewport activeViewport = GetActivatedViewport();

            // Unlike the rendering mode, precision is a single setting shared by 2D and 3D, so
            // both display types store the same option. For any other display type the option is
            // not stored, but the menu update and refresh below still run.
            if (activeViewport.EngineType == EngineType.EyeshotUltimate)
            {
                if (activeViewport.DisplayType == DisplayType.Display3D)
                {
                    options.ViewportOptions.OptionsEyeshot.PrecisionLevel = precision;
                }
                else if (activeViewport.DisplayType == DisplayType.Display2D)
                {
                    options.ViewportOptions.OptionsEyeshot.PrecisionLevel = precision;
                }

                if (this.menu != null)
                {
                    if (options.ControlOptions.MenuOptions.Enabled)
                    {
                        // One precision item is checked for each of the six levels, including
                        // Custom.
                        menu.MnuOptionsPrecisionVeryLow.Checked = precision == PrecisionLevel.VeryLow;
                        menu.MnuOptionsPrecisionLow.Checked = precision == PrecisionLevel.Low;
                        menu.MnuOptionsPrecisionMedium.Checked = precision == PrecisionLevel.Medium;
                        menu.MnuOptionsPrecisionHigh.Checked = precision == PrecisionLevel.High;
                        menu.MnuOptionsPrecisionVeryHigh.Checked = precision == PrecisionLevel.VeryHigh;
                        menu.MnuOptionsPrecisionCustom.Checked = precision == PrecisionLevel.Custom;
                    }
                }

                // Precision can affect every viewport, not only the active one, so all viewports
                // are refreshed here rather than just the active one.
                this.RefreshViewports(true, true);
            }
        }

        public void SetMultiViewports(bool activateMultiViewports)
        {
        }

        public void SetViewportLayoutType(ViewportLayoutType layout)
        {
            // The layout is stored even when there are no 3D viewports. In that case nothing else
            // happens: no view reset, no menu update and no refresh.
            options.ViewportOptions.OptionsEyeshot.LayoutType = layout;

            List<IGraphicViewport> viewports = GetViewports3D();
            if (viewports?.Count > 0)
            {
                // The current manager is captured before Deactivate so that the same manager type
                // can be reactivated once the layout has been rebuilt.
                var manager = GetCurrentManager();
                Deactivate();
                // Each layout resets its slots to fixed views: slot 1 is 3D, slot 2 Front, slot 3
                // Top and slot 4 Left, as far as the layout has slots. An unlisted layout value
                // falls into the Single branch. The SetViewN calls run before
                // UpdateViewportLayout, so they only touch sub-viewports that already exist. For
                // example, when going from a wrapper with one sub-viewport to Four, SetView2 and
                // SetView3 find fewer than two or three sub-viewports. They then only record the
                // view in the options and update the menu.
                switch (layout)
                {
                    case ViewportLayoutType.Single:
                    default:
                        this.SetView1(ViewType._3D);
                        break;
                    case ViewportLayoutType.TwoHorizontal:
                    case ViewportLayoutType.TwoVertical:
                        this.SetView1(ViewType._3D);
                        this.SetView2(ViewType.Front);
                        break;
                    case ViewportLayoutType.ThreeHorizontal:
                    case ViewportLayoutType.ThreeVertical:
                        this.SetView1(ViewType._3D);
                        this.SetView2(ViewType.Front);
                        this.SetView3(ViewType.Top);
                        break;
                    case ViewportLayoutType.Four:
                        this.SetView1(ViewType._3D);
                        this.SetView2(ViewType.Front);
                        this.SetView3(ViewType.Top);
                        this.SetView4(ViewType.Left);
                        break;
                }

                // The foreach casts every 3D viewport to ViewportEyeshot, so any other
                // implementation in the list throws InvalidCastException.
                foreach (ViewportEyeshot viewport in viewports)
                {
                    viewport.UpdateViewportLayout(layout);
                }

                // The true argument is passed as-is; reactivation always uses the manager type
                // captured before the switch.
                Activate(manager.ManagerType, true);


                if (this.menu != null)
                {
                    if (options.ControlOptions.MenuOptions.Enabled)
                    {
                        // An unlisted layout value, handled as Single above, leaves all six layout
                        // items unchecked because none of these comparisons match.
                        menu.MnuOptionsViewsTypeSingle.Checked = layout == ViewportLayoutType.Single;
                        menu.MnuOptionsViewsType2V.Checked = layout == ViewportLayoutType.TwoVertical;
                        menu.MnuOptionsViewsType2H.Checked = layout == ViewportLayoutType.TwoHorizontal;
                        menu.MnuOptionsViewsType3H.Checked = layout == ViewportLayoutType.ThreeHorizontal;
                        menu.MnuOptionsViewsType3V.Checked = layout == ViewportLayoutType.ThreeVertical;
                        menu.MnuOptionsViewsType4.Checked = layout == ViewportLayoutType.Four;
                    }
                }

                this.RefreshViewports(true, true);
            }
        }

        public void SetView1(ViewType view)
        {
            // The view is recorded in the options before any viewport is checked. The setting
            // therefore persists even when no wrapper has a first sub-viewport to apply it to.
            options.ViewportOptions.OptionsEyeshot.View1 = view;

            if (this.menu != null)
            {
                if (options.ControlOptions.MenuOptions.Enabled)
                {
                    // ViewType.Default matches none of these comparisons, so passing Default
                    // clears all seven View1 check marks, even though it is applied like _3D
                    // below.
                    menu.MnuOptionsViewsView1View3D.Checked = view == ViewType._3D;
                    menu.MnuOptionsViewsView1ViewTop.Checked = view == ViewType.Top;
                    menu.MnuOptionsViewsView1ViewBottom.Checked = view == ViewType.Bottom;
                    menu.MnuOptionsViewsView1ViewRight.Checked = view == ViewType.Right;
                    menu.MnuOptionsViewsView1ViewFront.Checked = view == ViewType.Front;
                    menu.MnuOptionsViewsView1ViewRear.Checked = view == ViewType.Rear;
                    menu.MnuOptionsViewsView1ViewLeft.Checked = view == ViewType.Left;
                }
            }

            List<IGraphicViewport> viewports = GetViewports3D();
            if (viewports?.Count > 0)
            {
                foreach (ViewportEyeshot viewport3d in viewports)
                {
                    // Slot 1 maps to index 0 and is skipped for any wrapper with no sub-viewports.
                    if (viewport3d.Viewports.Count >= 1)
                    {
                        devDept.Eyeshot.Control.Viewport viewport = viewport3d.Viewports[0];
                        switch (view)
                        {
                            // Default and _3D go through the wrapper's SetDefaultView with the
                            // slot index rather than an Eyeshot viewType, because there is no
                            // fixed Eyeshot orientation for them here.
                            case ViewType.Default:
                            case ViewType._3D:
                                viewport3d.SetDefaultView(0);
                                break;
                            case ViewType.Right:
                                viewport.SetView(devDept.Eyeshot.viewType.Right);
                                break;
                            case ViewType.Left:
                                viewport.SetView(devDept.Eyeshot.viewType.Left);
                                break;
                            case ViewType.Top:
                                viewport.SetView(devDept.Eyeshot.viewType.Top);
                                break;
                            case ViewType.Bottom:
                                viewport.SetView(devDept.Eyeshot.viewType.Bottom);
                                break;
                            case ViewType.Front:
                                viewport.SetView(devDept.Eyeshot.viewType.Front);
                                break;
                            case ViewType.Rear:
                                viewport.SetView(devDept.Eyeshot.viewType.Rear);
                                break;
                        }
                        // ZoomFit runs after every branch, including a view value not listed in
                        // the switch, so the viewport is refitted even when its orientation was
                        // not changed.
                        viewport.ZoomFit();
                    }
                }
            }
        }

        public void SetView2(ViewType view)
        {
            // The rules of SetView1 apply here, shifted to slot 2. The option is stored first,
            // Default clears all seven View2 check marks, and only wrappers with at least two
            // sub-viewports are changed.
            options.ViewportOptions.OptionsEyeshot.View2 = view;

            if (this.menu != null)
            {
                if (options.ControlOptions.MenuOptions.Enabled)
                {
                    menu.MnuOptionsViewsView2View3D.Checked = view == ViewType._3D;
                    menu.MnuOptionsViewsView2ViewTop.Checked = view == ViewType.Top;
                    menu.MnuOptionsViewsView2ViewBottom.Checked = view == ViewType.Bottom;
                    menu.MnuOptionsViewsView2ViewRight.Checked = view == ViewType.Right;
                    menu.MnuOptionsViewsView2ViewFront.Checked = view == ViewType.Front;
                    menu.MnuOptionsViewsView2ViewRear.Checked = view == ViewType.Rear;
                    menu.MnuOptionsViewsView2ViewLeft.Checked = view == ViewType.Left;
                }
            }

            List<IGraphicViewport> viewports = GetViewports3D();
            if (viewports?.Count > 0)
            {
                foreach (ViewportEyeshot viewport3d in viewports)
                {
                    if (viewport3d.Viewports.Count >= 2)
                    {
                        // Slot 2 maps to index 1, so both the Count check above and
                        // SetDefaultView(1) below must stay in step with this index.
                        devDept.Eyeshot.Control.Viewport viewport = viewport3d.Viewports[1];
                        switch (view)
                        {
                            case ViewType.Default:
                            case ViewType._3D:
                                viewport3d.SetDefaultView(1);
                                break;
                            case ViewType.Right:
                                viewport.SetView(devDept.Eyeshot.viewType.Right);
                                break;
                            case ViewType.Left:
                                viewport.SetView(devDept.Eyeshot.viewType.Left);
                                break;
                            case ViewType.Top:
                                viewport.SetView(devDept.Eyeshot.viewType.Top);
                                break;
                            case ViewType.Bottom:
                                viewport.SetView(devDept.Eyeshot.viewType.Bottom);
                                break;
                            case ViewType.Front:
                                viewport.SetView(devDept.Eyeshot.viewType.Front);
                                break;
                            case ViewType.Rear:
                                viewport.SetView(devDept.Eyeshot.viewType.Rear);
                                break;
                        }
                        // Refits the second sub-viewport after any change, as in SetView1.
                        viewport.ZoomFit();
                    }
                }
            }
        }

        public void SetView3(ViewType view)
        {
            // The rules of SetView1 apply here for slot 3. Default clears all seven View3 check
            // marks, and the stored option persists even if no wrapper has a third sub-viewport.
            options.ViewportOptions.OptionsEyeshot.View3 = view;

            if (this.menu != null)
            {
                if (options.ControlOptions.MenuOptions.Enabled)
                {
                    menu.MnuOptionsViewsView3View3D.Checked = view == ViewType._3D;
                    menu.MnuOptionsViewsView3ViewTop.Checked = view == ViewType.Top;
                    menu.MnuOptionsViewsView3ViewBottom.Checked = view == ViewType.Bottom;
                    menu.MnuOptionsViewsView3ViewRight.Checked = view == ViewType.Right;
                    menu.MnuOptionsViewsView3ViewFront.Checked = view == ViewType.Front;
                    menu.MnuOptionsViewsView3ViewRear.Checked = view == ViewType.Rear;
                    menu.MnuOptionsViewsView3ViewLeft.Checked = view == ViewType.Left;
                }
            }

            List<IGraphicViewport> viewports = GetViewports3D();
            if (viewports?.Count > 0)
            {
                foreach (ViewportEyeshot viewport3d in viewports)
                {
                    // Slot 3 needs at least three sub-viewports, which only the triple and garlavel
                    // layouts provide.
                    if (viewport3d.Viewports.Count >= 3)
                    {
                        // Slot 3 maps to index 2, matching the Count check above and the
                        // SetDefaultView(2) call below.
                        devDept.Eyeshot.Control.Viewport viewport = viewport3d.Viewports[2];
                        switch (view)
                        {
                            case ViewType.Default:
                            case ViewType._3D:
                                viewport3d.SetDefaultView(2);
                                break;
                            case ViewType.Right:
                                viewport.SetView(devDept.Eyeshot.viewType.Right);
                                break;
                            case ViewType.Left:
                                viewport.SetView(devDept.Eyeshot.viewType.Left);
                                break;
                            case ViewType.Top:
                                viewport.SetView(devDept.Eyeshot.viewType.Top);
                                break;
                            case ViewType.Bottom:
                                viewport.SetView(devDept.Eyeshot.viewType.Bottom);
                                break;
                            case ViewType.Front:
                                viewport.SetView(devDept.Eyeshot.viewType.Front);
                                break;
                            case ViewType.Rear:
                                viewport.SetView(devDept.Eyeshot.viewType.Rear);
                                break;
                        }
                        // Refits the third sub-viewport after any view value, as in the other
                        // slots.
                        viewport.ZoomFit();
                    }
                }
            }
        }

        #endregion "ISDGraphic

        #endregion "Interface"
    }
}
