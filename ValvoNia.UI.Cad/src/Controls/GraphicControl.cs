/*
 * Hosts a set of graphic managers inside a docking layout and routes viewport events and tab
 * operations to whichever manager is current. Managers are created and registered once each
 * through AddManager, then switched with Activate, which deactivates the previous manager and
 * clears the data source before activating the new one. The current manager is tracked by its
 * ManagerType key, with ManagerType.Unknown meaning none is active, and most getters return null
 * in that state. Tab visibility and selection work directly on the Bar controls docked in the fill
 * dock site, whose dock items carry the tab names.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Options;
using ValvoNia.UI.Cad.Events;
using ValvoNia.UI.Cad.Managers;
using ValvoNia.UI.Cad.Menu;
using ValvoNia.UI.Cad.Preview;
using ValvoNia.UI.Cad.Properties;
using ValvoNia.UI.Cad.Viewports;
using ValvoNia.UI.Cad.Viewports.Tabs;
// the dialog is called with buttons and an icon, which is the Windows Forms one
using MessageBox = System.Windows.Forms.MessageBox;

#pragma warning disable CS0067
#pragma warning disable CS1591

namespace ValvoNia.UI.Cad.Controls
{
    /// <summary>
    /// Main graphic control used to display managers and viewports
    /// </summary>
    public partial class GraphicControl : Control, IGraphicEvents, ICustomTradItem
    {
        #region Protected Members

        protected ControlType type;
        protected GraphicsOptions graphicsOptions;
        protected GraphicsData dataSource;
        /// <summary>
        /// Registered managers keyed by type; AddManager allows at most one manager per type, and
        /// every lookup first checks that the key is present.
        /// </summary>
        private Dictionary<ManagerType, GraphicManager> managers;
        /// <summary>
        /// Key of the active manager in managers; ManagerType.Unknown means no manager is active,
        /// and it is only changed by Activate and Deactivate.
        /// </summary>
        protected ManagerType currentManager;
        private GraphicMenu menu;
        /// <summary>
        /// Cached active viewport; Activate and Deactivate set it to null whenever the current
        /// manager changes.
        /// </summary>
        private IGraphicViewport activatedViewport;
        protected DotNetBarManager barManager;
        /// <summary>
        /// Holds the Bar controls that SetTabs restyles and SelectTab searches by item name.
        /// </summary>
        protected DockSite fillDockSite;
        protected DockSite menuDockSite;
        protected DockSite leftDockSite;
        protected DockSite rightDockSite;
        protected DockSite bottomDockSite;
        protected DockSite topDockSite;
        private IContainer components;

        #endregion

        #region Events

        /// <summary>
        /// Backing delegates for the viewport events; they are invoked with the null-conditional
        /// operator, so raising one with no subscribers does nothing.
        /// </summary>
        private ViewportEventHandler viewportLoadedEvent;
        private ViewportEventHandler viewportDeactivatedEvent;
        private ViewportEventHandler viewportsCreatedEvent;
        private ViewportToolbarClickEventHandler toolbarClickEvent;
        private ViewportEventHandler viewportActivatedEvent;
        private ViewportEventHandler viewportLoadingEvent;
        private ViewportMouseEventHandler viewportMouseClickEvent;
        private ViewportMouseEventHandler viewportMouseDoubleClickEvent;
        private ViewportMouseEventHandler viewportMouseUpEvent;
        private ViewportMouseEventHandler viewportMouseDownEvent;
        private ViewportMouseEventHandler viewportMouseHoverEvent;
        private ViewportMouseEventHandler viewportMouseMoveEvent;
        private ViewportKeyEventHandler viewportKeyDownEvent;
        private ViewportKeyEventHandler viewportKeyUpEvent;
        private ViewportKeyPressEventHandler viewportKeyPressEvent;
        private ViewportEventHandler wizardStepEntityModifiedEvent;
        private ViewportEventHandler checkCommandEvent;

        #endregion

        /// <summary>
        /// Shows the OpenGL details of the current viewport
        /// </summary>
        public void ShowOpenGLDetails()
        {
            // Nothing is shown unless a viewport is active and it returns debug data.
            var activatedEyeShotViewport = GetActivatedEyeshotViewport();
            if (activatedEyeShotViewport != null)
            {
                var data = activatedEyeShotViewport.GetDebugData();
                if (data != null)
                {
                    // The extensions text is followed by a line break, so the vendor
                    // label that follows starts on its own line.
                    var view = $"{Resources.String1006}" +
                               $"{data.OpenGL.Antialiasing.ToString().ToUpper()} {Environment.NewLine}" +
                               $"{Resources.String1007}{Environment.NewLine}" +
                               $"{data.OpenGL.Extensions}{Environment.NewLine}";
                    view = view + $"{Resources.String1008}" + $"{data.OpenGL.Vendor} " +
                           $"{Environment.NewLine}";
                    view = view + $"{Resources.String1010}" + $"{data.OpenGL.IsHardwareAccelerated.ToString().ToUpper()} " +
                           $"{Environment.NewLine}{Environment.NewLine}";
                    view = view + $"{Resources.String1009}" + $"{data.OpenGL.Version} " +
                           $"{Environment.NewLine}";
                    view = view + $"{Resources.String1011}" + $"{data.OpenGL.Renderer} " + $"{Environment.NewLine}";
                    if (!string.IsNullOrEmpty(view))
                    {
                        MessageBox.Show(view, Resources.String1012, MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a manager to the control
        /// </summary>
        /// <param name="type">The type of manager</param>
        public virtual void AddManager(ManagerType type)
        {
            // Any failure here throws InvalidOperationException with the same message: no
            // dictionary, a type already registered, or a type this switch does not create.
            if (managers != null)
            {
                if (!managers.ContainsKey(type))
                {
                    GraphicManager manager = null;
                    // Only PartPreview and AssemblyPreview produce a manager; any other type
                    // leaves manager null and falls through to the throw.
                    switch (type)
                    {
                        case ManagerType.PartPreview:
                            manager = new PartPreviewManager(this);
                            break;

                        case ManagerType.AssemblyPreview:
                            manager = new AssemblyPreviewManager(this);
                            break;
                    }
                    if (manager != null)
                    {
                        // Manager events are wired before the manager is stored, so a registered
                        // manager is always already hooked up.
                        HandleManagerEvents(manager);
                        managers.Add(type, manager);
                    }
                    else throw new InvalidOperationException(Resources.String1000);
                }
                else throw new InvalidOperationException(Resources.String1000);
            }
            else throw new InvalidOperationException(Resources.String1000);
        }

        /// <summary>
        /// Activates the manager
        /// </summary>
        /// <param name="type">The type of manager</param>
        /// <param name="loadConfiguration">Whether to load the configuration file</param>
        public void Activate(ManagerType type, bool loadConfiguration = true)
        {
            // Set when a different manager was torn down in the first phase, which lets the second
            // phase activate the requested one even though currentManager is no longer its
            // starting value.
            var handleManagerDeactivation = false;
            if (managers != null)
            {
                if (managers.ContainsKey(currentManager))
                {
                    var manager = GetCurrentManager();
                    // Switching, for example from PartPreview to AssemblyPreview, clears the data
                    // source and deactivates PartPreview, which resets currentManager to Unknown;
                    // requesting the type that is already current skips this step.
                    if (manager != null && manager.ManagerType != type)
                    {
                        SetDataSource(null);
                        Deactivate();
                        handleManagerDeactivation = true;
                    }
                }
            }

            if (managers != null)
            {
                if (type != ManagerType.Unknown)
                {
                    // When the requested type is already current, neither condition holds, so the
                    // call changes nothing and raises no event.
                    if (handleManagerDeactivation || currentManager == ManagerType.Unknown)
                    {
                        // If the requested type was never registered, the previous manager has
                        // already been deactivated, so the control ends with no active manager.
                        if (managers.ContainsKey(type))
                        {
                            currentManager = type;
                            GetCurrentManager()?.Activate(loadConfiguration);
                            // The cache is cleared after the new manager is activated and before
                            // GetActivatedViewport is queried, so the event carries the new
                            // manager's viewport.
                            activatedViewport = null;
                            if (GetActivatedViewport() != null)
                            {
                                // The activated event is raised only when the new manager reports
                                // an active viewport.
                                viewportActivatedEvent?.Invoke(this, GetActivatedViewport()
                                    .GetEventArgs());
                            }
                        }
                    }
                }
                else Deactivate();
            }
            else Deactivate();
        }

        /// <summary>
        /// Deactivates the current manager
        /// </summary>
        public void Deactivate()
        {
            var manager = GetCurrentManager();
            // Calling this with no active manager is a no-op; the viewport cache and
            // currentManager are left as they are.
            if (manager != null)
            {
                manager.Deactivate();
                currentManager = ManagerType.Unknown;
                activatedViewport = null;
            }
        }

        /// <summary>
        /// Gets a manager of a given type
        /// </summary>
        /// <param name="type">The type of manager</param>
        /// <returns>A <see cref="GraphicManager"/></returns>
        public GraphicManager GetManager(ManagerType type)
        {
            if (managers != null)
            {
                // Returns null for an unregistered type rather than throwing.
                if (managers.ContainsKey(type)) return managers[type];
            }

            return null;
        }

        /// <summary>
        /// Gets the current manager
        /// </summary>
        /// <returns>The current <see cref="GraphicManager"/></returns>
        public GraphicManager GetCurrentManager()
        {
            if (managers != null)
            {
                // With no active manager the key is Unknown, which AddManager never registers, so
                // this returns null.
                if (managers.ContainsKey(currentManager)) return managers[currentManager];
            }

            return null;
        }

        /// <summary>
        /// Gets the current tabs
        /// </summary>
        /// <returns>The available tabs</returns>
        public List<GraphicTab> GetTabs()
        {
            // Returns a new list built from the manager's tab dictionary values, so adding to or
            // removing from it does not change the manager's tabs; the tab objects themselves are
            // the same instances.
            var manager = GetCurrentManager();
            if (manager != null)
            {
                var managerTabs = manager.Tabs;
                if (managerTabs != null)
                {
                    var tabs = new List<GraphicTab>();
                    foreach (var tab in managerTabs.Values) tabs.Add(tab);
                    return tabs;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the current 2D tabs
        /// </summary>
        /// <returns>The current 2D tabs</returns>
        public List<GraphicTab> GetTabs2D()
        {
            var manager = GetCurrentManager();
            // Filtering by display type is left to the manager; null means no manager is active.
            if (manager != null) return manager.GetTabByDisplayType(DisplayType.Display2D);
            return null;
        }

        /// <summary>
        /// Gets the current 3D tabs
        /// </summary>
        /// <returns>The current 3D tabs</returns>
        public List<GraphicTab> GetTabs3D()
        {
            var manager = GetCurrentManager();
            // Same as GetTabs2D but for 3D tabs; null when no manager is active.
            if (manager != null) return manager.GetTabByDisplayType(DisplayType.Display3D);
            return null;
        }

        /// <summary>
        /// Sets the tabs style
        /// </summary>
        /// <param name="showTabs">Show the tabs</param>
        public void SetTabs(bool showTabs)
        {
            // Only Bar controls are restyled; other controls in the fill dock site are skipped.
            foreach (var c in fillDockSite.Controls)
            {
                if (c is Bar bar)
                {
                    bar.AlwaysDisplayDockTab = showTabs;
                    // Hiding the tab strip also sets its height to 0 so it takes no layout space;
                    // showing it restores a fixed height of 25 before making it visible.
                    if (!showTabs)
                    {
                        if (bar.DockTabControl != null)
                        {
                            bar.DockTabControl.Hide();
                            bar.DockTabControl.Height = 0;
                        }
                    }
                    else
                    {
                        if (bar.DockTabControl != null)
                        {
                            bar.DockTabControl.Height = 25;
                            bar.DockTabControl.Show();
                        }
                    }

                    // With tabs hidden the panel containers fill the whole bar; with tabs shown
                    // their docking is released so the tab strip has room.
                    foreach (var dockContainerCandidate in bar.Controls)
                    {
                        if (dockContainerCandidate is PanelDockContainer dockContainer)
                        {
                            if (showTabs)
                                dockContainer.Dock = DockStyle.None;
                            else dockContainer.Dock = DockStyle.Fill;
                        }
                    }

                    // Sizes are recalculated from the inside out, first the dock items, then the
                    // tab strip, then the bar, and finally the dock site layout, so each level is
                    // measured with its children already sized.
                    foreach (var item in bar.Items)
                    {
                        if (item is DockContainerItem dockContainerItem)
                        {
                            dockContainerItem.RecalcSize();
                        }
                    }

                    if (bar.DockTabControl != null)
                    {
                        bar.DockTabControl.RecalcSize();
                    }

                    bar.RecalcSize();
                }
            }

            fillDockSite.RecalcLayout();
        }

        /// <summary>
        /// Selects a tab
        /// </summary>
        /// <param name="tab">The tab</param>
        public void SelectTab(GraphicTab tab)
        {
            var tabIndex = 0;
            // Bars are scanned in control order and the first item whose Name equals the tab's
            // Name is focused and selected; if no item matches, nothing changes.
            while (tabIndex < fillDockSite.Controls.Count)
            {
                if (fillDockSite.Controls[tabIndex] is Bar bar)
                {
                    if (bar.Items != null)
                    {
                        if (bar.Items.Count > 0)
                        {
                            // The foreach casts every item of the bar to DockContainerItem, so any
                            // bar searched here must contain only such items or the cast throws.
                            foreach (DockContainerItem dockItem in bar.Items)
                            {
                                if (dockItem.Name == tab.Name)
                                {
                                    dockItem.Focus();
                                    dockItem.Selected = true;
                                    return;
                                }
                            }
                        }
                    }
                }

                tabIndex++;
            }
        }

        /// <summary>
        /// Creates all viewports
        /// </summary>
        public void CreateAllViewports()
        {
            // Passes All as the manager, display and modeller filter and an empty string as the
            // last argument, so the viewports are created without narrowing by any of these
            // filters.
            CreateViewports(ManagerType.All, DisplayType.All, ModellerType.All, "");
        }
    }
}
