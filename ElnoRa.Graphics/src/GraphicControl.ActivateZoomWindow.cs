/*
 * These methods run navigation and modeling commands on the control's activated viewport. They act
 * only when GetActivatedViewport returns a viewport whose EngineType is EyeshotUltimate, and
 * otherwise they do nothing. The Activate methods set the viewport's ActionMode and redraw it.
 * ToolbarClick sends a ToolbarButton to one of those methods or to a view, menu or refresh call.
 * ChangeView sets a standard orientation and zoom-fits. The SetActivation methods write a flag
 * into the 2D or 3D modeling options chosen by DisplayType, copy it into the menu check marks,
 * then call RefreshViewports(true, true); they share the options and menu fields.
 */
using System.Windows.Forms;
using devDept.Eyeshot;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using ElnoRa.Graphics.Options;
using ElnoRa.Graphics.Viewports;

namespace ElnoRa.Graphics
{
    public abstract partial class GraphicControl : Control, ICustomTradItem, IGraphicEvents
    {
        #region Fields
        #endregion
        #region Properties

        #endregion

        #region Methods

        #region Activations

        /// <summary>
        /// Activates the ZoomWindows functionality
        /// </summary>
        public void ActivateZoomWindow()
        {
            // A null result means no viewport is activated, and the method then leaves everything
            // unchanged.
            IGraphicViewport viewport = GetActivatedViewport();

            // The EngineType test must come before the casts to ViewportEyeshot below, so
            // viewports of any other engine are skipped instead of causing a failed cast.
            if (viewport != null && viewport.EngineType == EngineType.EyeshotUltimate)
            {
                // Zoom window is allowed in both 2D and 3D displays, while pan and rotate below
                // accept only Display3D.
                if (viewport.DisplayType == DisplayType.Display3D || viewport.DisplayType == DisplayType.Display2D)
                {
                    ((ViewportEyeshot)viewport).ActionMode = actionType.ZoomWindow;
                    ((ViewportEyeshot)viewport).RefreshViewport(false);
                }
            }
        }

        /// <summary>
        /// Activates the Pan functionality
        /// </summary>
        public void ActivatePan()
        {
            // The nested ifs here test the same three conditions as the combined tests in the
            // other methods.
            IGraphicViewport viewport = GetActivatedViewport();

            if (viewport != null)
            {
                if (viewport.EngineType == EngineType.EyeshotUltimate)
                {
                    // On a 2D or other display the current ActionMode is kept, and no redraw
                    // happens.
                    if (viewport.DisplayType == DisplayType.Display3D)
                    {
                        ((ViewportEyeshot)viewport).ActionMode = actionType.Pan;
                        ((ViewportEyeshot)viewport).RefreshViewport(false);
                    }
                }
            }
        }

        /// <summary>
        /// Activates the Rotate functionality
        /// </summary>
        public void ActivateRotate()
        {
            IGraphicViewport viewport = GetActivatedViewport();

            if (viewport != null && viewport.EngineType == EngineType.EyeshotUltimate)
            {
                if (viewport.DisplayType == DisplayType.Display3D)
                {
                    var vp = (ViewportEyeshot)viewport;

                    // The active view is fetched only to ask CanRotate whether rotation is allowed
                    // for it.
                    var view = vp.GetActiveView();

                    // When CanRotate returns false, neither the mode nor the display changes, and
                    // the caller gets no signal of this.
                    if (vp.CanRotate(view))
                    {
                        vp.ActionMode = actionType.Rotate;
                        vp.RefreshViewport(false);
                    }
                }
            }
        }

        #endregion

        #region ToolbarClick

        /// <summary>
        /// Covers a click on a toolbar button
        /// </summary>
        /// <param name="button">The clicked button</param>
        public void ToolbarClick(ToolbarButton button)
        {
            // The viewport is checked here and again inside each called method, so a button that
            // passes this gate can still do nothing.
            IGraphicViewport viewport = GetActivatedViewport();

            if (viewport != null && viewport.EngineType == EngineType.EyeshotUltimate)
            {
                // A Pan or Rotate click on a 2D viewport passes this check, but ActivatePan and
                // ActivateRotate then ignore it because they require Display3D.
                if (viewport.DisplayType == DisplayType.Display3D || viewport.DisplayType == DisplayType.Display2D)
                {
                    switch (button)
                    {
                        // Buttons without a case below fall to this default and are ignored.
                        default:
                            break;

                        case ToolbarButton.Zoom:
                            ActivateZoom();
                            break;
                        case ToolbarButton.ZoomFit:
                            ActivateZoomFit();
                            break;
                        case ToolbarButton.ZoomWindow:
                            ActivateZoomWindow();
                            break;
                        case ToolbarButton.Pan:
                            ActivatePan();
                            break;
                        case ToolbarButton.Rotate:
                            ActivateRotate();
                            break;
                        case ToolbarButton.Menu:
                            SwitchMenu();
                            break;
                        case ToolbarButton.Refresh:
                            // Refresh handles only the current viewport with (true, true), while
                            // PartialPreview calls RefreshViewports with false as its first
                            // argument, where the SetActivation methods pass true.
                            RefreshCurrentViewport(true, true);
                            break;
                        case ToolbarButton.PartialPreview:
                            RefreshViewports(false, true);
                            break;
                        case ToolbarButton.View3D:
                            // Passing null makes ChangeView look up the activated viewport itself.
                            ChangeView(ViewType._3D, null);
                            break;
                    }
                }
            }
        }
        #endregion       

