/*
 * Applies view and modeling display settings to the currently activated viewport, but only when
 * that viewport runs on the EyeshotUltimate engine. Most setters follow the same path: tick the
 * matching menu item when a menu exists, store the value in the 2D or 3D Eyeshot options chosen by
 * the viewport's display type, push it into the ViewportEyeshot, then redraw. The shared options
 * object keeps these settings, and the menu field may be null, so each menu write is guarded.
 * WriteDump and DoSpecial instead act on every 3D viewport, and the deformed and machined setters
 * also raise viewportOptionsChanged after the redraw.
 */
using System.Windows.Forms;
using devDept.Eyeshot;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Cad.Graphics;

namespace ElnoRa.Graphics;

public abstract partial class GraphicControl : Control, ICustomTradItem, IGraphicEvents
{
    /// <summary>
    /// Does nothing at all, not even the menu tick, unless the active viewport is EyeshotUltimate
    /// in 3D, because only the 3D options carry a coordinate system symbol flag here.
    /// </summary>
    public void SetSystemIcon(bool showIcon)
    {
        IGraphicViewport activeViewport = GetActivatedViewport();
        if (activeViewport.EngineType == EngineType.EyeshotUltimate && activeViewport.DisplayType == DisplayType.Display3D)
        {
            if (menu is not null)
                menu.MnuOptionsSystemIcon.Checked = showIcon;
            if (activeViewport.DisplayType == DisplayType.Display3D)
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowCoordinateSystemSymbol = showIcon;
            // The cast relies on the EyeshotUltimate engine type meaning the object is a
            // ViewportEyeshot; any other implementation reporting that engine type would throw
            // InvalidCastException here.
            var ultimateViewports = (ViewportEyeshot)activeViewport;
            // With no inner active viewport the stored option and menu tick are still updated and
            // the redraw still runs; only the live icon is left unchanged.
            if (ultimateViewports.ActiveViewport != null)
                ultimateViewports.ActiveViewport.CoordinateSystemIcon.Visible = showIcon;
            ultimateViewports.RefreshViewport();
        }
    }
    /// <summary>
    /// Unlike the icon and view cube setters this works in both 2D and 3D, and it changes the
    /// toolbar of every inner viewport, not just the active one.
    /// </summary>
    public void SetToolbar(bool showToolbar)
    {
        IGraphicViewport activeViewport = GetActivatedViewport();
        if (activeViewport.EngineType == EngineType.EyeshotUltimate)
        {
            if (menu is not null)
                menu.MnuOptionsToolbar.Checked = showToolbar;
            if (activeViewport.DisplayType == DisplayType.Display2D)
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowToolbar = showToolbar;
            else if (activeViewport.DisplayType == DisplayType.Display3D)
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowToolbar = showToolbar;
            ViewportEyeshot ultimateViewport = (ViewportEyeshot)activeViewport;
            // Each inner viewport gets its visibility set before BuildToolbar(i) rebuilds it by
            // index; with four inner viewports this is four rebuilds, i = 0 to 3, followed by a
            // single refresh.
            for (int i = 0; i < ultimateViewport.Viewports.Count; i++)
            {
                ultimateViewport.Viewports[i].ToolBar.Visible = showToolbar;
                ultimateViewport.BuildToolbar(i);
            }
            ultimateViewport.RefreshViewport();
        }
    }
    /// <summary>
    /// Same gating as SetSystemIcon: only EyeshotUltimate in 3D, since the view cube flag is stored
    /// only in the 3D options.
    /// </summary>
    public void SetViewCube(bool showCube)
    {
        IGraphicViewport activeViewport = GetActivatedViewport();
        if (activeViewport.EngineType == EngineType.EyeshotUltimate && activeViewport.DisplayType == DisplayType.Display3D)
        {
            if (menu is not null)
                menu.MnuOptionsViewCube.Checked = showCube;
            if (activeViewport.DisplayType == DisplayType.Display3D)
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowViewCube = showCube;
            var ultimateViewports = (ViewportEyeshot)activeViewport;
            if (ultimateViewports.ActiveViewport != null)
                ultimateViewports.ActiveViewport.ViewCubeIcon.Visible = showCube;
            ultimateViewports.RefreshViewport();
        }
    }
    /// <summary>
    /// The debug flag is stored for the current display type, then handed to SetDebug on the
    /// Eyeshot viewport, which applies it before the redraw.
    /// </summary>
    public void SetDebugInfo(bool showDebug)
    {
        IGraphicViewport activeViewport = GetActivatedViewport();
        if (activeViewport.EngineType == EngineType.EyeshotUltimate)
        {
            if (menu is not null)
                menu.MnuOptionsDebug.Checked = showDebug;
            if (activeViewport.DisplayType == DisplayType.Display2D)
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowDebugInfo = showDebug;
            else if (activeViewport.DisplayType == DisplayType.Display3D)
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowDebugInfo = showDebug;
            ViewportEyeshot ultimateViewport = (ViewportEyeshot)activeViewport;
            ultimateViewport.SetDebug(showDebug);
            ultimateViewport.RefreshViewport();
        }
    }
    /// <summary>
    /// A null or empty list of 3D viewports makes this a no-op; every listed viewport must be a
    /// ViewportEyeshot or the cast throws.
    /// </summary>
    public void WriteDump()
    {
        var list = GetViewports3D();
        if (list != null && list.Count > 0)
        {
            foreach (var viewport in list)
            {
                ((ViewportEyeshot)viewport).WriteDump();
            }
        }
    }

