/*
 * Groups the viewports of one document tab in a CAD graphics view, builds the DotNetBar dock
 * elements that host them, and relays the viewports' focus, keyboard, mouse, toolbar and modeler
 * events outward. AddViewport subscribes a viewport to the tab's forwarding handlers and
 * RemoveViewport unsubscribes and disposes it, so each listed viewport stays wired to the tab.
 * Activate and Deactivate keep at most one current viewport shown, choosing it by display type and
 * modeller, where Default and Unknown act as wildcards. The bar, panel, dock item and container
 * are built together by the first getter call that finds its field null, and Dispose releases them
 * after the viewports.
 */
namespace ValvoNia.UI.Cad.Viewports.Tabs
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using DevComponents.DotNetBar;

    using ValvoNia.Cad.Graphics;
    using ValvoNia.UI.Cad.Events;
    using ValvoNia.UI.Cad.Managers;
    
    /// <summary>
    /// Subclasses override the protected virtual handlers to react to viewport input; the
    /// per-button mouse hooks in this class are empty.
    /// </summary>
    public class GraphicTab : IDisposable, IGraphicEvents
    {
        #region Protected Members

        /// <summary>
        /// Owner consulted for the dock options and for the default display type and modeller when
        /// Activate runs with no current viewport.
        /// </summary>
        protected GraphicManager manager;
        /// <summary>
        /// Viewports in insertion order, so every lookup below returns the first match in this
        /// order; the list is null after the last removal or after Dispose.
        /// </summary>
        protected List<IGraphicViewport> viewports;
        /// <summary>
        /// Viewport last shown by Activate; read it through GetCurrentViewport, which ignores this
        /// field once the viewport has left the list.
        /// </summary>
        protected IGraphicViewport currentViewport;
        /// <summary>
        /// Copied into the dock item's text only when the dock elements are built, so a later
        /// change does not reach an item that already exists.
        /// </summary>
        protected String text;
        protected String name;
        /// <summary>
        /// The constructor sets this to Default and this class does not reassign it.
        /// </summary>
        protected DisplayType type;
        
        /// <summary>
        /// These four dock fields are assigned together by CreateDockElements and nulled together
        /// by DisposeDockElements, so they are either all set or all null.
        /// </summary>
        protected Bar bar;
        protected DocumentDockContainer dockContainer;
        protected DockContainerItem dockItem;
        protected PanelDockContainer panel;

        #endregion Protected Members

        #region Public GraphicTab Properties

        internal DisplayType Type 
        {
            get { return this.type; }
        }

        public String Text 
        {
            get { return this.text; }
            set { this.text = value; }
        }

        public String Name 
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public String FullName 
        {
            // Joins the name of the manager's ManagerType member directly to the tab name with no
            // separator; for a tab named "Main" the result is that member name immediately
            // followed by "Main". If the value has no enum name, Enum.GetName yields null and only
            // the tab name remains.
            get { return Enum.GetName(typeof(ManagerType), this.manager.ManagerType) + this.name; }
        }

        #endregion Public GraphicTab Properties

        #region Internal GraphicTab Properties

        internal GraphicManager Manager 
        {
            get { return this.manager; }
        }

        internal List<IGraphicViewport> Viewports 
        {
            get { return this.viewports; }
        }

        #endregion Internal GraphicTab Properties

        #region GraphicTab Constructor

        /// <summary>
        /// Starts with an empty viewport list, empty text and no current viewport; dock elements
        /// are not built here but on the first getter call.
        /// </summary>
        public GraphicTab(GraphicManager manager, String name = "") 
        {
            this.manager = manager;
            this.name = name;
            
            this.viewports = new List<IGraphicViewport>();

            this.text = String.Empty;
            this.currentViewport = null;

            this.type = DisplayType.Default;
        }

        #endregion GraphicTab Constructor

        #region IDisposable Members

        /// <summary>
        /// Unhooks and disposes every viewport, then the dock elements. A second call finds the
        /// list and the bar already null and does nothing.
        /// </summary>
        public virtual void Dispose() 
        {
            if (this.viewports != null) 
            {
                foreach (IGraphicViewport viewport in this.viewports) 
                {
                    // Unhooking before Dispose keeps any event the viewport raises while disposing
                    // from being forwarded through this tab.
                    this.UnhandleViewportEvents(viewport);
                    viewport.Dispose();
                }

                // The list is cleared and dropped, so the lookups afterwards return null just as
                // for an emptied tab.
                this.viewports.Clear();
                this.viewports = null;
            }

            this.DisposeDockElements();
        }

        #endregion IDisposable Members

        #region Private Members

        #region GraphicTab Private Methods

        /// <summary>
        /// Builds the bar, the panel, the dock item wrapping the panel and the document container
        /// wrapping the bar, but only when the manager has graphics options; otherwise all four
        /// stay null and each getter retries the build on every call.
        /// </summary>
        internal void CreateDockElements() 
        {
            if (this.manager.GraphicsOptions != null) 
            {
                this.bar = new Bar(this.name);
                // Whether the dock tab always shows follows the manager's ShowTabs control option
                // at build time.
                this.bar.AlwaysDisplayDockTab = this.manager.ControlOptions.ShowTabs;
                this.bar.CanCustomize = false;
                // Of the dock targets only document docking is allowed, and undocking and hiding
                // are switched off, which pins the tab into the document area.
                this.bar.CanDockBottom = false;
                this.bar.CanDockDocument = true;
                this.bar.CanDockLeft = false;
                this.bar.CanDockRight = false;
                this.bar.CanDockTop = false;
                this.bar.CanUndock = false;
                this.bar.CanHide = false;
                this.bar.DockTabAlignment = eTabStripAlignment.Top;
                this.bar.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.bar.LayoutType = eLayoutType.DockContainer;
                this.bar.Location = new Point(0, 0);
                this.bar.Margin = new Padding(0);
                this.bar.Padding = new Padding(0);
                this.bar.Name = this.name;
                this.bar.SelectedDockTab = 0;
                this.bar.Size = new Size(800, 200);
                this.bar.Stretch = true;
                this.bar.Style = eDotNetBarStyle.OfficeMobile2014;
                this.bar.TabIndex = 0;
                this.bar.TabNavigation = false;
                this.bar.TabStop = false;
                this.bar.Visible = false;

                this.panel = new PanelDockContainer();
                this.panel.AntiAlias = false;
                this.panel.ColorSchemeStyle = eDotNetBarStyle.OfficeMobile2014;
                this.panel.Dock = DockStyle.Fill;
                this.panel.Location = new Point(0, 0);
                this.panel.Margin = new Padding(0);
                this.panel.Name = this.name;
                this.panel.Padding = new Padding(0);
                this.panel.Size = new Size(800, 200);
                this.panel.Style.Alignment = StringAlignment.Center;
                this.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.BarBackground;
                this.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
                this.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemText;
                this.panel.Style.GradientAngle = 90;
                this.panel.TabIndex = 0;
                // Lets the hosted viewport learn it was resized; DisposeDockElements removes this
                // subscription before dropping the panel.
                this.panel.SizeChanged += this.OnPanelSizeChanged;

                this.dockItem = new DockContainerItem(this.name);
                // The panel is the item's content, and OnPanelSizeChanged expects the viewport
                // control to be the panel's first child.
                this.dockItem.Control = panel;
                this.dockItem.Name = this.name;
                this.dockItem.Style = eDotNetBarStyle.OfficeMobile2014;
                this.dockItem.Text = this.text;

                // The document container holds one bar container around the bar, laid out
                // horizontally at the same 800 by 200 starting size as the bar and panel.
                this.dockContainer = new DocumentDockContainer(new DocumentBaseContainer[] { new DocumentBarContainer(this.bar, 800, 200) }, eOrientation.Horizontal);
            }
        }

        /// <summary>
        /// Disposes only the dock item; the panel, container and bar are unhooked and released by
        /// nulling the fields, which lets the next getter call build a fresh set.
        /// </summary>
        internal void DisposeDockElements() 
        {
            if (this.bar != null) 
            {
                if (this.dockItem != null) 
                {
                    this.dockItem.Dispose();

                    this.panel.SizeChanged -= this.OnPanelSizeChanged;

                    this.panel = null;
                    this.dockItem = null;
                    this.dockContainer = null;
                    this.bar = null;
                }
            }
        }

        #endregion GraphicTab Private Methods

        #endregion Private Members

        #region Internal Members

        /// <summary>
        /// Each of the four getters builds all dock elements when its own field is null and can
        /// still return null when the manager has no graphics options.
        /// </summary>
        internal Bar GetBar() 
        {
            if (this.bar == null) 
            {
                this.CreateDockElements();
            }

            return this.bar;
        }

        internal DocumentDockContainer GetDockContainer() 
        {
            if (this.dockContainer == null) 
            {
                this.CreateDockElements();
            }

            return this.dockContainer;
        }

        internal DockContainerItem GetDockItem() 
        {
            if (this.dockItem == null) 
            {
                this.CreateDockElements();
            }

            return this.dockItem;
        }

        internal PanelDockContainer GetPanel() 
        {
            if (this.panel == null) 
            {
                this.CreateDockElements();
            }

            return this.panel;
        }

        #endregion Internal Members
        
        #region IGraphicEvents Members

        #region Control Events
        
        /// <summary>
        /// Each tab event is raised by the matching handler below after a viewport added through
        /// AddViewport raises its own event of the same name.
        /// </summary>
        public event ViewportEventHandler ViewportGotFocus;
        public event ViewportEventHandler ViewportLostFocus;
        public event ViewportEventHandler ViewportVisibleChanged;

        public event ViewportToolbarClickEventHandler ViewportToolbarClick;

        #endregion Control Events

        #region Keyboard Events
        
        public event ViewportKeyEventHandler ViewportKeyDown;
        public event ViewportKeyEventHandler ViewportKeyUp;

        public event ViewportKeyPressEventHandler ViewportKeyPress;
        
        #endregion Keyboard Events

        #region Mouse Events

        public event ViewportMouseEventHandler ViewportMouseDown;
        public event ViewportMouseEventHandler ViewportMouseUp;
        public event ViewportMouseEventHandler ViewportMouseMove;
        public event ViewportMouseEventHandler ViewportMouseWheel;

        public event ViewportMouseEventHandler ViewportMouseClick;
        public event ViewportMouseEventHandler ViewportMouseDoubleClick;

        #endregion Mouse Events

        #region Modeler Events
        
        public event ViewportEventHandler ModelerStarted;
        public event ViewportEventHandler ModelerCompleted;

        #endregion Modeler Events

        #endregion IGraphicEvents Members

        #region IGraphicEventsHandlers Members

        #region GraphicTab Events Handlers

        /// <summary>
        /// Subscribes the tab to all four event groups of a viewport; UnhandleViewportEvents must
        /// detach the same set, or a removed viewport keeps calling into this tab.
        /// </summary>
        protected virtual void HandleViewportEvents(IGraphicViewport vpt) 
        {
            this.HandleViewportControlEvents(vpt);

            this.HandleViewportKeyboardEvents(vpt);
            this.HandleViewportMouseEvents(vpt);

            this.HandleViewportModelerEvents(vpt);
        }

        protected virtual void UnhandleViewportEvents(IGraphicViewport vpt) 
        {
            this.UnhandleViewportControlEvents(vpt);

            this.UnhandleViewportKeyboardEvents(vpt);
            this.UnhandleViewportMouseEvents(vpt);
            
            this.UnhandleViewportModelerEvents(vpt);
        }

        #endregion GraphicTab Events Handlers

        #region IGraphicViewport Events Handlers

        protected virtual void HandleViewportControlEvents(IGraphicViewport vpt) 
        {
            // Each handler re-raises the viewport event on the tab, so listeners need only
            // subscribe to the tab rather than to every viewport.
            vpt.ViewportGotFocus += new ViewportEventHandler(this.ViewportGotFocusHandler);
            vpt.ViewportLostFocus += new ViewportEventHandler(this.ViewportLostFocusHandler);
            vpt.ViewportVisibleChanged += new ViewportEventHandler(this.ViewportVisibleChangedHandler);

            vpt.ViewportToolbarClick += new ViewportToolbarClickEventHandler(this.ViewportToolbarClickHandler);
        }

        protected virtual void UnhandleViewportControlEvents(IGraphicViewport vpt) 
        {
            // Removal works with a new delegate because delegates with the same target and method
            // compare equal; a subscription added twice needs two removals.
            vpt.ViewportGotFocus -= new ViewportEventHandler(this.ViewportGotFocusHandler);
            vpt.ViewportLostFocus -= new ViewportEventHandler(this.ViewportLostFocusHandler);
            vpt.ViewportVisibleChanged -= new ViewportEventHandler(this.ViewportVisibleChangedHandler);
            
            vpt.ViewportToolbarClick -= new ViewportToolbarClickEventHandler(this.ViewportToolbarClickHandler);
        }

        protected virtual void HandleViewportKeyboardEvents(IGraphicViewport vpt) 
        {
            vpt.ViewportKeyDown += new ViewportKeyEventHandler(this.ViewportKeyDownHandler);
            vpt.ViewportKeyPress += new ViewportKeyPressEventHandler(this.ViewportKeyPressHandler);
            vpt.ViewportKeyUp += new ViewportKeyEventHandler(this.ViewportKeyUpHandler);
        }

        protected virtual void UnhandleViewportKeyboardEvents(IGraphicViewport vpt) 
        {
            vpt.ViewportKeyDown -= new ViewportKeyEventHandler(this.ViewportKeyDownHandler);
            vpt.ViewportKeyPress -= new ViewportKeyPressEventHandler(this.ViewportKeyPressHandler);
            vpt.ViewportKeyUp -= new ViewportKeyEventHandler(this.ViewportKeyUpHandler);
        }

        protected virtual void HandleViewportMouseEvents(IGraphicViewport vpt) 
        {
            vpt.ViewportMouseDown += new ViewportMouseEventHandler(this.ViewportMouseDownHandler);
            vpt.ViewportMouseUp += new ViewportMouseEventHandler(this.ViewportMouseUpHandler);
            vpt.ViewportMouseMove += new ViewportMouseEventHandler(this.ViewportMouseMoveHandler);
            vpt.ViewportMouseWheel += new ViewportMouseEventHandler(this.ViewportMouseWheelHandler);
            vpt.ViewportMouseClick += new ViewportMouseEventHandler(this.ViewportMouseClickHandler);
            vpt.ViewportMouseDoubleClick += new ViewportMouseEventHandler(this.ViewportMouseDoubleClickHandler);
        }

        protected virtual void UnhandleViewportMouseEvents(IGraphicViewport vpt) 
        {
            vpt.ViewportMouseDown -= new ViewportMouseEventHandler(this.ViewportMouseDownHandler);
            vpt.ViewportMouseUp -= new ViewportMouseEventHandler(this.ViewportMouseUpHandler);
            vpt.ViewportMouseMove -= new ViewportMouseEventHandler(this.ViewportMouseMoveHandler);
            vpt.ViewportMouseWheel -= new ViewportMouseEventHandler(this.ViewportMouseWheelHandler);
            vpt.ViewportMouseClick -= new ViewportMouseEventHandler(this.ViewportMouseClickHandler);
            vpt.ViewportMouseDoubleClick -= new ViewportMouseEventHandler(this.ViewportMouseDoubleClickHandler);
        }

        protected virtual void HandleViewportModelerEvents(IGraphicViewport vpt) 
        {
            vpt.ModelerStarted += new ViewportEventHandler(this.ViewportModelerStartedHandler);
            vpt.ModelerCompleted += new ViewportEventHandler(this.ViewportModelerCompletedHandler);
        }

        protected virtual void UnhandleViewportModelerEvents(IGraphicViewport vpt) 
        {
            vpt.ModelerStarted -= new ViewportEventHandler(this.ViewportModelerStartedHandler);
            vpt.ModelerCompleted -= new ViewportEventHandler(this.ViewportModelerCompletedHandler);
        }

        #endregion IGraphicViewport Events Handlers

        #endregion IGraphicEventsHandlers Members
        
        #region Events Handlers

        /// <summary>
        /// Flags the first child of the panel as resized when that child is a viewport; other
        /// controls and an empty panel are ignored.
        /// </summary>
        private void OnPanelSizeChanged(Object sender, EventArgs e)
        {
            if (panel.Controls.Count > 0) 
            {
                Control viewport = panel.Controls[0];

                if (viewport is IGraphicViewport) 
                {
                    ((IGraphicViewport) viewport).IsResized = true;
                }
            }
        }

        #region GraphicTab Events Handlers

        #region IGraphicViewport Control Events Handlers

        /// <summary>
        /// Each forwarder checks for listeners before raising, since raising an event with no
        /// subscribers would throw, and passes the tab rather than the viewport as sender.
        /// </summary>
        protected virtual void ViewportGotFocusHandler(Object sender, ViewportEventArgs e) 
        {
            if (this.ViewportGotFocus != null) 
            {
                this.ViewportGotFocus(this, e);
            }
        }

        protected virtual void ViewportLostFocusHandler(Object sender, ViewportEventArgs e) 
        {
            if (this.ViewportLostFocus != null) 
            {
                this.ViewportLostFocus(this, e);
            }
        }

        protected virtual void ViewportVisibleChangedHandler(Object sender, ViewportEventArgs e) 
        {
            if (this.ViewportVisibleChanged != null) 
            {
                this.ViewportVisibleChanged(this, e);
            }
        }

        /// <summary>
        /// Unlike the other forwarders, this passes the original sender on instead of the tab.
        /// </summary>
        protected virtual void ViewportToolbarClickHandler(Object sender, ViewportToolbarEventArgs e) 
        {
            if (this.ViewportToolbarClick != null) 
            {
                this.ViewportToolbarClick(sender, e);
            }
        }

        #endregion IGraphicViewport Control Events Handlers

        #region IGraphicViewport Keyboard Events Handlers

        protected virtual void ViewportKeyDownHandler(Object sender, ViewportKeyEventArgs e) 
        {
            if (this.ViewportKeyDown != null) 
            {
                this.ViewportKeyDown(this, e);
            }
        }

        protected virtual void ViewportKeyUpHandler(Object sender, ViewportKeyEventArgs e) 
        {
            if (this.ViewportKeyUp != null) 
            {
                this.ViewportKeyUp(this, e);
            }
        }

        protected virtual void ViewportKeyPressHandler(Object sender, ViewportKeyPressEventArgs e) 
        {
            if (this.ViewportKeyPress != null) 
            {
                this.ViewportKeyPress(this, e);
            }
        }

        #endregion IGraphicViewport Keyboard Events Handlers

        #region IGraphicViewport Mouse Events Handlers

        /// <summary>
        /// Runs the per-button hook first and then raises the tab's MouseDown event, so a subclass
        /// hook has acted before outside listeners see the event.
        /// </summary>
        protected virtual void ViewportMouseDownHandler(Object sender, ViewportMouseEventArgs e) 
        {
            var button = e.MouseEventArgs.Button;

            // MouseButtons is a flags enum, so a combination such as Left with Right equals none
            // of these values; no hook runs, but the tab event below is still raised.
            if (button == MouseButtons.Left) 
            {
                this.ViewportLeftMouseDownHandler(sender, e);
            } else if (button == MouseButtons.Middle) 
            {
                this.ViewportMiddleMouseDownHandler(sender, e);
            } else if (button == MouseButtons.Right) 
            {
                this.ViewportRightMouseDownHandler(sender, e);
            }

            if (this.ViewportMouseDown != null) 
            {
                this.ViewportMouseDown(this, e);
            }
        }

        /// <summary>
        /// Empty per-button hooks for subclasses; the base class does nothing with them.
        /// </summary>
        protected virtual void ViewportLeftMouseDownHandler(Object sender, ViewportMouseEventArgs e) 
        {
        }

        protected virtual void ViewportMiddleMouseDownHandler(Object sender, ViewportMouseEventArgs e) 
        {
        }

        protected virtual void ViewportRightMouseDownHandler(Object sender, ViewportMouseEventArgs e) 
        {
        }

        /// <summary>
        /// Same dispatch as MouseDown: per-button hook, then the tab's MouseUp event.
        /// </summary>
        protected virtual void ViewportMouseUpHandler(Object sender, ViewportMouseEventArgs e) 
        {
            var button = e.MouseEventArgs.Button;

            if (button == MouseButtons.Left) 
            {
                this.ViewportLeftMouseUpHandler(sender, e);
            } else if (button == MouseButtons.Middle) 
            {
                this.ViewportMiddleMouseUpHandler(sender, e);
            } else if (button == MouseButtons.Right) 
            {
                this.ViewportRightMouseUpHandler(sender, e);
            }
            
            if (this.ViewportMouseUp != null) 
            {
                this.ViewportMouseUp(this, e);
            }
        }

        protected virtual void ViewportLeftMouseUpHandler(Object sender, ViewportMouseEventArgs e) 
        {
        }

        protected virtual void ViewportMiddleMouseUpHandler(Object sender, ViewportMouseEventArgs e) 
        {
        }

        protected virtual void ViewportRightMouseUpHandler(Object sender, ViewportMouseEventArgs e) 
        {
        }

        /// <summary>
        /// During a move with no button held the button is None, so only the tab event is raised.
        /// </summary>
        protected virtual void ViewportMouseMoveHandler(Object sender, ViewportMouseEventArgs e) 
        {
            var button = e.MouseEventArgs.Button;

            if (button == MouseButtons.Left) 
            {
                this.ViewportLeftMouseMoveHandler(sender, e);
            } else if (button == MouseButtons.Middle) 
            {
                this.ViewportMiddleMouseMoveHandler(sender, e);
            } else if (button == MouseButtons.Right) 
            {
                this.ViewportRightMouseMoveHandler(sender, e);
            }

            if (this.ViewportMouseMove != null) 
            {
                this.ViewportMouseMove(this, e);
            }
        }

        protected virtual void ViewportLeftMouseMoveHandler(Object sender, ViewportMouseEventArgs e) 
        {
        }

        protected virtual void ViewportMiddleMouseMoveHandler(Object sender, ViewportMouseEventArgs e) 
        {
        }

        protected virtual void ViewportRightMouseMoveHandler(Object sender, ViewportMouseEventArgs e) 
        {
        }

        /// <summary>
        /// Wheel, click and double-click have no per-button hooks and are forwarded directly.
        /// </summary>
        protected virtual void ViewportMouseWheelHandler(Object sender, ViewportMouseEventArgs e) 
        {
            if (this.ViewportMouseWheel != null) 
            {
                this.ViewportMouseWheel(this, e);
            }
        }

        protected virtual void ViewportMouseClickHandler(Object sender, ViewportMouseEventArgs e) 
        {
            if (this.ViewportMouseClick != null) 
            {
                this.ViewportMouseClick(this, e);
            }
        }

        protected virtual void ViewportMouseDoubleClickHandler(Object sender, ViewportMouseEventArgs e) 
        {
            if (this.ViewportMouseDoubleClick != null) 
            {
                this.ViewportMouseDoubleClick(this, e);
            }
        }

        #endregion IGraphicViewport Mouse Events Handlers

        #region IGraphicViewport Modeler Events Handlers

        /// <summary>
        /// Modeler start and completion are forwarded with the tab as sender, like the control
        /// events.
        /// </summary>
        protected virtual void ViewportModelerStartedHandler(Object sender, ViewportEventArgs e) 
        {
            if (this.ModelerStarted != null) 
            {
                this.ModelerStarted(this, e);
            }
        }

        protected virtual void ViewportModelerCompletedHandler(Object sender, ViewportEventArgs e) 
        {
            if (this.ModelerCompleted != null) 
            {
                this.ModelerCompleted(this, e);
            }
        }

        #endregion IGraphicViewport Modeler Events Handlers

        #endregion GraphicTab Events Handlers

        #endregion Events Handlers

        #region Internal GraphicTab Methods

        /// <summary>
        /// Rejects null and duplicate viewports, recreates the list if an earlier removal or
        /// Dispose left it null, wires the viewport's events and hands it this tab before adding
        /// it.
        /// </summary>
        protected internal void AddViewport(IGraphicViewport viewport) 
        {
            if (viewport == null) 
            {
                throw new ArgumentNullException("viewport");
            }

            if (this.viewports == null) 
            {
                this.viewports = new List<IGraphicViewport>();
            }

            // Membership uses the list's Contains, so the same instance added twice is refused
            // with InvalidOperationException.
            if (this.viewports.Contains(viewport)) 
            {
                throw new InvalidOperationException("viewport");
            }

            // Events are hooked before the viewport is told its tab or added, so anything it
            // raises from SetTab already reaches the tab.
            this.HandleViewportEvents(viewport);

            viewport.SetTab(this);
            this.viewports.Add(viewport);
        }

        /// <summary>
        /// Takes the viewport out of the list, clears it as current if it was, then unhooks and
        /// disposes it; the caller must not use the viewport afterwards. A viewport that is not in
        /// the list throws InvalidOperationException.
        /// </summary>
        protected internal void RemoveViewport(IGraphicViewport viewport) 
        {
            if (viewport == null) 
            {
                throw new ArgumentNullException("viewport");
            }

            if (this.viewports.Contains(viewport)) 
            {
                this.viewports.Remove(viewport);

                // Clearing the current reference keeps Activate and Deactivate from acting on a
                // disposed viewport.
                if (this.currentViewport == viewport) 
                {
                    this.currentViewport = null;
                }

                // When the last viewport is removed the list becomes null, and the lookups,
                // GetCurrentViewport and Dispose all treat that the same as an empty tab;
                // AddViewport creates the list again.
                if (this.viewports.Count == 0) 
                {
                    this.viewports = null;
                }

                // Unhooking happens before Dispose so the viewport's disposal cannot raise events
                // through this tab.
                this.UnhandleViewportEvents(viewport);
                viewport.Dispose();
            } 
            else 
            {
                throw new InvalidOperationException("viewport");
            }
        }

        /// <summary>
        /// With a current viewport this re-applies its own display type and modeller, which leaves
        /// it shown unless both are the wildcard values, in which case the overload hides it.
        /// Without one, the manager chooses the pair for this tab.
        /// </summary>
        protected internal void Activate() 
        {
            Tuple<DisplayType, ModellerType> tuple = null;

            IGraphicViewport viewport = this.GetCurrentViewport();

            if (viewport == null) 
            {
                tuple = this.manager.GetDefaultViewport(this);
            } else 
            {
                tuple = new Tuple<DisplayType, ModellerType>(viewport.DisplayType, viewport.Modeller);
            }

            this.Activate(tuple.Item1, tuple.Item2);
        }

        /// <summary>
        /// Switches the shown viewport to the first one matching the given pair, treating Default
        /// and Unknown as wildcards. Example: current viewport has display type A and modeller M;
        /// Activate(B, Unknown) sees B differ from A, hides the current one, then shows the first
        /// viewport with display type B and any modeller.
        /// </summary>
        protected internal void Activate(DisplayType displayType = DisplayType.Default, ModellerType modeller = ModellerType.Unknown) 
        {
            Boolean flag = false;
            
            IGraphicViewport viewport = this.GetCurrentViewport();

            if (viewport != null) 
            {
                // A wildcard argument never forces a switch, so Activate(Default, M) only switches
                // when the current modeller differs from M.
                if ((viewport.DisplayType != displayType) && (displayType != DisplayType.Default)) 
                {
                    this.Deactivate();
                    flag = true;
                } 
                else if ((viewport.Modeller != modeller) && (modeller != ModellerType.Unknown)) 
                {
                    this.Deactivate();
                    flag = true;
                }
            }

            // Both arguments being wildcards means no viewport is wanted, so whatever is shown is
            // hidden and nothing new is shown.
            if ((displayType == DisplayType.Default) && (modeller == ModellerType.Unknown)) 
            {
                this.Deactivate();
                return;
            }

            // When the current viewport already matches, nothing is hidden or shown again, so
            // repeated calls with the same pair leave it in place.
            if (flag || this.currentViewport == null) 
            {
                // The lookup takes the first viewport in insertion order that matches, so when
                // several match, the earliest added wins.
                IGraphicViewport newViewport = this.GetViewport(displayType, modeller);

                if (newViewport != null) 
                {
                    newViewport.ShowViewport();

                    this.currentViewport = newViewport;
                }
                else 
                {
                    // No viewport matches the request; hiding leaves the tab with no current
                    // viewport rather than a viewport that does not fit.
                    this.Deactivate();
                }
            }
        }

        /// <summary>
        /// Hides the current viewport, if it is still listed, and clears it; with no current
        /// viewport this does nothing.
        /// </summary>
        protected internal void Deactivate() 
        {
            IGraphicViewport currentViewport = this.GetCurrentViewport();

            if (currentViewport != null) 
            {
                currentViewport.HideViewport();

                this.currentViewport = null;
            }
        }

        #endregion Internal GraphicTab Methods

        #region Public GraphicTab Methods

        /// <summary>
        /// Returns the current viewport only while it is still in the list, so after a removal or
        /// after Dispose this gives null even if the field was not cleared.
        /// </summary>
        public IGraphicViewport GetCurrentViewport() 
        {
            if (this.viewports != null) 
            {
                if (this.currentViewport != null) 
                {
                    if (this.viewports.Contains(this.currentViewport)) 
                    {
                        return this.currentViewport;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Names are compared exactly, case included; the first viewport with that name is
        /// returned, or null if none has it.
        /// </summary>
        protected internal IGraphicViewport GetViewport(String name) 
        {
            if ((this.viewports != null) && (this.viewports.Count > 0)) 
            {
                foreach (IGraphicViewport viewport in this.viewports) 
                {
                    if (viewport.Name == name) 
                    {
                        return viewport;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Default and Unknown match any value, so calling this with both defaults returns the
        /// first viewport. Example: with viewports (A, M) then (B, N), GetViewport(B) returns the
        /// second and GetViewport(Default, M) the first.
        /// </summary>
        protected internal IGraphicViewport GetViewport(DisplayType displayType = DisplayType.Default, ModellerType modeller = ModellerType.Unknown) 
        {
            if ((this.viewports != null) && (this.viewports.Count > 0)) 
            {
                foreach (IGraphicViewport viewport in this.viewports) 
                {
                    if ((viewport.DisplayType == displayType) || (displayType == DisplayType.Default)) 
                    {
                        if ((viewport.Modeller == modeller) || (modeller == ModellerType.Unknown)) 
                        {
                            return viewport;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns every viewport with exactly this display type, in insertion order; Default is
        /// not a wildcard here, and no match gives null rather than an empty list.
        /// </summary>
        protected internal List<IGraphicViewport> GetViewports(DisplayType type) 
        {
            List<IGraphicViewport> viewports = new List<IGraphicViewport>();

            if ((this.viewports != null) && (this.viewports.Count > 0)) 
            {
                foreach (IGraphicViewport viewport in this.viewports) 
                {
                    if (viewport.DisplayType == type) 
                    {
                        viewports.Add(viewport);
                    }
                }
            }

            if (viewports.Count > 0) 
            {
                return viewports;
            }

            return null;
        }

        /// <summary>
        /// Same filtering by engine type: exact matches in insertion order, or null when none
        /// match.
        /// </summary>
        protected internal List<IGraphicViewport> GetViewports(EngineType type) 
        {
            List<IGraphicViewport> viewports = new List<IGraphicViewport>();

            if ((this.viewports != null) && (this.viewports.Count > 0)) 
            {
                foreach (IGraphicViewport viewport in this.viewports) 
                {
                    if (viewport.EngineType == type) 
                    {
                        viewports.Add(viewport);
                    }
                }
            }

            if (viewports.Count > 0) 
            {
                return viewports;
            }

            return null;
        }

        /// <summary>
        /// Same filtering by modeller with exact comparison, so Unknown matches only viewports
        /// whose modeller is Unknown; no match gives null.
        /// </summary>
        protected internal List<IGraphicViewport> GetViewports(ModellerType type) 
        {
            List<IGraphicViewport> viewports = new List<IGraphicViewport>();

            if ((this.viewports != null) && (this.viewports.Count > 0)) 
            {
                foreach (IGraphicViewport viewport in this.viewports) 
                {
                    if (viewport.Modeller == type) 
                    {
                        viewports.Add(viewport);
                    }
                }
            }

            if (viewports.Count > 0) 
            {
                return viewports;
            }

            return null;
        }

        #endregion Public GraphicTab Methods
    }
}
