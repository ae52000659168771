/*
 * Abstract base for a tab that owns at most one viewport per ViewportType, tracks which one is
 * current, and re-raises the viewports' input and focus events as its own events. AddViewport
 * subscribes the tab to a viewport's events, stores it, binds it to the tab and reports it to the
 * manager's control menu. RemoveViewport and Dispose undo this by unsubscribing and disposing.
 * Activate and Deactivate switch the visible viewport through ShowViewport and HideViewport and
 * keep currentViewport in step. The DotNetBar dock elements that host the tab are built together,
 * lazily, by the first Get* accessor that finds its field null.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa.Graphics
{
	public abstract class GraphicTab : IDisposable, IGraphicEvents
	{
		#region GraphicTab Events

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

		#endregion

		#region GraphicTab Indexers

		/// <summary>
		/// Delegates to GetViewport, so a type with no viewport here gives null rather than
		/// throwing.
		/// </summary>
		public IGraphicViewport this[ViewportType type] => GetViewport(type);

		#endregion

		#region GraphicTab Attributes

		protected GraphicManager manager;
		/// <summary>
		/// Holds one viewport per type. It becomes null after the last removal or after Dispose, so
		/// every reader checks for null first.
		/// </summary>
		protected Dictionary<ViewportType, IGraphicViewport> viewports;
		/// <summary>
		/// Unknown means no viewport is shown. RemoveViewport and Activate reset it to Unknown when
		/// its type is no longer present.
		/// </summary>
		protected ViewportType currentViewport;
		/// <summary>
		/// Starts empty, and HasDisplay returns false while it stays empty.
		/// </summary>
		protected List<DisplayType> supportedDisplays;

		protected string text;
		protected string name;
		protected TabType type;

		protected DevComponents.DotNetBar.Bar bar;
		protected DevComponents.DotNetBar.DocumentDockContainer dockContainer;
        protected DevComponents.DotNetBar.DockContainerItem dockItem;
        protected DevComponents.DotNetBar.PanelDockContainer panel;

        #endregion

        #region GraphicTab Properties

        internal TabType Type => type;
		public string Text => text;
		public string Name => name;
		/// <summary>
		/// The manager type's enum name and the tab name are joined with no separator, so an enum
		/// name "X" and a tab name "Top" give "XTop".
		/// </summary>
		public string FullName => Enum.GetName(typeof(ManagerType), manager.ManagerType) + name;

		internal GraphicManager Manager => manager;

        /// <summary>
        /// Returns a fresh list each call, so callers can change it without touching the
        /// dictionary. It gives null, not an empty list, when there are no viewports.
        /// </summary>
        internal List<IGraphicViewport> Viewports
        {
            get
            {
                List<IGraphicViewport> viewports = new List<IGraphicViewport>();
                if (this.viewports != null)
                {
                    foreach (IGraphicViewport viewport in this.viewports.Values) { viewports.Add(viewport); }
                }
                return viewports.Count > 0 ? viewports : null;
            }
        }
        #endregion
        #region GraphicTab Methods

        /// <summary>
        /// Dock elements are not built here; the first Get* accessor builds them.
        /// </summary>
        public GraphicTab(GraphicManager manager, string name = "")
		{
			this.manager = manager;
			currentViewport = ViewportType.Unknown;
			this.name = name;
			viewports = new Dictionary<ViewportType, IGraphicViewport>();
			text = string.Empty;
			supportedDisplays = new List<DisplayType>();
			type = TabType.Unknown;
		}

		/// <summary>
		/// Each viewport is unsubscribed before it is disposed, so events it raises while being
		/// disposed no longer reach this tab. Unlike RemoveViewport, no menu update is made.
		/// </summary>
		public virtual void Dispose()
		{
            if (viewports != null)
            {
                foreach (IGraphicViewport viewport in viewports.Values)
                {
                    UnhandleViewportEvents(viewport);
                    viewport.Dispose();
                }
                viewports.Clear();
                viewports = null;
            }
            DisposeDockElements();
        }

		/// <summary>
		/// Only the field changes. A dock item that already exists keeps the text it was given in
		/// CreateDockElements.
		/// </summary>
		public void SetText(string text = "") { this.text = text; }

		/// <summary>
		/// Bitwise test: an entry d matches when all of its bits are inside type. With d = A and
		/// type = A|B the result is true; with d = A|B and type = A it is false. A zero entry
		/// matches any type.
		/// </summary>
		public bool HasDisplay(DisplayType type)
		{
			if (supportedDisplays != null && supportedDisplays.Count > 0)
			{
				foreach (DisplayType d in supportedDisplays)
				{
					if ((d & type) == d) { return true; }
				}
			}

			return false;
		}

        /// <summary>
        /// All four Get* accessors share CreateDockElements, which builds every element at once.
        /// When manager.Options is null, nothing is built and null is returned, and the build is
        /// retried on the next call.
        /// </summary>
        internal DevComponents.DotNetBar.Bar GetBar()
        {
            if (bar == null) { CreateDockElements(); }
            return bar;
        }

        internal DevComponents.DotNetBar.DocumentDockContainer GetDockContainer()
        {
            if (dockContainer == null) { CreateDockElements(); }
            return dockContainer;
        }

        internal DevComponents.DotNetBar.DockContainerItem GetDockItem()
        {
            if (dockItem == null) { CreateDockElements(); }
            return dockItem;
        }

        internal DevComponents.DotNetBar.PanelDockContainer GetPanel()
        {
            if (panel == null) { CreateDockElements(); }
            return panel;
        }

        // Get doesn't check if exist, Remove does!
        protected internal IGraphicViewport GetViewport(ViewportType type) { return viewports != null && viewports.ContainsKey(type) ? viewports[type] : null; }

        /// <summary>
        /// Linear scan in dictionary order that returns the first viewport whose name matches.
        /// Nothing here keeps names unique.
        /// </summary>
        protected internal IGraphicViewport GetViewport(string name)
		{
			if (viewports != null && viewports.Count > 0)
			{
				foreach (IGraphicViewport viewport in viewports.Values)
				{
					if (viewport.Name == name) { return viewport; }
				}
			}
			return null;
		}

		protected internal List<IGraphicViewport> GetViewports(DisplayType type)
		{
			List<IGraphicViewport> viewports = new List<IGraphicViewport>();

			if (this.viewports != null && this.viewports.Count > 0)
			{
				foreach (IGraphicViewport viewport in this.viewports.Values)
				{
					// A viewport is included when its own DisplayType bits all lie inside the
					// requested type, the reverse direction of HasDisplay's test. An empty result
					// is returned as null.
					if ((viewport.DisplayType & type) == viewport.DisplayType) { viewports.Add(viewport); }
				}
			}

			return viewports.Count > 0 ? viewports : null;
		}

		/// <summary>
		/// Null both when currentViewport is Unknown and when that type has no viewport.
		/// </summary>
		public IGraphicViewport GetCurrentViewport() { return viewports != null && viewports.ContainsKey(currentViewport) ? viewports[currentViewport] : null; }

		/// <summary>
		/// Throws on null or on a second viewport of the same type. The new viewport does not
		/// become current, and it is not shown until Activate selects its type.
		/// </summary>
		protected internal void AddViewport(IGraphicViewport viewport)
		{
			if (viewport == null) { throw new ArgumentNullException("viewport"); }
			if (viewports == null) { viewports = new Dictionary<ViewportType, IGraphicViewport>(); }
			if (viewports.ContainsKey(viewport.Type)) { throw new InvalidOperationException("viewport"); }
			HandleViewportEvents(viewport);
			viewports.Add(viewport.Type, viewport);
			viewport.SetTab(this);
			manager.Control.UpdateMenuWithNewViewport(viewport);
		}

		/// <summary>
		/// Throws InvalidOperationException when this type is not stored. If the removed viewport
		/// was current, the tab is left with nothing current. The menu update gets the same
		/// viewport object that AddViewport reported, now removed and disposed.
		/// </summary>
		protected internal void RemoveViewport(IGraphicViewport viewport)
		{
			if (viewport == null) { throw new ArgumentNullException("viewport"); }
			if (viewports.ContainsKey(viewport.Type))
			{
				viewports.Remove(viewport.Type);
				if (currentViewport == viewport.Type) { currentViewport = ViewportType.Unknown; }
				// The dictionary is dropped once it is empty. After that, every lookup returns
				// null, and AddViewport creates the dictionary again.
				if (viewports.Count == 0) { viewports = null; }
				UnhandleViewportEvents(viewport);
				viewport.Dispose();
				manager.Control.UpdateMenuWithNewViewport(viewport);
			}
			else { throw new InvalidOperationException("viewport"); }
		}

		/// <summary>
		/// Keeps the current viewport's type or, when none is current, asks the manager for a
		/// default; then runs the typed overload.
		/// </summary>
		protected internal void Activate()
		{
			ViewportType type = ViewportType.Unknown;
			IGraphicViewport current = GetCurrentViewport();
			if (current == null) { type = manager.GetDefaultViewport(this); }
			else { type = current.Type; }
			Activate(type);
		}

		/// <summary>
		/// Example: current A, request B hides A, sets B and shows it. Current A, request A does
		/// nothing and does not re-show. Current Unknown, request B shows B. Request Unknown hides
		/// the current viewport.
		/// </summary>
		protected internal void Activate(ViewportType type)
		{
			bool needRefresh = false;
			if (viewports != null && viewports.ContainsKey(currentViewport))
			{
				IGraphicViewport current = GetCurrentViewport();
				if (current != null && current.Type != type)
				{
					Deactivate();
					needRefresh = true;
				}
			}
			// needRefresh is true only after a different viewport was hidden. Without it, a
			// request for the type already current would reach this point with currentViewport not
			// Unknown and be ignored.
			if (type != ViewportType.Unknown)
			{
				if (needRefresh || currentViewport == ViewportType.Unknown)
				{
					currentViewport = type;
					IGraphicViewport viewport = GetCurrentViewport();
					// The requested type has no viewport here, so currentViewport is reset to
					// Unknown.
					if (viewport != null) { viewport.ShowViewport(); }
					else { Deactivate(); currentViewport = ViewportType.Unknown; }
				}
			}
			else { Deactivate(); }
		}

		/// <summary>
		/// currentViewport is reset only when a viewport was found and hidden. A type with no
		/// viewport is left unchanged.
		/// </summary>
		protected internal void Deactivate()
		{
			IGraphicViewport viewport = GetCurrentViewport();
			if (viewport != null)
			{
				viewport.HideViewport();
				currentViewport = ViewportType.Unknown;
			}
		}

		/// <summary>
		/// AlwaysDisplayDockTab is true only when tab options are enabled but not visible. The bar
		/// starts hidden, and every dock option except document docking is turned off.
		/// </summary>
		internal void CreateDockElements()
		{
			if (manager.Options != null)
			{
				bar = new Bar(this.name)
				{
					AlwaysDisplayDockTab = manager.Options.ControlOptions.TabOptions.IsVisible == false && manager.Options.ControlOptions.TabOptions.Enabled,
					CanCustomize = false,
					CanDockBottom = false,
					CanDockDocument = true,
					CanDockLeft = false,
					CanDockRight = false,
					CanDockTop = false,
					CanHide = false,
					CanUndock = false,
					DockTabAlignment = eTabStripAlignment.Top,
					Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))),
					LayoutType = eLayoutType.DockContainer,
					Location = new Point(0, 0),
					Name = this.name,
					SelectedDockTab = 0,
					Size = new Size(800, 200),
					Stretch = true,
					Style = eDotNetBarStyle.StyleManagerControlled,
					TabIndex = 0,
					TabNavigation = false,
					TabStop = false,
					Visible = false
				};
				bar.Margin = new Padding(0);
				bar.Padding = new Padding(0);

				// Wraps the bar in a horizontal document container sized like the bar and panel,
				// 800 by 200.
				dockContainer = new DocumentDockContainer(new DocumentBaseContainer[] { new DocumentBarContainer(bar, 800, 200) }, eOrientation.Horizontal);

				panel = new PanelDockContainer()
				{
					AntiAlias = false,
					ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled,
					Location = new Point(0, 0),
					Size = new Size(800, 200),
					Style =
					{
						Alignment = StringAlignment.Center,
						BackColor1 = { ColorSchemePart = eColorSchemePart.BarBackground },
						BorderColor = { ColorSchemePart = eColorSchemePart.BarDockedBorder },
						ForeColor = { ColorSchemePart = eColorSchemePart.ItemText },
						GradientAngle = 90
					}
				};

				panel.Dock = DockStyle.Fill;
				panel.Margin = new Padding(0);
				panel.Padding = new Padding(0);
				panel.TabIndex = 0;
				panel.Name = name;
				// Subscribed here and removed in DisposeDockElements, so a rebuilt panel does not
				// keep a handler from an earlier build.
				panel.SizeChanged += panel_OnSizeChanged;

				// Hosts the panel as its control and copies the current text once. A later SetText
				// is not carried over.
				dockItem = new DockContainerItem(name)
				{
					Style = eDotNetBarStyle.StyleManagerControlled,
					Name = name,
					Text = text,
					Control = panel
				};
			}
		}

		/// <summary>
		/// Acts only when both bar and dockItem exist. It disposes the dock item, unhooks the size
		/// handler and clears every field, so the next Get* call builds a new set.
		/// </summary>
		internal void DisposeDockElements()
		{
			if (bar != null)
			{
				if (dockItem != null)
				{
					dockItem.Dispose();
					panel.SizeChanged -= panel_OnSizeChanged;
					panel = null;
					dockContainer = null;
					dockItem = null;
					bar = null;
				}
			}
		}

		/// <summary>
		/// Must stay the mirror of UnhandleViewportEvents. An override that subscribes to more
		/// events needs a matching unsubscribe, or removed viewports keep calling into this tab.
		/// </summary>
		protected virtual void HandleViewportEvents(IGraphicViewport vpt)
		{
			HandleViewportControlEvents(vpt);
			HandleViewportMouseEvents(vpt);
			HandleViewportKeyboardEvents(vpt);
		}

		protected virtual void UnhandleViewportEvents(IGraphicViewport vpt)
		{
			UnhandleViewportControlEvents(vpt);
			UnhandleViewportMouseEvents(vpt);
			UnhandleViewportKeyboardEvents(vpt);
		}

		/// <summary>
		/// The handlers are instance methods, so the -= in the matching Unhandle method removes the
		/// same delegate that was added here.
		/// </summary>
		protected virtual void HandleViewportControlEvents(IGraphicViewport vpt)
		{
			vpt.ViewportGotFocus += ViewportGotFocusHandler;
			vpt.ViewportLostFocus += ViewportLostFocusHandler;
			vpt.ViewportVisibleChanged += ViewportVisibleChangedHandler;
			vpt.ViewportToolbarClick += ViewportToolbarClickHandler;
		}

		protected virtual void UnhandleViewportControlEvents(IGraphicViewport vpt)
		{
			vpt.ViewportGotFocus -= ViewportGotFocusHandler;
			vpt.ViewportLostFocus -= ViewportLostFocusHandler;
			vpt.ViewportVisibleChanged -= ViewportVisibleChangedHandler;
			vpt.ViewportToolbarClick -= ViewportToolbarClickHandler;
		}

		protected virtual void HandleViewportKeyboardEvents(IGraphicViewport vpt)
		{
			vpt.ViewportKeyDown += ViewportKeyDownHandler;
			vpt.ViewportKeyPress += ViewportKeyPressHandler;
			vpt.ViewportKeyUp += ViewportKeyUpHandler;
		}

		protected virtual void UnhandleViewportKeyboardEvents(IGraphicViewport vpt)
		{
			vpt.ViewportKeyDown -= ViewportKeyDownHandler;
			vpt.ViewportKeyPress -= ViewportKeyPressHandler;
			vpt.ViewportKeyUp -= ViewportKeyUpHandler;
		}

		protected virtual void HandleViewportMouseEvents(IGraphicViewport vpt)
		{
			vpt.ViewportMouseDown += ViewportMouseDownHandler;
			vpt.ViewportMouseUp += ViewportMouseUpHandler;
			vpt.ViewportMouseMove += ViewportMouseMoveHandler;
			vpt.ViewportMouseWheel += ViewportMouseWheelHandler;
			vpt.ViewportMouseClick += ViewportMouseClickHandler;
			vpt.ViewportMouseDoubleClick += ViewportMouseDoubleClickHandler;
		}

		protected virtual void UnhandleViewportMouseEvents(IGraphicViewport vpt)
		{
			vpt.ViewportMouseDown -= ViewportMouseDownHandler;
			vpt.ViewportMouseUp -= ViewportMouseUpHandler;
			vpt.ViewportMouseMove -= ViewportMouseMoveHandler;
			vpt.ViewportMouseWheel -= ViewportMouseWheelHandler;
			vpt.ViewportMouseClick -= ViewportMouseClickHandler;
			vpt.ViewportMouseDoubleClick -= ViewportMouseDoubleClickHandler;
		}

		/// <summary>
		/// Only the panel's first child control is checked. When it is a ViewportEyeshot, its
		/// IsResized flag is set and the resize is left to it.
		/// </summary>
		private void panel_OnSizeChanged(object sender, EventArgs e)
		{
			if (panel.Controls.Count > 0)
			{
				Control viewport = panel.Controls[0];
				if (viewport is ElnoRa.Graphics.Viewports.ViewportEyeshot) { ((ElnoRa.Graphics.Viewports.ViewportEyeshot)viewport).IsResized = true; }
			}
		}

		#region IGraphicEvents Handlers

		/// <summary>
		/// Re-raised with this tab as sender, so subscribers see the tab, not the viewport, as the
		/// source.
		/// </summary>
		protected virtual void ViewportGotFocusHandler(object sender, ViewportEventArgs e) { if (ViewportGotFocus != null) { ViewportGotFocus(this, e); } }
		protected virtual void ViewportLostFocusHandler(object sender, ViewportEventArgs e) { if (ViewportLostFocus != null) { ViewportLostFocus(this, e); } }
		protected virtual void ViewportVisibleChangedHandler(object sender, ViewportEventArgs e) { if (ViewportVisibleChanged != null) { ViewportVisibleChanged(this, e); } }

		/// <summary>
		/// Unlike the other forwarders, this passes the viewport's original sender through.
		/// </summary>
		protected virtual void ViewportToolbarClickHandler(object sender, ViewportToolbarEventArgs e) { if (ViewportToolbarClick != null) { ViewportToolbarClick(sender, e); } }

		protected virtual void ViewportKeyDownHandler(object sender, ViewportKeyEventArgs e) { if (ViewportKeyDown != null) { ViewportKeyDown(this, e); } }
		protected virtual void ViewportKeyUpHandler(object sender, ViewportKeyEventArgs e) { if (ViewportKeyUp != null) { ViewportKeyUp(this, e); } }
		protected virtual void ViewportKeyPressHandler(object sender, ViewportKeyPressEventArgs e) { if (ViewportKeyPress != null) { ViewportKeyPress(this, e); } }

		/// <summary>
		/// The button-specific hook runs before the public event is raised. The comparison is by
		/// equality, so other buttons, or several pressed together, skip every hook and only raise
		/// the event.
		/// </summary>
		protected virtual void ViewportMouseDownHandler(object sender, ViewportMouseEventArgs e)
		{
			MouseButtons b = e.MouseEventArgs.Button;
			if (b == MouseButtons.Left) { ViewportLeftMouseDownHandler(sender, e); }
			else if (b == MouseButtons.Middle) { ViewportMiddleMouseDownHandler(sender, e); }
			else if (b == MouseButtons.Right) { ViewportRightMouseDownHandler(sender, e); }

			if (ViewportMouseDown != null) { ViewportMouseDown(this, e); }
		}

		/// <summary>
		/// Empty hooks that derived tabs override to react to a single button.
		/// </summary>
		protected virtual void ViewportLeftMouseDownHandler(object sender, ViewportMouseEventArgs e) { }
		protected virtual void ViewportMiddleMouseDownHandler(object sender, ViewportMouseEventArgs e) { }
		protected virtual void ViewportRightMouseDownHandler(object sender, ViewportMouseEventArgs e) { }

		protected virtual void ViewportMouseUpHandler(object sender, ViewportMouseEventArgs e)
		{
			MouseButtons b = e.MouseEventArgs.Button;
			if (b == MouseButtons.Left) { ViewportLeftMouseUpHandler(sender, e); }
			else if (b == MouseButtons.Middle) { ViewportMiddleMouseUpHandler(sender, e); }
			else if (b == MouseButtons.Right) { ViewportRightMouseUpHandler(sender, e); }

			if (ViewportMouseUp != null) { ViewportMouseUp(this, e); }
		}

		protected virtual void ViewportLeftMouseUpHandler(object sender, ViewportMouseEventArgs e) { }
		protected virtual void ViewportMiddleMouseUpHandler(object sender, ViewportMouseEventArgs e) { }
		protected virtual void ViewportRightMouseUpHandler(object sender, ViewportMouseEventArgs e) { }

		/// <summary>
		/// During a plain move Button is None, so the button hooks run only while a button is held
		/// down, for example during a drag.
		/// </summary>
		protected virtual void ViewportMouseMoveHandler(object sender, ViewportMouseEventArgs e)
		{
			MouseButtons b = e.MouseEventArgs.Button;
			if (b == MouseButtons.Left) { ViewportLeftMouseMoveHandler(sender, e); }
			else if (b == MouseButtons.Middle) { ViewportMiddleMouseMoveHandler(sender, e); }
			else if (b == MouseButtons.Right) { ViewportRightMouseMoveHandler(sender, e); }

			if (ViewportMouseMove != null) { ViewportMouseMove(this, e); }
		}

		protected virtual void ViewportLeftMouseMoveHandler(object sender, ViewportMouseEventArgs e) { }
		protected virtual void ViewportMiddleMouseMoveHandler(object sender, ViewportMouseEventArgs e) { }
		protected virtual void ViewportRightMouseMoveHandler(object sender, ViewportMouseEventArgs e) { }

		/// <summary>
		/// Wheel, click and double-click have no per-button hooks and are only forwarded.
		/// </summary>
		protected virtual void ViewportMouseWheelHandler(object sender, ViewportMouseEventArgs e) { if (ViewportMouseWheel != null) { ViewportMouseWheel(this, e); } }
		protected virtual void ViewportMouseClickHandler(object sender, ViewportMouseEventArgs e) { if (ViewportMouseClick != null) { ViewportMouseClick(this, e); } }
		protected virtual void ViewportMouseDoubleClickHandler(object sender, ViewportMouseEventArgs e) { if (ViewportMouseDoubleClick != null) { ViewportMouseDoubleClick(this, e); } }
		#endregion

		#endregion
	}
}