    /// <summary>
    /// Same iteration and cast rule as WriteDump, calling DoSpecial on each 3D viewport in list
    /// order.
    /// </summary>
    public void DoSpecial()
    {
        var list = GetViewports3D();
        if (list != null && list.Count > 0)
        {
            foreach (var viewport in list)
            {
                ((ViewportEyeshot)viewport).DoSpecial();
            }
        }
    }
    /// <summary>
    /// The mode is stored before the menu is touched, so the options stay correct even when the
    /// menu is absent or disabled.
    /// </summary>
    public void SetSolidModelingMode(SolidsMode mode)
    {
        IGraphicViewport activeViewport = GetActivatedViewport();
        if (activeViewport.EngineType == EngineType.EyeshotUltimate)
        {
            if (activeViewport.DisplayType == DisplayType.Display3D)
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode = mode;
            else if (activeViewport.DisplayType == DisplayType.Display2D)
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.SolidsMode = mode;
            // Here menu may be null.
            if (menu is not null)
            {
                // The three mode items behave as a radio group: for SolidsMode.Fast the result is
                // Real unchecked, Fast checked, Custom unchecked.
                if (options.ControlOptions.MenuOptions.Enabled)
                {
                    menu.MnuCommandsModelingReal.Checked = (mode == SolidsMode.Real);
                    menu.MnuCommandsModelingFast.Checked = (mode == SolidsMode.Fast);
                    menu.MnuCommandsModelingCustom.Checked = (mode == SolidsMode.Custom);
                }
            }
            // Refreshes through RefreshViewports rather than only the active viewport, since the
            // solids mode affects how the models are built.
            RefreshViewports(true, true);
        }
    }
    /// <summary>
    /// All parameters default to false, so a call with no arguments switches off all five
    /// real-solid kinds.
    /// </summary>
    public void SetSolidModelingModeCustom(bool showRealProfiles = false, bool showRealHoles = false, bool showRealMarkings = false, bool showRealScribings = false, bool showRealPocketings = false)
    {
        IGraphicViewport activeViewport = GetActivatedViewport();
        if (activeViewport.EngineType == EngineType.EyeshotUltimate)
        {
            // The 2D and 3D branches write the same five flags; only the order of assignments
            // differs.
            if (activeViewport.DisplayType == DisplayType.Display3D)
            {
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealProfileSolids = showRealProfiles;
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealHolesSolids = showRealHoles;
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealMarkingsSolids = showRealMarkings;
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealScribingsSolids = showRealScribings;
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealPocketingsSolids = showRealPocketings;
            }
            else if (activeViewport.DisplayType == DisplayType.Display2D)
            {
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealProfileSolids = showRealProfiles;
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealScribingsSolids = showRealScribings;
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealMarkingsSolids = showRealMarkings;
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealHolesSolids = showRealHoles;
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowRealPocketingsSolids = showRealPocketings;
            }
            // The menu ticks are updated whatever the current solids mode is, so they show the
            // custom selection even while Real or Fast is active.
            if (menu is not null)
            {
                if (options.ControlOptions.MenuOptions.Enabled)
                {
                    menu.MnuCommandsModelingCustomProfiles.Checked = showRealProfiles;
                    menu.MnuCommandsModelingCustomHoles.Checked = showRealHoles;
                    menu.MnuCommandsModelingCustomMarkings.Checked = showRealMarkings;
                    menu.MnuCommandsModelingCustomScribings.Checked = showRealScribings;
                    menu.MnuCommandsModelingCustomPocketings.Checked = showRealPocketings;
                }
            }
            // A redraw happens only when the stored mode for this display type is Custom; in Real
            // or Fast mode the flags are just saved and nothing is redrawn.
            if (activeViewport.DisplayType == DisplayType.Display3D && options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Custom)
                RefreshViewports(true, true);
            else if (activeViewport.DisplayType == DisplayType.Display2D && options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.SolidsMode == SolidsMode.Custom)
                RefreshViewports(true, true);
        }
    }
    /// <summary>
    /// The viewports are refreshed before viewportOptionsChanged is raised, so handlers see the redrawn state and the
    /// event args built from the active viewport.
    /// </summary>
    public void SetModelingDeformed(bool showDeformed)
    {
        IGraphicViewport activeViewport = GetActivatedViewport();
        if (activeViewport.EngineType == EngineType.EyeshotUltimate)
        {
            if (menu is not null)
                menu.MnuCommandsModelingShowDeformed.Checked = showDeformed;
            // If the display type is neither 2D nor 3D no option is stored, yet the refresh and
            // the event below still run.
            if (activeViewport.DisplayType == DisplayType.Display3D)
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowDeformedSolids = showDeformed;
            else if (activeViewport.DisplayType == DisplayType.Display2D)
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowDeformedSolids = showDeformed;
            RefreshViewports(true, true);
            if (viewportOptionsChanged is not null)
                viewportOptionsChanged(this, activeViewport.GetEventArgs());
        }
    }
    /// <summary>
    /// Same order as SetModelingDeformed: refresh first, then raise viewportOptionsChanged.
    /// </summary>
    public void SetModelingMachined(bool showMachined)
    {
        IGraphicViewport activeViewport = GetActivatedViewport();
        if (activeViewport.EngineType == EngineType.EyeshotUltimate)
        {
            if (menu is not null)
                menu.MnuCommandsModelingShowMachined.Checked = showMachined;
            // As in SetModelingDeformed, an unknown display type skips storing the flag but still
            // refreshes and raises the event.
            if (activeViewport.DisplayType == DisplayType.Display3D)
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids = showMachined;
            else if (activeViewport.DisplayType == DisplayType.Display2D)
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids = showMachined;
            RefreshViewports(true, true);
            if (viewportOptionsChanged is not null)
                viewportOptionsChanged(this, activeViewport.GetEventArgs());
        }
    }
    /// <summary>
    /// This is the only setter here that tests the activated viewport for null; with no viewport,
    /// or a non-Eyeshot engine, nothing happens.
    /// </summary>
    public void ActivateZoom()
    {
        IGraphicViewport? activeViewport = GetActivatedViewport();
        if (activeViewport != null && activeViewport.EngineType == EngineType.EyeshotUltimate)
        {
            if (activeViewport.DisplayType == DisplayType.Display2D || activeViewport.DisplayType == DisplayType.Display3D)
            {
                var ultimateViewport = (ViewportEyeshot)activeViewport;
                // Switching the action mode to ZoomWindow does not zoom by itself; it puts the
                // viewport in a state where the user then picks the window with the mouse.
                ultimateViewport.ActionMode = actionType.ZoomWindow;
                ultimateViewport.RefreshViewport();
            }
        }
    }
    /// <summary>
    /// Unlike ActivateZoom this acts at once: ZoomFit changes the view to fit the scene, and no
    /// interaction mode is left set afterwards.
    /// </summary>
    public void ActivateZoomFit()
    {
        IGraphicViewport? activeViewport = GetActivatedViewport();
        if (activeViewport != null && activeViewport.EngineType == EngineType.EyeshotUltimate)
        {
            if (activeViewport.DisplayType == DisplayType.Display2D || activeViewport.DisplayType == DisplayType.Display3D)
            {
                var ultimateViewport = (ViewportEyeshot)activeViewport;
                ultimateViewport.ZoomFit();
                ultimateViewport.RefreshViewport();
            }
        }
    }
}
