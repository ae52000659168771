/*
 * Menu click handlers for the graphic control's Options and Commands menus. Each option handler
 * asks GetActivatedViewport for the current viewport, picks the 3D or 2D option group from its
 * DisplayType, reads the current flag from the shared options object and passes the inverse to a
 * setter, so a click requests the opposite of the stored value. When no viewport is active, or the
 * display type has no matching case, an option handler makes no call. Command handlers forward
 * straight to the camera, view, screenshot and modeling methods without looking up a viewport. The
 * custom modeling handlers resend all five modeling flags with exactly one of them negated.
 */
using ElnoRa.Graphics.Options;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa.Graphics
{
    public abstract partial class GraphicControl : Control, ICustomTradItem, IGraphicEvents
    {
        #region Protected Methods

        #region Options

        /// <summary>
        /// Reads ShowGrids from the option group that matches the active viewport's display type
        /// and passes its negation to SetGrids. For example, a 3D viewport with ShowGrids true
        /// leads to SetGrids(false). A null viewport, or any DisplayType other than Display3D or
        /// Display2D, falls through without a call. The handler is virtual, so a subclass can
        /// replace the toggle.
        /// </summary>
        protected virtual void MnuOptionsGridsClick(object sender, EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport();
            if (viewport != null)
            {
                // The 3D and 2D settings are separate fields, and only the group that matches the
                // viewport is read here, so a toggle in one display type is based only on that
                // type's stored value.
                switch (viewport.DisplayType)
                {
                    case DisplayType.Display3D:
                        SetGrids(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowGrids);
                        break;
                    case DisplayType.Display2D:
                        SetGrids(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowGrids);
                        break;
                }
            }
        }

        /// <summary>
        /// Handles only 3D viewports. With a 2D viewport the switch has no matching case, so the
        /// click does nothing. In 3D, OptionsEyeshot3D.ShowLabels is negated and passed to
        /// SetLabels.
        /// </summary>
        protected virtual void MnuOptionsLabelsClick(object sender, EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport();
            if (viewport != null)
            {
                switch (viewport.DisplayType)
                {
                    case DisplayType.Display3D:
                        SetLabels(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowLabels);
                        break;
                }
            }
        }

        /// <summary>
        /// Covers both display types, as the grids handler does. Each branch reads its own
        /// ShowLegends flag, so 3D true and 2D false give SetLegends(false) in a 3D viewport and
        /// SetLegends(true) in a 2D one.
        /// </summary>
        protected virtual void MnuOptionsLegendsClick(object sender, EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport();
            if (viewport != null)
            {
                switch (viewport.DisplayType)
                {
                    case DisplayType.Display3D:
                        SetLegends(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowLegends);
                        break;

                    case DisplayType.Display2D:
                        SetLegends(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowLegends);
                        break;
                }
            }
        }

        /// <summary>
        /// Handles only 3D viewports. ShowOriginSymbol is negated and passed to SetOrigin, while a
        /// 2D viewport or a missing viewport produces no call.
        /// </summary>
        protected virtual void MnuOptionsOriginClick(object sender, EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport();
            if (viewport != null)
            {
                switch (viewport.DisplayType)
                {
                    case DisplayType.Display3D:
                        SetOrigin(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowOriginSymbol);
                        break;
                }
            }
        }

        /// <summary>
        /// Handles only 3D viewports. The flag read is ShowCoordinateSystemSymbol, whose negation
        /// goes to SetSystemIcon. In 2D the click has no effect.
        /// </summary>
        protected virtual void MnuOptionsSystemIconClick(object sender, EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport();
            if (viewport != null)
            {
                switch (viewport.DisplayType)
                {
                    case DisplayType.Display3D:
                        SetSystemIcon(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowCoordinateSystemSymbol);
                        break;
                }
            }
        }

        /// <summary>
        /// Handles both display types, each reading ShowToolbar from its own group before passing
        /// the negation to SetToolbar.
        /// </summary>
        protected virtual void MnuOptionsToolbarClick(object sender, EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport();
            if (viewport != null)
            {
                switch (viewport.DisplayType)
                {
                    case DisplayType.Display3D:
                        SetToolbar(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowToolbar);
                        break;

                    case DisplayType.Display2D:
                        SetToolbar(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowToolbar);
                        break;
                }
            }
        }

        /// <summary>
        /// Handles only 3D viewports, passing the negation of ShowViewCube to SetViewCube. A 2D
        /// viewport matches no case.
        /// </summary>
        protected virtual void MnuOptionsViewCubeClick(object sender, EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport();
            if (viewport != null)
            {
                switch (viewport.DisplayType)
                {
                    case DisplayType.Display3D:
                        SetViewCube(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowViewCube);
            break;
                }
            }
        }

        /// <summary>
        /// Handles both display types. ShowDebugInfo from the matching group is negated and handed
        /// to SetDebugInfo, so repeated clicks in one display type alternate true and false as long
        /// as the stored flag follows each call.
        /// </summary>
        protected virtual void MnuOptionsDebugClick(object sender, EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport();
            if (viewport != null)
            {
                switch (viewport.DisplayType)
                {
                    case DisplayType.Display3D:
                        SetDebugInfo(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowDebugInfo);
                        break;

                    case DisplayType.Display2D:
                        SetDebugInfo(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowDebugInfo);
                        break;
                }
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Calls CaptureCurrentView with null and does no viewport or display-type check here,
        /// unlike the option handlers above.
        /// </summary>
        protected virtual void MnuCommandsScreenShotCurrentViewClick(object sender, EventArgs e)
        {
            CaptureCurrentView(null);
        }

        /// <summary>
        /// Same pattern as the current-view capture, but calls CaptureDefaultView, again with null
        /// as its only argument.
        /// </summary>
        protected virtual void MnuCommandsScreenShotDefaultViewClick(object sender, EventArgs e)
        {
            CaptureDefaultView(null);
        }

        /// <summary>
        /// The camera-mode handlers for zoom, zoom fit, zoom window, pan and rotate each call one
        /// parameterless Activate method and perform no viewport lookup first.
        /// </summary>
        protected virtual void MnuCommandsCameraZoomClick(object sender, EventArgs e)
        {
            ActivateZoom();
        }

        protected virtual void MnuCommandsCameraZoomFitClick(object sender, EventArgs e)
        {
            ActivateZoomFit();
        }

        protected virtual void MnuCommandsCameraZoomWindowClick(object sender, EventArgs e)
        {
            ActivateZoomWindow();
        }

        protected virtual void MnuCommandsCameraPanClick(object sender, EventArgs e)
        {
            ActivatePan();
        }

        protected virtual void MnuCommandsCameraRotateClick(object sender, EventArgs e)
        {
            ActivateRotate();
        }

        /// <summary>
        /// The view handlers differ only in the ViewType value passed to ChangeView, and every one
        /// of them passes null as the second argument. Adding a new view means adding a handler
        /// with the same shape.
        /// </summary>
        protected virtual void MnuCommandsCameraView3DClick(object sender, EventArgs e)
        {
            ChangeView(ViewType._3D, null);
        }

        protected virtual void MnuCommandsCameraViewTopClick(object sender, EventArgs e)
        {
            ChangeView(ViewType.Top, null);
        }

        protected virtual void MnuCommandsCameraViewBottomClick(object sender, EventArgs e)
        {
            ChangeView(ViewType.Bottom, null);
        }

        protected virtual void MnuCommandsCameraViewFrontClick(object sender, EventArgs e)
        {
            ChangeView(ViewType.Front, null);
        }

        protected virtual void MnuCommandsCameraViewRearClick(object sender, EventArgs e)
        {
            ChangeView(ViewType.Rear, null);
        }

        protected virtual void MnuCommandsCameraViewLeftClick(object sender, EventArgs e)
        {
            ChangeView(ViewType.Left, null);
        }

        protected virtual void MnuCommandsCameraViewRightClick(object sender, EventArgs e)
        {
            ChangeView(ViewType.Right, null);
        }

        /// <summary>
        /// Sets the solid modeling mode directly to Real. No viewport is looked up, so the call is
        /// the same whatever the display type.
        /// </summary>
        protected virtual void MnuCommandsModelingRealClick(object sender, EventArgs e)
        {
            SetSolidModelingMode(SolidsMode.Real);
        }

        /// <summary>
        /// Sets the solid modeling mode to Fast, with no viewport lookup.
        /// </summary>
        protected virtual void MnuCommandsModelingFastClick(object sender, EventArgs e)
        {
            SetSolidModelingMode(SolidsMode.Fast);
        }

        /// <summary>
        /// Sets the solid modeling mode to Custom. The four handlers below then change which
        /// individual modeling flags are shown.
        /// </summary>
        protected virtual void MnuCommandsModelingCustomClick(object sender, EventArgs e)
        {
            SetSolidModelingMode(SolidsMode.Custom);
        }

        /// <summary>
        /// Rebuilds the full five-flag set on each click. The profile flag is negated, while holes,
        /// markings, scribings and pocketings are passed as read. For example, a 3D viewport with
        /// profiles true and the rest false gives SetSolidModelingModeCustom(false, false, false,
        /// false, false). Every call in this group uses the order profile, holes, markings,
        /// scribings, pocketings, and a new call must keep that order because the arguments are
        /// positional.
        /// </summary>
        protected virtual void MnuCommandsModelingCustomProfilesClick(object sender, EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport();
            if (viewport != null)
            {
                switch (viewport.DisplayType)
                {
                    // Reads every flag from OptionsEyeshot3D.ModelingOptions so that the untouched
                    // flags are resent with their 3D values.
                    case DisplayType.Display3D:
                        SetSolidModelingModeCustom(
                            !options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealProfileSolids,
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealHolesSolids, options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealMarkingsSolids,
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealScribingsSolids, options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealPocketingsSolids);
                        break;

                    // The 2D branch mirrors the 3D one but reads OptionsEyeshot2D.ModelingOptions,
                    // so 2D and 3D custom settings are toggled independently.
                    case DisplayType.Display2D:
                        SetSolidModelingModeCustom(
                            !options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealProfileSolids,
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealHolesSolids, options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealMarkingsSolids,
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealScribingsSolids, options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealPocketingsSolids);
                        break;
                }
            }
        }

        /// <summary>
        /// Negates only the second argument, ShowRealHolesSolids. With holes false and the others
        /// unchanged, a click passes true in second position and repeats the other four stored
        /// values.
        /// </summary>
        protected virtual void MnuCommandsModelingCustomHolesClick(object sender, EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport();
            if (viewport != null)
            {
                switch (viewport.DisplayType)
                {
                    // The 3D call reads all five flags from the 3D modeling options, with the
                    // holes flag inverted.
                    case DisplayType.Display3D:
                        SetSolidModelingModeCustom(options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealProfileSolids,
                            !options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealHolesSolids,
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealMarkingsSolids, options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealScribingsSolids,
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealPocketingsSolids);
                        break;

                    // The 2D call reads the same five flags from the 2D group, so a 3D holes
                    // toggle never feeds into it.
                    case DisplayType.Display2D:
                        SetSolidModelingModeCustom(options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealProfileSolids,
                            !options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealHolesSolids,
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealMarkingsSolids,
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealScribingsSolids,
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealPocketingsSolids);
                        break;
                }
            }
        }

        /// <summary>
        /// Negates only the third argument, ShowRealMarkingsSolids. Profiles, holes, scribings and
        /// pocketings keep the values read from the matching group.
        /// </summary>
        protected virtual void MnuCommandsModelingCustomMarkingsClick(object sender, EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport();
            if (viewport != null)
            {
                switch (viewport.DisplayType)
                {
                    case DisplayType.Display3D:
                        // The 3D branch inverts the 3D markings flag and passes the other 3D flags
                        // as read.
                        SetSolidModelingModeCustom(options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealProfileSolids,
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealHolesSolids, !options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealMarkingsSolids,
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealScribingsSolids, options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealPocketingsSolids);
                        break;

                    case DisplayType.Display2D:
                        // The 2D branch applies the same inversion to the 2D markings flag.
                        SetSolidModelingModeCustom(options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealProfileSolids,
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealHolesSolids, !options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealMarkingsSolids,
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealScribingsSolids, options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealPocketingsSolids);
                        break;
                }
            }
        }

        /// <summary>
        /// Negates only the fourth argument, ShowRealScribingsSolids. ShowRealPocketingsSolids is
        /// passed through unchanged by every custom modeling handler here.
        /// </summary>
        protected virtual void MnuCommandsModelingCustomScribingsClick(object sender, EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport();
            if (viewport != null)
            {
                switch (viewport.DisplayType)
                {
                    case DisplayType.Display3D:
                        // The 3D branch keeps profiles, holes and markings as read and inverts the
                        // scribings flag from the 3D group.
                        SetSolidModelingModeCustom(options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealProfileSolids, options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealHolesSolids,
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealMarkingsSolids, !options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealScribingsSolids,
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealPocketingsSolids);
                        break;

                    case DisplayType.Display2D:
                        // The 2D branch does the same with the 2D group, so each display type
                        // keeps its own scribings setting.
                        SetSolidModelingModeCustom(options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealProfileSolids, options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealHolesSolids,
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealMarkingsSolids, !options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealScribingsSolids,
                            options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealPocketingsSolids);
                        break;
                }
            }
        }
        #endregion
        #endregion
    }
}
