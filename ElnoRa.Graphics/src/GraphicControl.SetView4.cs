/*
 * Applies display settings to the control's Eyeshot viewports and keeps the stored options and
 * menu check marks in line with them. Each setter writes its value into the options, updates the
 * matching menu item, changes the viewport, then refreshes it. SetView4 walks every 3D viewport
 * and changes only the fourth sub-viewport of each. All the other setters act only on the
 * activated viewport and do nothing unless its engine is EyeshotUltimate; some also require a 3D
 * display. Settings that apply to both 2D and 3D go into the option set that matches the
 * viewport's display type.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ElnoRa.Graphics.Drafter;
using ElnoRa.Graphics.Supervisor;
using ElnoRa.Graphics.Options;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;

using devDept.Eyeshot;

using Point = System.Drawing.Point;

namespace ElnoRa.Graphics
{
    public abstract partial class GraphicControl : Control, ICustomTradItem, IGraphicEvents
    {
        #region Public ICustomTradItem methods

        /// <summary>
        /// The option is stored before anything else, so the choice is kept even when no 3D
        /// viewport has a fourth sub-viewport. The menu check marks are synced only when a menu
        /// exists and menu options are enabled.
        /// </summary>
        public void SetView4(ViewType view)
        {
            // Set the option
            options.ViewportOptions.OptionsEyeshot.View4 = view;

            // Check if there is a menu
            if (menu != null)
            {
                // Check if the menu option is available
                if (options.ControlOptions.MenuOptions.Enabled)
                {
                    // Each item is checked only when it matches the view, so at most one is
                    // checked. For example, Left checks only the Left item, while Default matches
                    // none and clears all seven.
                    menu.MnuOptionsViewsView4View3D.Checked = view == ViewType._3D;
                    menu.MnuOptionsViewsView4ViewLeft.Checked = view == ViewType.Left;
                    menu.MnuOptionsViewsView4ViewRear.Checked = view == ViewType.Rear;
                    menu.MnuOptionsViewsView4ViewFront.Checked = view == ViewType.Front;
                    menu.MnuOptionsViewsView4ViewBottom.Checked = view == ViewType.Bottom;
                    menu.MnuOptionsViewsView4ViewTop.Checked = view == ViewType.Top;
                    menu.MnuOptionsViewsView4ViewRight.Checked = view == ViewType.Right;
                }
            }


            // Get the 3d viewports
            var viewports3D = GetViewports3D();
            // A null or empty list skips all viewport work. The option and menu have already been
            // updated by this point.
            if (viewports3D != null && viewports3D.Count > 0)
            {
                // Cycle on viewports
                foreach (ViewportEyeshot viewport in viewports3D)
                {
                    // Skip models with less than 4 viewports
                    if (viewport.Viewports.Count < 4) continue;

                    // Get the 4th
                    devDept.Eyeshot.Control.Viewport view4 = viewport.Viewports[3];

                    // Check the value
                    switch (view)
                    {
                        // Default and _3D both restore the default view through the container,
                        // passing index 3, the same index used to pick view4. Any ViewType with no
                        // case here leaves the orientation unchanged, but ZoomFit still runs after
                        // the switch for every viewport that gets this far.
                        case ViewType.Default:
                        case ViewType._3D:
                            viewport.SetDefaultView(3);
                            break;
                        // Each named view maps onto the Eyeshot viewType member of the same name
                        // and is applied to the fourth sub-viewport only.
                        case ViewType.Top:
                            view4.SetView(viewType.Top);
                            break;
                        case ViewType.Bottom:
                            view4.SetView(viewType.Bottom);
                            break;
                        case ViewType.Left:
                            view4.SetView(viewType.Left);
                            break;
                        case ViewType.Right:
                            view4.SetView(viewType.Right);
                            break;
                        case ViewType.Front:
                            view4.SetView(viewType.Front);
                            break;
                        case ViewType.Rear:
                            view4.SetView(viewType.Rear);
                            break;
                    }

                    // Refresh
                    view4.ZoomFit();
                } // Conclude
            } // Conclude
        } // Conclude

        /// <summary>
        /// Transparency is 3D-only. For a non-Eyeshot or 2D viewport, the menu, option and viewport
        /// are all left unchanged.
        /// </summary>
        public void SetTransparency(bool showTransparency)
        {
            // Get the current viewport
            IGraphicViewport viewport = GetActivatedViewport();

            // Eyeshot stuff (3D only)
            if (viewport.EngineType == EngineType.EyeshotUltimate && viewport.DisplayType == DisplayType.Display3D)
            {
                // Update the menu
                menu.MnuOptionsTransparency.Checked = showTransparency;

                // Update option
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency = showTransparency;

                // The cast assumes that an EyeshotUltimate viewport is a ViewportEyeshot; an
                // object of any other type would throw InvalidCastException.
                ViewportEyeshot eyeshot = (ViewportEyeshot)viewport;
                eyeshot.SetTransparency(showTransparency);

                // Flag
                eyeshot.RefreshViewport(false);
            }
        } // Conclude

        /// <summary>
        /// Unlike the other setters, nothing is set on the viewport itself. The new ShowColors
        /// option takes effect only through RefreshViewports(true, true), which refreshes the
        /// control's viewports rather than just the activated one.
        /// </summary>
        public void SetColors(bool showColors)
        {
            // Get the current viewport
            IGraphicViewport viewport = GetActivatedViewport();

            // Eyeshot stuff (3D only)
            if (viewport.EngineType == EngineType.EyeshotUltimate && viewport.DisplayType == DisplayType.Display3D)
            {
                // Update the menu
                menu.MnuOptionsColors.Checked = showColors;

                // Update option
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors = showColors;

                // Flag
                RefreshViewports(true, true);
            }
        } // Conclude

        /// <summary>
        /// Works in both 2D and 3D. The value goes into the 3D or 2D option set according to the
        /// display type. For any other display type, no option is stored, but the menu and viewport
        /// still change.
        /// </summary>
        public void SetBoundingBox(bool showBoundingBox)
        {
            // Get the current viewport
            IGraphicViewport viewport = GetActivatedViewport();

            // Eyeshot stuff
            if (viewport.EngineType == EngineType.EyeshotUltimate)
            {
                // Update the menu
                menu.MnuOptionsBoundingBox.Checked = showBoundingBox;
                
                // Check if 3D and update option
                if (viewport.DisplayType == DisplayType.Display3D)
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowBoundingBox = showBoundingBox;
                else
                {
                    // Check if 2D and update option
                    if (viewport.DisplayType == DisplayType.Display2D)
                        options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowBoundingBox = showBoundingBox;
                }

                // Cast
                ViewportEyeshot eyeshot = (ViewportEyeshot)viewport;
                // The boolean picks between the show and hide calls, so calling again with the
                // same value repeats that call.
                if (showBoundingBox)
                    eyeshot.ShowBoundingBox();
                else
                    eyeshot.HideBoundingBox();

                // Flag
                eyeshot.RefreshViewport(false);
            } // Conclude
        } // Conclude

        /// <summary>
        /// Same pattern as bounding boxes: the option is stored per display type, and a display
        /// type that is neither 2D nor 3D stores nothing.
        /// </summary>
        public void SetVertices(bool showVertices)
        {
            // Get the current viewport
            IGraphicViewport viewport = GetActivatedViewport();

            // Eyeshot stuff
            if (viewport.EngineType == EngineType.EyeshotUltimate)
            {
                // Update the menu
                menu.MnuOptionsVertices.Checked = showVertices;

                // Check if 3D and update option
                if (viewport.DisplayType == DisplayType.Display3D)
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowVertices = showVertices;
                else
                {
                    // Check if 2D and update option
                    if (viewport.DisplayType == DisplayType.Display2D)
                        options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowVertices = showVertices;
                }

                // Cast
                ViewportEyeshot eyeshot = (ViewportEyeshot)viewport;
                // When there is no active sub-viewport, only the menu and option change, yet the
                // refresh below still runs.
                if (eyeshot.ActiveViewport != null)
                {
                    // One flag drives both the vertex markers and their index labels, so the two
                    // are never shown apart through this method.
                    eyeshot.ActiveViewport.ShowVertices = showVertices;
                    eyeshot.ActiveViewport.ShowVertexIndices = showVertices;
                } // Conclude

                // Flag
                eyeshot.RefreshViewport(false);
            } // Conclude
        } // Conclude

        /// <summary>
        /// Normals are 3D-only and are set on the ViewportEyeshot container rather than on its
        /// active sub-viewport.
        /// </summary>
        public void SetNormals(bool showNormals)
        {
            // Get the current viewport
            IGraphicViewport viewport = GetActivatedViewport();

            // Eyeshot stuff (3D only)
            if (viewport.EngineType == EngineType.EyeshotUltimate && viewport.DisplayType == DisplayType.Display3D)
            {
                // Update the menu
                menu.MnuOptionsNormals.Checked = showNormals;

                // Update option
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowNormals = showNormals;

                // Cast
                ViewportEyeshot eyeshot = (ViewportEyeshot)viewport;
                // The container property receives the same value that was just stored in the 3D
                // options.
                eyeshot.ShowNormals = showNormals;

                // Flag
                eyeshot.RefreshViewport(false);
            } // Conclude
        } // Conclude

        /// <summary>
        /// Labels are 3D-only and are applied to the active sub-viewport when there is one;
        /// otherwise only the menu and option change before the refresh.
        /// </summary>
        public void SetLabels(bool showLabels)
        {
            // Get the current viewport
            IGraphicViewport viewport = GetActivatedViewport();

            // Eyeshot stuff (3D only)
            if (viewport.EngineType == EngineType.EyeshotUltimate && viewport.DisplayType == DisplayType.Display3D)
            {
                // Update the menu
                menu.MnuOptionsLabels.Checked = showLabels;

                // Update option
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowLabels = showLabels;

                // Cast
                ViewportEyeshot eyeshot = (ViewportEyeshot)viewport;

                // Set
                if (eyeshot.ActiveViewport != null)
                    eyeshot.ActiveViewport.ShowLabels = showLabels;

                // Flag
                eyeshot.RefreshViewport(false);
            } // Conclude
        } // Conclude

        /// <summary>
        /// Legends work in both 2D and 3D, with the option stored per display type as in
        /// SetBoundingBox.
        /// </summary>
        public void SetLegends(bool showLegends)
        {
            // Get the current viewport
            IGraphicViewport viewport = GetActivatedViewport();

            // Eyeshot stuff
            if (viewport.EngineType == EngineType.EyeshotUltimate)
            {
                // Update the menu
                menu.MnuOptionsLegends.Checked = showLegends;

                // Check if 3D and update option
                if (viewport.DisplayType == DisplayType.Display3D)
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowLegends = showLegends;
                else
                {
                    // Check if 2D and update option
                    if (viewport.DisplayType == DisplayType.Display2D)
                        options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowLegends = showLegends;
                }

                // Cast
                ViewportEyeshot eyeshot = (ViewportEyeshot)viewport;
                // The legend change is handed to the container's own SetLegends instead of being
                // set on a sub-viewport.
                eyeshot.SetLegends(showLegends);

                // Flag
                eyeshot.RefreshViewport(false);
            } // Conclude
        } // Conclude

        /// <summary>
        /// Grids are stored per display type like legends, but the visibility change is applied to
        /// the active sub-viewport's grids.
        /// </summary>
        public void SetGrids(bool showGrids)
        {
            // Get the current viewport
            IGraphicViewport viewport = GetActivatedViewport();

            // Eyeshot stuff
            if (viewport.EngineType == EngineType.EyeshotUltimate)
            {
                // Update the menu
                menu.MnuOptionsGrids.Checked = showGrids;

                // Check if 3D and update option
                if (viewport.DisplayType == DisplayType.Display3D)
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowGrids = showGrids;
                else
                {
                    // Check if 2D and update option
                    if (viewport.DisplayType == DisplayType.Display2D)
                        options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowGrids = showGrids;
                }

                // Cast
                ViewportEyeshot eyeshot = (ViewportEyeshot)viewport;
                // Without an active sub-viewport no grid changes, though the menu, option and
                // refresh still apply.
                if (eyeshot.ActiveViewport != null)
                {
                    // Cycle on grids
                    devDept.Eyeshot.Grid[] grids = eyeshot.ActiveViewport.Grids;
                    // Every grid in the array gets the same visibility. An empty array leaves the
                    // loop doing nothing.
                    for (int i = 0; i < grids.Length; i++)
                        grids[i].Visible = showGrids;
                } // Conclude

                // Flag
                eyeshot.RefreshViewport(false);
            } // Conclude
        } // Conclude

        /// <summary>
        /// The origin symbol is 3D-only. The menu item is named Origin, while the stored option is
        /// ShowOriginSymbol.
        /// </summary>
        public void SetOrigin(bool showOrigin)
        {
            // Get the current viewport
            IGraphicViewport viewport = GetActivatedViewport();

            // Eyeshot stuff (3D only)
            if (viewport.EngineType == EngineType.EyeshotUltimate && viewport.DisplayType == DisplayType.Display3D)
            {
                // Update the menu
                menu.MnuOptionsOrigin.Checked = showOrigin;

                // Update option
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowOriginSymbol = showOrigin;

                // Cast
                ViewportEyeshot eyeshot = (ViewportEyeshot)viewport;
                // Only the active sub-viewport's origin symbol is toggled; other sub-viewports in
                // the same container keep their current state.
                if (eyeshot.ActiveViewport != null)
                    eyeshot.ActiveViewport.OriginSymbol.Visible = showOrigin;

                // Flag
                eyeshot.RefreshViewport(false);
            } // Conclude
        } // Conclude

        #endregion
    } // Conclude
} // Conclude
