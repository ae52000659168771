/*
 * Part of GraphicControl that manages the docking surface and wires up event handlers. When a bar
 * manager exists, the control hosts five dock sites: DisposeDockSites tears them down, while
 * AddDockBar and ClearDockContent fill and empty the central fill site. HandleShortcutKey maps
 * Shift plus a letter to toggling viewport overlays through the stored options. The
 * Handle/Unhandle method pairs attach and detach the same handlers, so every subscribe call needs
 * a matching unsubscribe call, made while the same objects are still in place.
 */
namespace ElnoRa.Graphics
{
    using System.Windows.Forms;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro;

    using ValvoNia.UI;
    using Jalvavel.Graphics;

    using Keys = System.Windows.Forms.Keys;

    /// <summary>
    /// Provides a graphic container.
    /// </summary>
    public abstract partial class GraphicControl : Control,
                                                   ICustomTradItem,
                                                   IGraphicEvents
    {
        /// <summary>
        /// Tears down the dock sites and the bar manager, and is a no-op on a second call because
        /// barManager is null by then. Only barManager is null-checked, so the five dock site
        /// fields must be set whenever barManager is. Each site is taken out of Controls before it
        /// is disposed. This keeps the control from holding disposed children. Call UnhandleEvents
        /// before this method; afterwards barManager is null and UnhandleEvents skips removing the
        /// ActiveDockContainerChanged and VisibleChanged handlers.
        /// </summary>
        private void DisposeDockSites()
        {
            if (barManager != null)
            {
                // Remove Innerbars.
                Controls.Remove(fillDockSite);
                Controls.Remove(bottomDockSite);
                Controls.Remove(topDockSite);
                Controls.Remove(leftDockSite);
                Controls.Remove(rightDockSite);

                // Dispose Innerbars.
                fillDockSite.Dispose();
                bottomDockSite.Dispose();
                topDockSite.Dispose();
                leftDockSite.Dispose();
                rightDockSite.Dispose();

                // Nullify the Innerbars.
                fillDockSite = null;
                bottomDockSite = null;
                topDockSite = null;
                leftDockSite = null;
                rightDockSite = null;

                // The manager is disposed only after the sites it lays out are gone, and the field
                // is then cleared so the guard above stops any repeat.
                barManager.Dispose();
                barManager = null;
            }
        }
        /// <summary>
        /// Removes every docked bar from the fill site and then asks each tab of the current
        /// manager to dispose its dock elements. The tabs are only visited when at least one
        /// control was present. It reads fillDockSite and barManager directly, so it must not run
        /// after DisposeDockSites has cleared them.
        /// </summary>
        internal void ClearDockContent()
        {
            // Off the UI thread, the call is marshalled onto the thread that owns the fill site
            // and runs there in full. The return stops the calling thread from also running the
            // body and RecalcLayout.
            if (fillDockSite.InvokeRequired)
            {
                fillDockSite.Invoke(new System.Action(ClearDockContent));
                return;
            }
            else
            {
                if (fillDockSite.Controls.Count > 0)
                {
                    // Will remove created dockedbar.
                    for (int i = fillDockSite.Controls.Count - 1; i >= 0; i--)
                    {
                        var dockBar = fillDockSite.Controls[i] as Bar;

                        barManager.RemoveBar(dockBar);
                    }

                    // Tab cleanup is guarded twice: with no current manager, or a manager whose
                    // Tabs is null, only the bars are removed.
                    GraphicManager currentManager = GetCurrentManager();
                    if (currentManager != null)
                    {
                        if (currentManager.Tabs != null)
                        {
                            foreach (GraphicTab tab in currentManager.Tabs.Values)
                            {
                                tab.DisposeDockElements();
                            }
                        }
                    } 
                }
            }

            // Runs on the owning thread whether or not anything was removed, so the fill site
            // relays out even when it was already empty.
            fillDockSite.RecalcLayout();
        }
        /// <summary>
        /// Puts the bar into the fill site's controls and then replaces the site's document layout
        /// with the given container. A later call therefore overrides the container set by an
        /// earlier one.
        /// </summary>
        internal void AddDockBar(Bar dockBar, 
                                 DocumentDockContainer dockContainer)
        {
            fillDockSite.Controls.Add(dockBar);
            fillDockSite.DocumentDockContainer = dockContainer;
        }
        /// <summary>
        /// Dispatches a key for the active viewport. With no active viewport, every key is ignored.
        /// Escape and F12 act without modifiers. Each letter action needs ModifierKeys to equal
        /// exactly Shift, so Ctrl+Shift+B does nothing because the combined flags differ from Shift
        /// alone. Each toggle passes the inverse of the flag currently stored in options. For B, G,
        /// L, T and V, the 3D or 2D option set is chosen from the viewport's display type, and any
        /// other display type does nothing. C, I, N, O, X and Z always read the 3D options.
        /// </summary>
        private void HandleShortcutKey(Keys key)
        {
            IGraphicViewport viewport = GetActivatedViewport();
            if (viewport != null)
            {
                switch (key)
                {
                    case Keys.Escape:
                        CancelAction();
                        return;
                    case Keys.B:
                        if (Control.ModifierKeys == Keys.Shift)
                        {
                            if (viewport.DisplayType == DisplayType.Display3D)
                            {
                                // With ShowBoundingBox stored as true in the 3D options, Shift+B
                                // in a 3D viewport calls SetBoundingBox(false).
                                SetBoundingBox(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowBoundingBox);
                            }
                            else if (viewport.DisplayType == DisplayType.Display2D)
                            {
                                SetBoundingBox(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowBoundingBox);
                            }
                        }
                        return;
                    case Keys.C:
                        if (Control.ModifierKeys == Keys.Shift)
                        {
                            SetViewCube(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowViewCube);
                        }
                        return;
                    case Keys.D:
                        return;
                    case Keys.E:
                        return;
                    case Keys.F:
                        return;
                    case Keys.G:
                        if (Control.ModifierKeys == Keys.Shift)
                        {
                            if (viewport.DisplayType == DisplayType.Display3D)
                            {
                                SetGrids(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowGrids);
                            }
                            else if (viewport.DisplayType == DisplayType.Display2D)
                            {
                                SetGrids(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowGrids);
                            }
                        }
                        return;
                    case Keys.H:
                        return;
                    case Keys.I:
                        if (Control.ModifierKeys == Keys.Shift)
                        {
                            SetSystemIcon(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowCoordinateSystemSymbol);
                        }
                        return;
                    case Keys.J:
                        return;
                    case Keys.K:
                        return;
                    case Keys.L:
                        if (Control.ModifierKeys == Keys.Shift)
                        {
                            if (viewport.DisplayType == DisplayType.Display3D)
                            {
                                SetLegends(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowLegends);
                            }
                            else if (viewport.DisplayType == DisplayType.Display2D)
                            {
                                SetLegends(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowLegends);
                            }
                        }
                        return;
                    case Keys.M:
                        if (Control.ModifierKeys == Keys.Shift)
                        {
                            // Shift+M and Shift+Q both call SwitchMenu.
                            SwitchMenu();
                        }
                        return;
                    case Keys.N:
                        if (Control.ModifierKeys == Keys.Shift)
                        {
                            SetNormals(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowNormals);
                        }
                        return;
                    case Keys.O:
                        if (Control.ModifierKeys == Keys.Shift)
                        {
                            SetOrigin(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowOriginSymbol);
                        }
                        return;
                    case Keys.P:
                        if (Control.ModifierKeys == Keys.Shift)
                        {
                            DoSpecial();
                        }
                        return;
                    case Keys.Q:
                        if (Control.ModifierKeys == Keys.Shift)
                        {
                            SwitchMenu();
                        }
                        return;
                    case Keys.R:
                        return;
                    case Keys.S:
                        if (Control.ModifierKeys == Keys.Shift)
                        {
                            // Shift+S reads a control-level option, not a viewport one, so it does
                            // not depend on the display type.
                            SetTabs(!options.ControlOptions.TabOptions.IsVisible);
                        }
                        return;
                    case Keys.T:
                        if (Control.ModifierKeys == Keys.Shift)
                        {
                            if (viewport.DisplayType == DisplayType.Display3D)
                            {
                                SetToolbar(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowToolbar);
                            }
                            else if (viewport.DisplayType == DisplayType.Display2D)
                            {
                                SetToolbar(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowToolbar);
                            }
                        }
                        return;
                    case Keys.U:
                        return;
                    case Keys.V:
                        if (Control.ModifierKeys == Keys.Shift)
                        {
                            if (viewport.DisplayType == DisplayType.Display3D)
                            {
                                SetVertices(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowVertices);
                            }
                            else if (viewport.DisplayType == DisplayType.Display2D)
                            {
                                SetVertices(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowVertices);
                            }
                        }
                        return;
                    case Keys.W:
                        if (Control.ModifierKeys == Keys.Shift)
                        {
                            WriteDump();
                        }
                        return;
                    case Keys.X:
                        if (Control.ModifierKeys == Keys.Shift)
                        {
                            SetTransparency(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency);
                        }
                        return;
                    case Keys.Y:
                        return;
                    case Keys.Z:
                        if (Control.ModifierKeys == Keys.Shift)
                        {
                            SetLabels(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowLabels);
                        }
                        return;
                    case Keys.F12:
                        ShowOpenGLDetails();
                        return;
                }
            }
        }
        /// <summary>
        /// Subscribes to the shared style-change event, and, only when a bar manager exists, to
        /// dock-container and visibility changes. Each call adds another copy of each handler, so
        /// the handlers run once for every call made.
        /// </summary>
        protected virtual void HandleEvents()
        {
            Variables.SoftStyleChanged += SoftStyleChangedHandler;

            if (barManager != null)
            {
                barManager.ActiveDockContainerChanged += GraphicControlActiveDockContainerChangedHandler;
                VisibleChanged += GraphicControlFormContainerChanged;
            }
        }
        /// <summary>
        /// Mirrors HandleEvents and removes one copy of each handler per call. The barManager check
        /// means the two bar-related handlers are removed only while barManager is still set.
        /// </summary>
        protected virtual void UnhandleEvents()
        {
            Variables.SoftStyleChanged -= SoftStyleChangedHandler;
            
            if (barManager != null)
            {
                barManager.ActiveDockContainerChanged -= GraphicControlActiveDockContainerChangedHandler;
                VisibleChanged -= GraphicControlFormContainerChanged;
            }
        }

        /// <summary>
        /// Attaches the control, keyboard and mouse viewport handlers to the given manager.
        /// Subclasses can override any of the three group methods to change one group without
        /// touching the others.
        /// </summary>
        protected virtual void HandleManagerEvents(GraphicManager manager)
        {
            HandleManagerControlEvents(manager);
            HandleManagerKeyboardEvents(manager);
            HandleManagerMouseEvents(manager);
        }

        /// <summary>
        /// Must be given the same manager that was passed to HandleManagerEvents, since each
        /// handler is removed only from that manager's events.
        /// </summary>
        protected virtual void UnhandleManagerEvents(GraphicManager manager)
        {
            UnhandleManagerControlEvents(manager);
            UnhandleManagerKeyboardEvents(manager);
            UnhandleManagerMouseEvents(manager);
        }

        /// <summary>
        /// Routes the viewport focus, visibility and toolbar-click events from the manager to this
        /// control.
        /// </summary>
        protected virtual void HandleManagerControlEvents(GraphicManager manager)
        {
            manager.ViewportGotFocus += ViewportGotFocusHandler;
            manager.ViewportLostFocus += ViewportLostFocusHandler;
            manager.ViewportVisibleChanged += ViewportVisibleChangedHandler;
            manager.ViewportToolbarClick += ViewportToolbarClickHandler;
        }

        /// <summary>
        /// Removes the handlers added by HandleManagerControlEvents. Removing a handler that was
        /// never added leaves the event unchanged.
        /// </summary>
        protected virtual void UnhandleManagerControlEvents(GraphicManager manager)
        {
            manager.ViewportGotFocus -= ViewportGotFocusHandler;
            manager.ViewportLostFocus -= ViewportLostFocusHandler;
            manager.ViewportVisibleChanged -= ViewportVisibleChangedHandler;
            manager.ViewportToolbarClick -= ViewportToolbarClickHandler;
        }

        /// <summary>
        /// Forwards all three key events from the manager's viewports. Which one reaches
        /// HandleShortcutKey is decided in the handlers.
        /// </summary>
        protected virtual void HandleManagerKeyboardEvents(GraphicManager manager)
        {
            manager.ViewportKeyDown += ViewportKeyDownHandler;
            manager.ViewportKeyPress += ViewportKeyPressHandler;
            manager.ViewportKeyUp += ViewportKeyUpHandler;
        }

        /// <summary>
        /// Removes one copy of each keyboard handler. If HandleManagerKeyboardEvents ran twice for
        /// this manager, one copy of each stays attached.
        /// </summary>
        protected virtual void UnhandleManagerKeyboardEvents(GraphicManager manager)
        {
            manager.ViewportKeyDown -= ViewportKeyDownHandler;
            manager.ViewportKeyPress -= ViewportKeyPressHandler;
            manager.ViewportKeyUp -= ViewportKeyUpHandler;
        }


        /// <summary>
        /// Forwards the six viewport mouse events: down, up, move, wheel, click and double-click.
        /// </summary>
        protected virtual void HandleManagerMouseEvents(GraphicManager manager)
        {
            manager.ViewportMouseDown += ViewportMouseDownHandler;
            manager.ViewportMouseUp += ViewportMouseUpHandler;
            manager.ViewportMouseMove += ViewportMouseMoveHandler;
            manager.ViewportMouseWheel += ViewportMouseWheelHandler;
            manager.ViewportMouseClick += ViewportMouseClickHandler;
            manager.ViewportMouseDoubleClick += ViewportMouseDoubleClickHandler;
        }

        /// <summary>
        /// Detaches the same six mouse handlers, keeping this method in step with
        /// HandleManagerMouseEvents when either one changes.
        /// </summary>
        protected virtual void UnhandleManagerMouseEvents(GraphicManager manager)
        {
            manager.ViewportMouseDown -= ViewportMouseDownHandler;
            manager.ViewportMouseUp -= ViewportMouseUpHandler;
            manager.ViewportMouseMove -= ViewportMouseMoveHandler;
            manager.ViewportMouseWheel -= ViewportMouseWheelHandler;
            manager.ViewportMouseClick -= ViewportMouseClickHandler;
            manager.ViewportMouseDoubleClick -= ViewportMouseDoubleClickHandler;
        }
    }
}