        #region ChangeView
        /// <summary>
        /// Change the view of the current activeted graphic
        /// </summary>
        /// <param name="view">The view to set</param>
        public void ChangeView(ViewType view, IGraphicViewport viewport = null)
        {
            // Without a viewport argument, the method acts on the activated viewport, as the
            // toolbar's View3D case relies on.
            if (viewport == null)
                viewport = GetActivatedViewport();

            // Unlike the other methods, ChangeView does not check DisplayType, so it runs on any
            // Eyeshot viewport.
            if (viewport != null && viewport.EngineType == EngineType.EyeshotUltimate)
            {
                // vp and viewport are the same object; GetActiveView and CanRotate are called
                // through the interface, and the view-setting calls go through the cast.
                var vp = (ViewportEyeshot)viewport;

                var v = viewport.GetActiveView();

                // If the active view cannot be rotated, the orientation and zoom stay as they are,
                // but the redraw at the end still runs.
                if (viewport.CanRotate(v))
                {
                    // A ViewType with no case here leaves the orientation unchanged, but it still
                    // gets the ZoomFit below.
                    switch (view)
                    {
                        // Both View2D and _3D reset the active view to its default instead of
                        // choosing a fixed orientation.
                        case ViewType.View2D:
                        case ViewType._3D:
                            vp.SetDefaultView(v);
                            break;

                        case ViewType.Rear:
                            vp.SetView(viewType.Rear);
                            break;

                        case ViewType.Front:
                            vp.SetView(viewType.Front);
                            break;

                        case ViewType.Left:
                            vp.SetView(viewType.Left);
                            break;

                        case ViewType.Right:
                            vp.SetView(viewType.Right);
                            break;

                        case ViewType.Top:
                            vp.SetView(viewType.Top);
                            break;

                        case ViewType.Bottom:
                            vp.SetView(viewType.Bottom);
                            break;
                    }

                    // Zoom fit runs after every accepted orientation change, so the model is
                    // framed again for the new direction.
                    vp.ZoomFit();                    
                }

                // The redraw passes true and runs whether or not the view was changed.
                vp.RefreshViewport(true);
            }
        }

        #endregion

        #region Contextmenu

