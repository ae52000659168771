using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using ElnoRa.Graphics.Options;
using Jalvavel.Graphics;
using Jalvavel.Graphics.Items;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// Manages the graphic tabs and viewports of one kind of graphic control (part preview,
    /// drafter, dimensioning ...): creates, finds and closes its viewports, forwards their events,
    /// holds the graphics they show and saves the dock layout of its tabs. Written after
    /// ValvoNia.UI.Cad.Managers.GraphicManager, with this version's viewport types: a derived
    /// manager lists the types it supports and creates them in CreateViewport.
    /// </summary>
    public abstract class GraphicManager : IDisposable, IGraphicEvents
    {
        #region Events

        public event ViewportEventHandler ViewportGotFocus;
        public event ViewportEventHandler ViewportLostFocus;
        public event ViewportEventHandler ViewportVisibleChanged;
        public event ViewportToolbarClickEventHandler ViewportToolbarClick;
        public event ViewportMouseEventHandler ViewportMouseDown;
        public event ViewportMouseEventHandler ViewportMouseUp;
        public event ViewportMouseEventHandler ViewportMouseMove;
        public event ViewportMouseEventHandler ViewportMouseWheel;
        public event ViewportMouseEventHandler ViewportMouseClick;
        public event ViewportMouseEventHandler ViewportMouseDoubleClick;
        public event ViewportKeyEventHandler ViewportKeyDown;
        public event ViewportKeyEventHandler ViewportKeyUp;
        public event ViewportKeyPressEventHandler ViewportKeyPress;

        /// <summary>
        /// Raised by SetGraphics; the viewports of the tabs redraw from it.
        /// </summary>
        public event GraphicsChangedEventHandler GraphicsChanged;

        #endregion Events

        #region Fields

        protected ManagerType managerType;
        protected ControlType controlType;
        protected ObjectType objectType;
        protected GraphicControl control;
        protected GraphicsObject graphics;
        protected XmlElement configuration;
        protected List<ViewportType> supportedViewports;
        protected Dictionary<string, GraphicTab> tabs;
        protected bool isActivated;

        #endregion Fields

        #region Properties

        public ManagerType ManagerType => managerType;

        public ControlType ControlType => controlType;

        internal GraphicControl Control => control;

        internal Dictionary<string, GraphicTab> Tabs => tabs;

        /// <summary>
        /// The options of the control the manager belongs to.
        /// </summary>
        public GraphicOptions Options => control?.Options;

        internal bool IsActivated => isActivated;

        public GraphicsObject Graphics => graphics;

        #endregion Properties

        #region Constructors

        public GraphicManager(GraphicControl control)
        {
            this.control = control;
            isActivated = false;

            managerType = ManagerType.Unknown;
            controlType = ControlType.Unknown;

            supportedViewports = new List<ViewportType>();

            tabs = new Dictionary<string, GraphicTab>();
        }

        #endregion Constructors

        #region Public Methods

        public virtual void Dispose()
        {
            // Each tab is unsubscribed before it is disposed so no handler on this manager is left
            // attached to a disposed tab.
            if (tabs != null)
            {
                foreach (GraphicTab tab in tabs.Values)
                {
                    UnhandleTabEvents(tab);
                    tab.Dispose();
                }

                tabs.Clear();
                tabs = null;
            }
        }

        /// <summary>
        /// Keeps the graphics and tells the viewports (GraphicsChanged); null clears the drawing.
        /// </summary>
        public void SetGraphics(GraphicsObject graphics)
        {
            this.graphics = graphics;
            GraphicsChanged?.Invoke(this, new GraphicsChangedEventArgs(graphics));
        }

        /// <summary>
        /// Selects the item in every viewport that models the graphics.
        /// </summary>
        public void SelectItem(Item item)
        {
            foreach (IGraphicModeler modeler in GetModelers())
                modeler.SelectItem(item);
        }

        public void SelectItems(List<Item> items)
        {
            foreach (IGraphicModeler modeler in GetModelers())
                modeler.SelectItems(items);
        }

        public void UnselectItems()
        {
            foreach (IGraphicModeler modeler in GetModelers())
                modeler.UnselectItems();
        }

        #endregion Public Methods

        #region Activation and dock layout

        protected internal void Activate(bool loadConfiguration = true)
        {
            // Activation needs at least one tab; with no tabs the call does nothing and the
            // manager stays inactive, so a later call after tabs are added still runs.
            if (!isActivated && tabs.Count > 0)
            {
                isActivated = true;

                LoadDockElements(loadConfiguration);

                foreach (GraphicTab tab in tabs.Values)
                    tab.Activate();

                control.UpdateMenuActivation();
            }
        }

        protected internal void Deactivate()
        {
            if (isActivated)
            {
                isActivated = false;

                if (tabs.Count <= 0)
                    return;

                foreach (GraphicTab tab in tabs.Values)
                    tab.Deactivate();

                UnloadDockElements();

                control.UpdateMenuActivation();
            }
        }

        protected internal virtual void LoadDockElements(bool loadConfiguration = true)
        {
            if (control == null || control.FillDockSite == null)
                return;

            control.ClearDockContent();
            control.FillDockSite.Visible = true;

            Bar bar = null;
            DocumentDockContainer dockContainer = null;

            foreach (GraphicTab tab in tabs.Values)
            {
                // All tabs share the bar and dock container of the first tab; the other tabs only
                // add their panel and dock item to it.
                if (bar == null)
                {
                    bar = tab.GetBar();
                    dockContainer = tab.GetDockContainer();
                }

                bar.Controls.Add(tab.GetPanel());
                bar.Items.Add(tab.GetDockItem());
            }

            if (bar != null)
            {
                control.AddDockBar(bar, dockContainer);

                if (configuration != null && loadConfiguration)
                    control.FillDockSite.LoadLayout(configuration);

                // The layout is saved again right after loading, so the stored configuration
                // always matches what is on screen, under an element named after the manager type.
                XmlDocument layout = new XmlDocument();
                configuration = layout.CreateElement(Enum.GetName(typeof(ManagerType), ManagerType));
                control.FillDockSite.SaveLayout(configuration);
            }

            control.FillDockSite.RecalcLayout();
            control.Invalidate();
        }

        protected internal virtual void UnloadDockElements()
        {
            if (control == null || control.FillDockSite == null)
                return;

            try
            {
                // The layout is captured before the dock content is cleared.
                XmlDocument layout = new XmlDocument();
                configuration = layout.CreateElement(Enum.GetName(typeof(ManagerType), ManagerType));
                control.FillDockSite.SaveLayout(configuration);
            }
            catch
            {
                return;
            }
            finally
            {
                control.ClearDockContent();
                control.FillDockSite.Visible = false;
            }
        }

        protected internal virtual void LoadConfiguration(GraphicManagerConfiguration configuration)
        {
            // An existing layout is never replaced; only the first configuration loaded is kept.
            if (this.configuration == null)
                this.configuration = configuration.Layout;
        }

        protected internal virtual GraphicManagerConfiguration GetConfiguration()
        {
            return new GraphicManagerConfiguration()
            {
                Type = ManagerType,
                Layout = configuration
            };
        }

        #endregion Activation and dock layout

        #region Tab events

        internal void HandleTabEvents(GraphicTab tab)
        {
            if (control == null)
                return;

            tab.ViewportGotFocus += TabGotFocusHandler;
            tab.ViewportLostFocus += TabLostFocusHandler;
            tab.ViewportVisibleChanged += TabVisibleChangedHandler;
            tab.ViewportToolbarClick += TabToolbarClickHandler;
            tab.ViewportMouseDown += TabMouseDownHandler;
            tab.ViewportMouseUp += TabMouseUpHandler;
            tab.ViewportMouseMove += TabMouseMoveHandler;
            tab.ViewportMouseWheel += TabMouseWheelHandler;
            tab.ViewportMouseClick += TabMouseClickHandler;
            tab.ViewportMouseDoubleClick += TabMouseDoubleClickHandler;
            tab.ViewportKeyDown += TabKeyDownHandler;
            tab.ViewportKeyPress += TabKeyPressHandler;
            tab.ViewportKeyUp += TabKeyUpHandler;
        }

        internal void UnhandleTabEvents(GraphicTab tab)
        {
            if (control == null)
                return;

            tab.ViewportGotFocus -= TabGotFocusHandler;
            tab.ViewportLostFocus -= TabLostFocusHandler;
            tab.ViewportVisibleChanged -= TabVisibleChangedHandler;
            tab.ViewportToolbarClick -= TabToolbarClickHandler;
            tab.ViewportMouseDown -= TabMouseDownHandler;
            tab.ViewportMouseUp -= TabMouseUpHandler;
            tab.ViewportMouseMove -= TabMouseMoveHandler;
            tab.ViewportMouseWheel -= TabMouseWheelHandler;
            tab.ViewportMouseClick -= TabMouseClickHandler;
            tab.ViewportMouseDoubleClick -= TabMouseDoubleClickHandler;
            tab.ViewportKeyDown -= TabKeyDownHandler;
            tab.ViewportKeyPress -= TabKeyPressHandler;
            tab.ViewportKeyUp -= TabKeyUpHandler;
        }

        protected virtual void TabGotFocusHandler(object sender, ViewportEventArgs e) { ViewportGotFocus?.Invoke(this, e); }
        protected virtual void TabLostFocusHandler(object sender, ViewportEventArgs e) { ViewportLostFocus?.Invoke(this, e); }
        protected virtual void TabVisibleChangedHandler(object sender, ViewportEventArgs e) { ViewportVisibleChanged?.Invoke(this, e); }
        // The toolbar click passes the original sender through, as the tab does.
        protected virtual void TabToolbarClickHandler(object sender, ViewportToolbarEventArgs e) { ViewportToolbarClick?.Invoke(sender, e); }
        protected virtual void TabKeyDownHandler(object sender, ViewportKeyEventArgs e) { ViewportKeyDown?.Invoke(this, e); }
        protected virtual void TabKeyUpHandler(object sender, ViewportKeyEventArgs e) { ViewportKeyUp?.Invoke(this, e); }
        protected virtual void TabKeyPressHandler(object sender, ViewportKeyPressEventArgs e) { ViewportKeyPress?.Invoke(this, e); }
        protected virtual void TabMouseDownHandler(object sender, ViewportMouseEventArgs e) { ViewportMouseDown?.Invoke(this, e); }
        protected virtual void TabMouseUpHandler(object sender, ViewportMouseEventArgs e) { ViewportMouseUp?.Invoke(this, e); }
        protected virtual void TabMouseMoveHandler(object sender, ViewportMouseEventArgs e) { ViewportMouseMove?.Invoke(this, e); }
        protected virtual void TabMouseWheelHandler(object sender, ViewportMouseEventArgs e) { ViewportMouseWheel?.Invoke(this, e); }
        protected virtual void TabMouseClickHandler(object sender, ViewportMouseEventArgs e) { ViewportMouseClick?.Invoke(this, e); }
        protected virtual void TabMouseDoubleClickHandler(object sender, ViewportMouseEventArgs e) { ViewportMouseDoubleClick?.Invoke(this, e); }

        #endregion Tab events

        #region Viewports and tabs

        /// <summary>
        /// Creates a viewport of every supported type set in the viewports mask (ViewportType.All:
        /// every supported type) and puts each in a tab: a new tab where GetDefaultTab asks for one,
        /// else the first tab of the viewport's display. A type the manager does not support, or
        /// one that CreateViewport does not create (options off), is skipped.
        /// </summary>
        public void CreateViewports(ViewportType viewports = ViewportType.All, string tabText = "", DataType dataType = DataType.Unknown, string viewportName = "", string tabName = "")
        {
            if (supportedViewports == null || supportedViewports.Count <= 0)
                return;

            foreach (ViewportType type in supportedViewports.ToArray())
            {
                if ((type & viewports) != type)
                    continue;

                // One viewport per type in a tab: a type already created is not created again.
                if (GetViewportByViewportType(type) != null)
                    continue;

                IGraphicViewport viewport = CreateViewport(type, dataType, viewportName);
                if (viewport == null)
                    continue;

                viewport.InitializeViewport();

                DisplayType display;
                string defaultTabName;
                GraphicTab tab = null;
                if (GetDefaultTab(viewport, out display, out defaultTabName))
                {
                    if (display == DisplayType.Unknown)
                        display = viewport.DisplayType;
                    tab = AddGraphicTab(display, string.IsNullOrEmpty(tabName) ? defaultTabName : tabName, tabText);
                }
                else
                {
                    List<GraphicTab> displayTabs = GetTabByDisplayType(viewport.DisplayType);
                    tab = displayTabs != null ? displayTabs[0] : AddGraphicTab(viewport.DisplayType, tabName, tabText);
                }

                if (tab == null)
                {
                    viewport.Dispose();
                    continue;
                }

                tab.AddViewport(viewport);
            }
        }

        /// <summary>
        /// Closes the viewports whose type is set in the mask; a tab left empty is removed and
        /// disposed.
        /// </summary>
        public void CloseViewports(ViewportType viewports = ViewportType.All)
        {
            if (tabs == null)
                return;

            // The tabs are copied first because emptied tabs are removed from the dictionary.
            foreach (GraphicTab tab in new List<GraphicTab>(tabs.Values))
            {
                List<IGraphicViewport> tabViewports = tab.Viewports;
                if (tabViewports == null)
                    continue;

                foreach (IGraphicViewport viewport in tabViewports)
                {
                    if ((viewport.Type & viewports) != viewport.Type)
                        continue;

                    tab.RemoveViewport(viewport);
                }

                if (tab.Viewports == null)
                {
                    tabs.Remove(tab.Name);
                    UnhandleTabEvents(tab);
                    tab.Dispose();
                }
            }
        }

        /// <summary>
        /// A tab for the display: 2D, 3D or image. A combined or Unknown display gives no tab
        /// (null). A tab of the same name that already stands is returned instead of a new one.
        /// </summary>
        public GraphicTab AddGraphicTab(DisplayType displayType, string tabName = "", string tabText = "")
        {
            GraphicTab tab = null;
            switch (displayType)
            {
                case DisplayType.Display2D:
                    tab = new GraphicTab2D(this, tabName);
                    break;
                case DisplayType.Display3D:
                    tab = new GraphicTab3D(this, tabName);
                    break;
                case DisplayType.DisplayImage:
                    tab = new GraphicTabImage(this, tabName);
                    break;
            }

            if (tab == null)
                return null;

            if (!string.IsNullOrEmpty(tabText))
                tab.SetText(tabText);

            if (tabs.ContainsKey(tab.Name))
                return tabs[tab.Name];

            AddGraphicTab(tab);
            return tab;
        }

        public void AddGraphicTab(GraphicTab tab)
        {
            if (tab == null)
                throw new ArgumentNullException("tab");

            // Events are subscribed before the tab is added, and duplicate names throw, so every
            // tab in the dictionary is subscribed exactly once.
            if (tabs.ContainsKey(tab.Name))
                throw new ArgumentException("tab");

            HandleTabEvents(tab);
            tabs.Add(tab.Name, tab);
        }

        /// <summary>
        /// Every viewport of every tab; null (not an empty list) when there is none, as the other
        /// list getters below.
        /// </summary>
        public List<IGraphicViewport> GetAllViewports()
        {
            List<IGraphicViewport> result = new List<IGraphicViewport>();
            if (tabs != null)
            {
                foreach (GraphicTab tab in tabs.Values)
                {
                    List<IGraphicViewport> viewports = tab.Viewports;
                    if (viewports != null)
                        result.AddRange(viewports);
                }
            }

            return result.Count > 0 ? result : null;
        }

        public IGraphicViewport GetActivatedViewport()
        {
            List<IGraphicViewport> viewports = GetAllViewports();
            if (viewports != null)
            {
                foreach (IGraphicViewport viewport in viewports)
                {
                    if (viewport.IsActivated)
                        return viewport;
                }
            }

            return null;
        }

        public IGraphicViewport GetViewportByName(string name)
        {
            if (tabs != null)
            {
                foreach (GraphicTab tab in tabs.Values)
                {
                    IGraphicViewport viewport = tab.GetViewport(name);
                    if (viewport != null)
                        return viewport;
                }
            }

            return null;
        }

        public IGraphicViewport GetViewportByViewportType(ViewportType type)
        {
            if (tabs != null)
            {
                foreach (GraphicTab tab in tabs.Values)
                {
                    IGraphicViewport viewport = tab.GetViewport(type);
                    if (viewport != null)
                        return viewport;
                }
            }

            return null;
        }

        public List<IGraphicViewport> GetViewportsByDisplayType(DisplayType type)
        {
            List<IGraphicViewport> result = new List<IGraphicViewport>();
            if (tabs != null)
            {
                foreach (GraphicTab tab in tabs.Values)
                {
                    List<IGraphicViewport> viewports = tab.GetViewports(type);
                    if (viewports != null)
                        result.AddRange(viewports);
                }
            }

            return result.Count > 0 ? result : null;
        }

        public GraphicTab GetTabByName(string name)
        {
            if (tabs != null && tabs.ContainsKey(name))
                return tabs[name];

            return null;
        }

        /// <summary>
        /// The tabs that show the display (GraphicTab.HasDisplay); null when there is none.
        /// </summary>
        public List<GraphicTab> GetTabByDisplayType(DisplayType type)
        {
            List<GraphicTab> result = new List<GraphicTab>();
            if (tabs != null)
            {
                foreach (GraphicTab tab in tabs.Values)
                {
                    if (tab.HasDisplay(type))
                        result.Add(tab);
                }
            }

            return result.Count > 0 ? result : null;
        }

        private List<IGraphicModeler> GetModelers()
        {
            List<IGraphicModeler> modelers = new List<IGraphicModeler>();
            List<IGraphicViewport> viewports = GetAllViewports();
            if (viewports != null)
            {
                foreach (IGraphicViewport viewport in viewports)
                {
                    if (viewport is IGraphicModeler modeler)
                        modelers.Add(modeler);
                }
            }

            return modelers;
        }

        #endregion Viewports and tabs

        #region Overridables

        /// <summary>
        /// The base manager selects nothing; derived managers remember the viewport chosen.
        /// </summary>
        protected internal virtual bool SelectViewport(IGraphicViewport viewport)
        {
            return false;
        }

        /// <summary>
        /// The base manager creates no viewport; derived managers create their supported types.
        /// </summary>
        protected internal virtual IGraphicViewport CreateViewport(ViewportType type, DataType dataType = DataType.Unknown, string name = "")
        {
            return null;
        }

        /// <summary>
        /// The type shown first in a tab; the base manager has none.
        /// </summary>
        protected internal virtual ViewportType GetDefaultViewport(GraphicTab tab)
        {
            return ViewportType.Unknown;
        }

        /// <summary>
        /// True where the viewport gets a tab of its own (display and name given, or Unknown and
        /// empty for the viewport's display and the tab's default name), false where it goes in
        /// the tab that shows its display.
        /// </summary>
        protected internal virtual bool GetDefaultTab(IGraphicViewport viewport, out DisplayType display, out string tabName)
        {
            display = DisplayType.Unknown;
            tabName = string.Empty;
            return false;
        }

        #endregion Overridables
    }
}