        #region Set
        /// <summary>
        /// Sets the incluse of tooling actions in the modeling calculations
        /// </summary>
        /// <param name="activateToolings">Set to true to include tooling actions</param>
        public void SetActivationToolings(bool activateToolings)
        {
            // One ActivateToolings flag is written to the options, but twelve separate category
            // menu items are set to that same value below.
            IGraphicViewport viewport = GetActivatedViewport();

            if (viewport != null && viewport.EngineType == EngineType.EyeshotUltimate)
            {
                // Only the option set for the current display type changes, so the other mode
                // keeps its own setting. Other display types change no option but still update the
                // menu and refresh.
                if (viewport.DisplayType == DisplayType.Display2D)
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions
                        .ActivateToolings = activateToolings;
                else
                {
                    if (viewport.DisplayType == DisplayType.Display3D)
                        options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions
                            .ActivateToolings = activateToolings;
                }

                // The menu is touched only when it exists and MenuOptions.Enabled is true. The
                // single-category setters below check only that menu is not null.
                if (menu != null)
                {
                    if (options.ControlOptions.MenuOptions.Enabled)
                    {
                        menu.MnuCommandsModelingActivateOutlines.Checked = activateToolings;
                        menu.MnuCommandsModelingActivateInlines.Checked = activateToolings;
                        menu.MnuCommandsModelingActivateBreaks.Checked = activateToolings;
                        menu.MnuCommandsModelingActivateHoles.Checked = activateToolings;
                        menu.MnuCommandsModelingActivateScribings.Checked = activateToolings;
                        menu.MnuCommandsModelingActivateMarkings.Checked = activateToolings;
                        menu.MnuCommandsModelingActivateLeadcuts.Checked = activateToolings;
                        menu.MnuCommandsModelingActivateToolpaths.Checked = activateToolings;
                        menu.MnuCommandsModelingActivateMacros.Checked = activateToolings;
                        menu.MnuCommandsModelingActivateChamfers.Checked = activateToolings;
                        menu.MnuCommandsModelingActivateFolds.Checked = activateToolings;
                        menu.MnuCommandsModelingActivatePocketings.Checked = activateToolings;
                    }
                }

                // The refresh runs after both the option and the menu updates, so the viewports
                // redraw with the new modeling setting.
                RefreshViewports(true, true);
            }
        }
        /// <summary>
        /// Sets the incluse of outlines actions in the modeling calculations
        /// </summary>
        /// <param name="activateOutlines">Set to true to include outlines actions</param>
        public void SetActivationOutlines(bool activateOutlines)
        {
            // This method follows the same pattern as SetActivationToolings, but for the single
            // outlines flag and its one menu item.
            IGraphicViewport viewport = GetActivatedViewport();

            if (viewport != null && viewport.EngineType == EngineType.EyeshotUltimate)
            {
                // Here the check mark is set before the option, and it depends only on menu
                // existing, not on MenuOptions.Enabled.
                if (menu != null)
                    menu.MnuCommandsModelingActivateOutlines.Checked = activateOutlines;

                // The 3D option is tested first here, while the toolings setter tests 2D first.
                // Since the two tests exclude each other, the order makes no difference.
                if (viewport.DisplayType == DisplayType.Display3D)
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateOutlines =
                        activateOutlines;
                else
                {
                    if (viewport.DisplayType == DisplayType.Display2D)
                        options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ActivateOutlines =
                        activateOutlines;
                }

                // The viewports are refreshed even when the display type matched neither branch
                // and no option changed.
                RefreshViewports(true, true);
            }
        }

        /// <summary>
        /// Sets the incluse of inlines actions in the modeling calculations
        /// </summary>
        /// <param name="activateInlines">Set to true to include inlines actions</param>
        public void SetActivationInlines(bool activateInlines)
        {
            // This method repeats the outlines pattern for the inlines flag and the
            // MnuCommandsModelingActivateInlines check mark.
            IGraphicViewport viewport = GetActivatedViewport();

            if (viewport != null && viewport.EngineType == EngineType.EyeshotUltimate)
            {
                if (menu != null)
                    menu.MnuCommandsModelingActivateInlines.Checked = activateInlines;

                if (viewport.DisplayType == DisplayType.Display3D)
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateInlines =
                        activateInlines;
                else
                {
                    if (viewport.DisplayType == DisplayType.Display2D)
                        options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ActivateInlines =
                            activateInlines;
                }

                // The same (true, true) refresh follows the option change, as in the other
                // setters.
                RefreshViewports(true, true);
            }
        }

        /// <summary>
        /// Sets the incluse of breaks actions in the modeling calculations
        /// </summary>
        /// <param name="activateBreaks">Set to true to include breaks actions</param>
        public void SetActivationBreaks(bool activateBreaks)
        {
            // This method repeats the outlines pattern for the breaks flag and its menu item.
            IGraphicViewport viewport = GetActivatedViewport();

            if (viewport != null && viewport.EngineType == EngineType.EyeshotUltimate)
            {
                if (menu != null)
                    menu.MnuCommandsModelingActivateBreaks.Checked = activateBreaks;

                if (viewport.DisplayType == DisplayType.Display3D)
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateBreaks =
                        activateBreaks;
                else
                {
                    if (viewport.DisplayType == DisplayType.Display2D)
                        options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ActivateBreaks =
                        activateBreaks;
                }

                RefreshViewports(true, true);
            }
        }

        /// <summary>
        /// Sets the incluse of holes actions in the modeling calculations
        /// </summary>
        /// <param name="activateHoles">Set to true to include holes actions</param>
        public void SetActivationHoles(bool activateHoles)
        {
            // This method repeats the outlines pattern for the holes flag. A call to
            // SetActivationToolings later overwrites this check mark along with the other eleven.
            IGraphicViewport viewport = GetActivatedViewport();

            if (viewport != null && viewport.EngineType == EngineType.EyeshotUltimate)
            {
                if (menu != null)
                    menu.MnuCommandsModelingActivateHoles.Checked = activateHoles;

                if (viewport.DisplayType == DisplayType.Display3D)
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateHoles =
                        activateHoles;
                else
                {
                    if (viewport.DisplayType == DisplayType.Display2D)
                        options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ActivateHoles =
                        activateHoles;
                }

                // The refresh here matches the other setters, so the change shows without a
                // separate toolbar Refresh.
                RefreshViewports(true, true);
            }
        }
        #endregion
        #endregion

        #endregion
    }
}
