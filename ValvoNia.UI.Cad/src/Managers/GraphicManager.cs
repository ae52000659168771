using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Options;
using ValvoNia.UI.Cad.Controls;
using ValvoNia.UI.Cad.Events;
using ValvoNia.UI.Cad.Viewports;
using ValvoNia.UI.Cad.Viewports.Tabs;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using ValvoNia.UI.Cad.Properties;

namespace ValvoNia.UI.Cad.Managers
{
	/// <summary>
	/// Manages the graphic tabs and viewports of a graphic control.
	/// </summary>
	/// <remarks>
	/// Use this class to create, find and close viewports and to forward their events.
	/// </remarks>
	public class GraphicManager : IDisposable, IGraphicEvents
	{
		#region Public Events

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

		public event ViewportEventHandler ModelerStarted;

		public event ViewportEventHandler ModelerCompleted;

		#endregion Public Events

		#region Internal Properties

		/// <summary>
		/// Gets the Current Manager Type.
		/// </summary>
		public ManagerType ManagerType => managerType;

		/// <summary>
		/// Gets the Current Control Type.
		/// </summary>
		public ControlType ControlType => controlType;

		internal GraphicControl Control => graphicControl;

		internal Dictionary<String, GraphicTab> Tabs { get => tabs; }

		internal GraphicsOptions GraphicsOptions => graphicControl?.GraphicsOptions;

		internal ControlOptions ControlOptions => graphicControl?.ControlOptions;

		internal Boolean IsActivated => isActivated;

		internal GraphicsData DataSource => dataSource;

		internal event DataSourceChangedEventHandler DataSourceChanged;

		#endregion Internal Properties

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the GraphicManager class.
		/// </summary>
		/// <param name="control">The graphic control that owns this manager.</param>
		/// <remarks>
		/// Use this constructor to create a GraphicManager assigned to the specified instance of the GraphicControl class.
		/// </remarks>
		public GraphicManager(GraphicControl control)
		{
			graphicControl = control;
			isActivated = false;

			managerType = ManagerType.Unknown;
			controlType = ControlType.Unknown;

			supportedViewports = new List<Tuple<DisplayType, ModellerType>>();

			tabs = new Dictionary<String, GraphicTab>();
		}

		#endregion Constructors

		#region Public Methods

		/// <summary>
		/// Destroys the object, releasing memory.
		/// </summary>
		public virtual void Dispose()
		{
			// Each tab is unsubscribed before it is disposed so no handler on this manager is left
			// attached to a disposed tab. After this the tabs field is null, and methods that read
			// it without a null check will throw.
			if ((tabs != null))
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

		public void SetDataSource(GraphicsData data)
		{
			dataSource = data;
			OnDataSourceChanged();
		}
		
		#endregion Public Methods

		#region Protected Methods

		protected internal void Activate(bool loadConfiguration = true)
		{
			// Activation needs at least one tab; with no tabs the call does nothing and the
			// manager stays inactive, so a later call after tabs are added still runs.
			if ((!isActivated) && (tabs.Count > 0))
			{
				isActivated = true;

				LoadDockElements(loadConfiguration);

				foreach (GraphicTab tab in tabs.Values)
					tab.Activate();

				graphicControl.UpdateMenuActivation();
			}
		}

		protected internal void Deactivate()
		{
			if (isActivated)
			{
				// The flag is cleared before the empty check, so a manager with no tabs still ends
				// up inactive even though its dock content is left in place.
				isActivated = false;

				if (tabs.Count <= 0)
					return;

				foreach (GraphicTab tab in tabs.Values)
					tab.Deactivate();

				// Tabs are deactivated before their dock elements are removed, the reverse of the
				// order used by Activate.
				UnloadDockElements();

				graphicControl.UpdateMenuActivation();
			}
		}

		protected internal virtual void LoadDockElements(bool loadConfiguration = true)
		{
			if ((graphicControl == null) || (graphicControl.FillDockSite == null))
				return;

			graphicControl.ClearDockContent();
			graphicControl.FillDockSite.Visible = true;

			DevComponents.DotNetBar.Bar bar = null;
			DocumentDockContainer dockContainer = null;
			string type_name = null;

			foreach (GraphicTab tab in tabs.Values)
			{
				// All tabs share the bar and dock container of the first tab in dictionary order;
				// the other tabs only add their panel and dock item to it.
				if ((bar == null))
				{
					bar = tab.GetBar();
					dockContainer = tab.GetDockContainer();
				}

				bar.Controls.Add(tab.GetPanel());
				bar.Items.Add(tab.GetDockItem());
			}

			if ((bar != null))
			{
				graphicControl.AddDockBar(bar, dockContainer);

				// The non-short-circuit & still evaluates both sides; either way the layout is
				// loaded only when a layout exists and the caller asked for it.
				if ((configuration != null) & loadConfiguration)
					graphicControl.FillDockSite.LoadLayout(configuration);

				// The layout is saved again right after loading, so the stored configuration
				// always matches what is now on screen, under an element named after the manager
				// type.
				type_name = Enum.GetName(typeof(ManagerType), ManagerType);
				XmlDocument layout = new XmlDocument();
				configuration = layout.CreateElement(type_name);
				graphicControl.FillDockSite.SaveLayout(configuration);
			}

			graphicControl.FillDockSite.RecalcLayout();
			graphicControl.Invalidate();
		}

		protected internal virtual void UnloadDockElements()
		{
			if ((graphicControl == null) || (graphicControl.FillDockSite == null))
				return;

			string type_name = null;

			try
			{
				// The layout is captured before the dock content is cleared, because after
				// clearing there would be nothing left to save.
				XmlDocument layout = new XmlDocument();

				type_name = Enum.GetName(typeof(ManagerType), ManagerType);
				configuration = layout.CreateElement(type_name);

				graphicControl.FillDockSite.SaveLayout(configuration);
			}
			catch
			{
				// If saving fails, the previous configuration may already have been replaced by
				// the new empty element, and the dock content is still cleared by the finally
				// block.
				return;
			}
			finally
			{
				graphicControl.ClearDockContent();
				graphicControl.FillDockSite.Visible = false;
			}
		}

		protected internal virtual void LoadConfiguration(GraphicManagerConfiguration configuration)
		{
			// An existing layout is never replaced; only the first configuration loaded into an
			// empty manager is kept.
			if ((this.configuration == null))
				this.configuration = configuration.Layout;
		}

		protected internal virtual GraphicManagerConfiguration GetConfiguration()
		{
			return new GraphicManagerConfiguration()
			{
				Type = ManagerType,
				Layout = this.configuration
			};
		}
		#region Tab Events Handler methods

		internal void HandleTabEvents(GraphicTab tab)
		{
			HandleTabControlEvents(tab);

			HandleTabMouseEvents(tab);

			HandleTabKeyboardEvents(tab);

			HandleTabModelerEvents(tab);
		}

		internal void UnhandleTabEvents(GraphicTab tab)
		{
			UnhandleTabControlEvents(tab);

			UnhandleTabMouseEvents(tab);

			UnhandleTabKeyboardEvents(tab);

			UnhandleTabModelerEvents(tab);
		}

		protected internal virtual void HandleTabControlEvents(GraphicTab tab)
		{
			// Subscription is skipped when there is no owning control; the matching Unhandle
			// methods use the same test, so adds and removes stay balanced only while the control
			// reference is unchanged.
			if (graphicControl != null)
			{
				tab.ViewportGotFocus += TabGotFocusHandler;

				tab.ViewportLostFocus += TabLostFocusHandler;

				tab.ViewportVisibleChanged += TabVisibleChangedHandler;

				tab.ViewportToolbarClick += TabToolbarClickHandler;
			}
		}

		protected internal virtual void UnhandleTabControlEvents(GraphicTab tab)
		{
			if (graphicControl != null)
			{
				tab.ViewportGotFocus -= TabGotFocusHandler;

				tab.ViewportLostFocus -= TabLostFocusHandler;

				tab.ViewportVisibleChanged -= TabVisibleChangedHandler;

				tab.ViewportToolbarClick -= TabToolbarClickHandler;
			}
		}

		protected internal virtual void HandleTabKeyboardEvents(GraphicTab tab)
		{
			if (graphicControl != null)
			{
				tab.ViewportKeyDown += TabKeyDownHandler;

				tab.ViewportKeyPress += TabKeyPressHandler;

				tab.ViewportKeyUp += TabKeyUpHandler;
			}
		}

		protected internal virtual void UnhandleTabKeyboardEvents(GraphicTab tab)
		{
			if (graphicControl != null)
			{
				tab.ViewportKeyDown -= TabKeyDownHandler;

				tab.ViewportKeyPress -= TabKeyPressHandler;

				tab.ViewportKeyUp -= TabKeyUpHandler;
			}
		}

		protected internal virtual void HandleTabMouseEvents(GraphicTab tab)
		{
			if (graphicControl != null)
			{
				tab.ViewportMouseDown += TabMouseDownHandler;

				tab.ViewportMouseUp += TabMouseUpHandler;

				tab.ViewportMouseMove += TabMouseMoveHandler;

				tab.ViewportMouseWheel += TabMouseWheelHandler;

				tab.ViewportMouseClick += TabMouseClickHandler;

				tab.ViewportMouseDoubleClick += TabMouseDoubleClickHandler;
			}
		}

		protected internal virtual void UnhandleTabMouseEvents(GraphicTab tab)
		{
			if (graphicControl != null)
			{
				tab.ViewportMouseDown -= TabMouseDownHandler;

				tab.ViewportMouseUp -= TabMouseUpHandler;

				tab.ViewportMouseMove -= TabMouseMoveHandler;

				tab.ViewportMouseWheel -= TabMouseWheelHandler;

				tab.ViewportMouseClick -= TabMouseClickHandler;

				tab.ViewportMouseDoubleClick -= TabMouseDoubleClickHandler;
			}
		}

		protected internal virtual void HandleTabModelerEvents(GraphicTab tab)
		{
			if (graphicControl != null)
			{
				tab.ModelerStarted += TabModelerStartedHandler;

				tab.ModelerCompleted += TabModelerCompletedHandler;
			}
		}

		protected internal virtual void UnhandleTabModelerEvents(GraphicTab tab)
		{
			if (graphicControl != null)
			{
				tab.ModelerStarted -= TabModelerStartedHandler;

				tab.ModelerCompleted -= TabModelerCompletedHandler;
			}
		}

		protected virtual void TabGotFocusHandler(Object sender, ViewportEventArgs e)
		{
			ViewportGotFocus?.Invoke(this, e);
		}

		protected virtual void TabLostFocusHandler(Object sender, ViewportEventArgs e)
		{
			ViewportLostFocus?.Invoke(this, e);
		}

		protected virtual void TabVisibleChangedHandler(Object sender, ViewportEventArgs e)
		{
			ViewportVisibleChanged?.Invoke(this, e);
		}

		protected virtual void TabToolbarClickHandler(Object sender, ViewportToolbarEventArgs e)
		{
			// This handler passes the original sender through, while every other forwarded event
			// reports this manager as its sender.
			ViewportToolbarClick?.Invoke(sender, e);
		}

		protected virtual void TabKeyDownHandler(Object sender, ViewportKeyEventArgs e)
		{
			ViewportKeyDown?.Invoke(this, e);
		}

		protected virtual void TabKeyUpHandler(Object sender, ViewportKeyEventArgs e)
		{
			ViewportKeyUp?.Invoke(this, e);
		}

		protected virtual void TabKeyPressHandler(Object sender, ViewportKeyPressEventArgs e)
		{
			ViewportKeyPress?.Invoke(this, e);
		}

		protected virtual void TabMouseDownHandler(Object sender, ViewportMouseEventArgs e)
		{
			// The button-specific hook runs before the general event is raised, so subclasses see
			// the press before outside subscribers. A press of any other button, such as XButton1,
			// only raises the general event.
			switch (e.MouseEventArgs.Button)
			{
				case MouseButtons.Right:
				TabRightMouseDownHandler(sender, e);
				break;

				case MouseButtons.Left:
				TabLeftMouseDownHandler(sender, e);
				break;

				case MouseButtons.Middle:
				TabMiddleMouseDownHandler(sender, e);
				break;
			}

			ViewportMouseDown?.Invoke(this, e);
		}

		protected virtual void TabLeftMouseDownHandler(Object sender, ViewportMouseEventArgs e)
		{
		}

		protected virtual void TabMiddleMouseDownHandler(Object sender, ViewportMouseEventArgs e)
		{
		}

		protected virtual void TabRightMouseDownHandler(Object sender, ViewportMouseEventArgs e)
		{
		}

		protected virtual void TabMouseUpHandler(Object sender, ViewportMouseEventArgs e)
		{
			switch (e.MouseEventArgs.Button)
			{
				case MouseButtons.Right:
				TabRightMouseUpHandler(sender, e);
				break;

				case MouseButtons.Left:
				TabLeftMouseUpHandler(sender, e);
				break;

				case MouseButtons.Middle:
				TabMiddleMouseUpHandler(sender, e);
				break;
			}

			ViewportMouseUp?.Invoke(this, e);
		}

		protected virtual void TabLeftMouseUpHandler(Object sender, ViewportMouseEventArgs e)
		{
		}

		protected virtual void TabMiddleMouseUpHandler(Object sender, ViewportMouseEventArgs e)
		{
		}

		protected virtual void TabRightMouseUpHandler(Object sender, ViewportMouseEventArgs e)
		{
		}

		protected virtual void TabMouseMoveHandler(Object sender, ViewportMouseEventArgs e)
		{
			// While moving with no button held, the button is None, so only the general move event
			// is raised.
			switch (e.MouseEventArgs.Button)
			{
				case MouseButtons.Right:
				TabRightMouseMoveHandler(sender, e);
				break;

				case MouseButtons.Left:
				TabLeftMouseMoveHandler(sender, e);
				break;

				case MouseButtons.Middle:
				TabMiddleMouseMoveHandler(sender, e);
				break;
			}

			ViewportMouseMove?.Invoke(this, e);
		}

		protected virtual void TabLeftMouseMoveHandler(Object sender, ViewportMouseEventArgs e)
		{
		}

		protected virtual void TabMiddleMouseMoveHandler(Object sender, ViewportMouseEventArgs e)
		{
		}

		protected virtual void TabRightMouseMoveHandler(Object sender, ViewportMouseEventArgs e)
		{
		}

		protected virtual void TabMouseWheelHandler(Object sender, ViewportMouseEventArgs e)
		{
			ViewportMouseWheel?.Invoke(this, e);
		}

		protected virtual void TabMouseClickHandler(Object sender, ViewportMouseEventArgs e)
		{
			ViewportMouseClick?.Invoke(this, e);
		}

		protected virtual void TabMouseDoubleClickHandler(Object sender, ViewportMouseEventArgs e)
		{
			ViewportMouseDoubleClick?.Invoke(this, e);
		}

		protected virtual void TabModelerStartedHandler(Object sender, ViewportEventArgs e)
		{
			ModelerStarted?.Invoke(this, e);
		}

		protected virtual void TabModelerCompletedHandler(Object sender, ViewportEventArgs e)
		{
			ModelerCompleted?.Invoke(this, e);
		}

		#endregion Tab Events Handler methods

		/// <summary>
		/// Create all supported 2D and 3D viewports on the control.
		/// </summary>
		public void CreateAllViewports()
		{
			// ModellerType.All combined with both display types asks for every supported kind;
			// nothing is added if IsSupported rejects the combination.
			CreateViewports(DisplayType.Display2D | DisplayType.Display3D, ModellerType.All, "");
		}

		/// <summary>
		/// Create all viewports of the specified type on the control.
		/// </summary>
		/// <remarks>
		/// Use this method to create viewports of the specified type.
		/// </remarks>
		public void CreateViewports(DisplayType displayType = DisplayType.Unknown, ModellerType modellerType = ModellerType.Unknown, String tabText = "")
		{
			if (IsSupported(displayType, modellerType))
				AddViewport(displayType, modellerType, tabText);
		}

		/// <summary>
		/// Creates a Viewport, controlled by this instance of GraphicManager. The viewport implementation is defined by the value returned from the overriden CreateViewport method.
		/// </summary>
		/// <param name="displayType">The viewport display type.</param>
		/// <param name="modellerType">The viewport modeller type.</param>
		/// <param name="tabText">The tab label text.</param>
		public void AddViewport(DisplayType displayType = DisplayType.Unknown, ModellerType modellerType = ModellerType.Unknown, String tabText = "")
		{
			DisplayType tab_display_type = DisplayType.Unknown;

			// A manager with no supported viewport types, or one asked for an unsupported
			// combination, throws rather than returning quietly.
			if (((supportedViewports != null)) && (supportedViewports.Count > 0))
			{
				if (IsSupported(displayType, modellerType))
				{
					// The base CreateViewport returns null, so a manager that does not override it
					// adds nothing and does not throw.
					IGraphicViewport viewport = CreateViewport(displayType, modellerType, "");
					if ((viewport == null))
						return;

					if ((ControlOptions != null))
					{
						// Options are created only for a viewport name that has none yet; options
						// already stored under that name are kept.
						if ((ControlOptions[viewport.Name] == null))
						{
							ViewportOptions options = null;

							if ((GraphicsOptions[KeyList.Value16] != null))
							{
								// Only View2D picks the 2D defaults; any other display type,
								// including a combined or Unknown value, gets the 3D defaults.
								if (displayType == DisplayType.Display2D)
								{
									ViewportOptions dt_options = GraphicsOptions[KeyList.Value16][KeyList.Value17];
									options = dt_options?.Clone() as ViewportOptions;
								}
								else
								{
									ViewportOptions dt_options = GraphicsOptions[KeyList.Value16][KeyList.Value18];
									options = dt_options?.Clone() as ViewportOptions;
								}

								// If the selected default options are missing, options is null
								// here and setting Name throws.
								options.Name = viewport.Name;
							}

							// When no defaults exist at all, new options are built from the
							// viewport name and the requested display type.
							if ((options == null))
								options = new ViewportOptions(viewport.Name, displayType);

							ControlOptions[viewport.Name] = options;
						}
					}

					viewport.InitializeViewport();

					if ((tabs != null))
					{
						// Only the last tab in the loop decides the result: if it is 3D the new
						// viewport goes into a 3D tab, otherwise it goes into a tab of the
						// viewport's own type. With no tabs, the type stays Unknown.
						foreach (GraphicTab tab in tabs.Values)
						{
							if (tab.Type == DisplayType.Display3D)
								tab_display_type = tab.Type;
							else
								tab_display_type = viewport.DisplayType;
						}
					}
					else
					{
						// This branch runs only when tabs is null; then the viewport type is used
						// only if no display type was requested.
						if (displayType == DisplayType.Unknown)
							tab_display_type = viewport.DisplayType;
					}

					// tabText is passed as the tab name, not the label. An Unknown or combined
					// display type makes AddGraphicTab return null, and the created viewport is
					// then dropped.
					GraphicTab gt = AddGraphicTab(tab_display_type, tabText);
					if ((gt == null))
						return;

					gt.AddViewport(viewport);
					return;
				}
			}

			throw new ArgumentException(Resources.String1159);
		}

		/// <summary>
		/// Closes all instantiated Viewports controlled by this instance of GraphicManager.
		/// </summary>
		public void CloseAllViewports()
		{
			// ModellerType.Default is used here, while CloseViewports itself defaults to All.
			CloseViewports(DisplayType.Display2D | DisplayType.Display3D, ModellerType.Default);
		}

		/// <summary>
		/// Removes Viewports with the specified type controlled by this instance of GraphicManager.
		/// </summary>
		/// <param name="displayType">The viewport display type.</param>
		/// <param name="modellerType">The viewport modeller type.</param>
		public void CloseViewports(DisplayType displayType = DisplayType.Display2D | DisplayType.Display3D, ModellerType modellerType = ModellerType.All)
		{
			if ((tabs != null))
			{
				// The tabs are copied first because emptied tabs are removed from the dictionary
				// inside the loop, which would otherwise break the enumeration.
				List<GraphicTab> closeTabs = new List<GraphicTab>();

				foreach (GraphicTab tab in tabs.Values)
					closeTabs.Add(tab);

				foreach (GraphicTab tab in closeTabs)
				{
					List<IGraphicViewport> viewports = tab.Viewports;
					if ((viewports == null) || (viewports.Count <= 0))
						continue;

					foreach (IGraphicViewport viewport in viewports)
					{
						// A viewport matches when all of its flags are inside the requested mask.
						// An Unknown mask counts as a wildcard for that filter.
						if ((viewport.Modeller & modellerType) != viewport.Modeller)
						{
							if (modellerType != ModellerType.Unknown)
								continue;
						}

						if ((viewport.DisplayType & displayType) != viewport.DisplayType)
						{
							if (displayType != DisplayType.Unknown)
								continue;
						}

						// The viewport is removed from the list that is being enumerated; this
						// depends on tab.Viewports returning a separate copy.
						tab.RemoveViewport(viewport);

						// A tab that becomes empty is taken out of the dictionary, unsubscribed
						// and disposed straight away.
						if ((tab.Viewports == null) || (tab.Viewports.Count == 0))
						{
							tabs.Remove(tab.Name);
							UnhandleTabEvents(tab);
							tab.Dispose();
						}
					}
				}
			}
		}

		/// <summary>
		/// Controls Add a new instance of an <see cref="GraphicTab"/> control to the viewport.
		/// </summary>
		/// <param name="displayType">The <see cref="DevComponents.DotNetBar.DockItem"/> tab display type.</param>
		/// <param name="tabName">The tab name.</param>
		/// <param name="tabText">The tab text.</param>
		/// <returns>A <see cref="GraphicTab"/> instance.</returns>
		/// <remarks>
		/// Use this method to add a new tabs to the control.
		/// Use the CloseViewports method to close the tabs.
		/// </remarks>
		public GraphicTab AddGraphicTab(DisplayType displayType, String tabName = "", String tabText = "")
		{
			GraphicTab tab = null;

			// Only the exact values View2D and View3D create a tab; combined or Unknown values
			// return null.
			switch (displayType)
			{
				case DisplayType.Display2D:
				tab = new GraphicTab2D(this, tabName);
				break;

				case DisplayType.Display3D:
				tab = new GraphicTab3D(this, tabName);
				break;
			}

			if ((tab != null))
			{
				if ((!string.IsNullOrEmpty(tabText)))
					tab.Text = tabText;

				// Unnamed tabs get the current tab count as a suffix, for example a third tab gets
				// a name ending in 2. After a removal that name can repeat, so the existing tab is
				// returned instead of a new one.
				if ((string.IsNullOrEmpty(tabName)))
				{
					if ((!string.IsNullOrEmpty(tab.Name)))
						tab.Name = tab.Name + tabs.Count.ToString();
				}

				// When the name already exists, the existing tab is returned and the newly built
				// one is dropped without being disposed.
				if ((tabs.ContainsKey(tab.Name)))
					tab = tabs[tab.Name];
				else
					AddGraphicTab(tab);

				return tab;
			}

			return null;
		}

		/// <summary>
		/// Adds a new instance of an <see cref="GraphicTab"/> control to the viewport.
		/// </summary>
		/// <param name="tab">The <see cref="GraphicTab"/> instance.</param>
		public void AddGraphicTab(GraphicTab tab)
		{
			if ((tab == null))
				throw new ArgumentNullException(Resources.String467);

			// Events are subscribed before the tab is added, and duplicate names throw, so every
			// tab in the dictionary is subscribed exactly once.
			if ((!tabs.ContainsKey(tab.Name)))
			{
				HandleTabEvents(tab);

				tabs.Add(tab.Name, tab);
			}
			else
				throw new ArgumentException(Resources.String456);
		}

		/// <summary>
		/// Checks if there are Viewports with the specified type controlled by this instance of GraphicManager.
		/// </summary>
		/// <param name="displayType">The viewport display type.</param>
		/// <param name="modellerType">The viewport modeller type.</param>
		/// <returns>True if the type is supported by this instance of GraphicManager, false otherwise.</returns>
		public bool IsSupported(DisplayType displayType = DisplayType.Unknown, ModellerType modellerType = ModellerType.Unknown)
		{
			bool isSupported = false;

			if ((supportedViewports != null) && (supportedViewports.Count > 0))
			{
				foreach (Tuple<DisplayType, ModellerType> viewport in supportedViewports)
				{
					// Every display flag of the entry must be in the request, but the modeller
					// request must be contained in the entry's modeller flags, so the two checks
					// point in opposite directions. Unknown never matches either check.
					if ((displayType & viewport.Item1) != viewport.Item1)
						continue;

					if ((displayType == DisplayType.Unknown))
						continue;

					if ((modellerType & viewport.Item2) != modellerType)
						continue;

					if ((modellerType == ModellerType.Unknown))
						continue;

					isSupported = true;
					break;
				}
			}

			return isSupported;

		}

		/// <summary>
		/// Gets all Viewports controlled by this instance of GraphicManager.
		/// </summary>
		/// <returns>The viewports, or null if there are none.</returns>
		public List<IGraphicViewport> GetAllViewports()
		{
			List<IGraphicViewport> result = new List<IGraphicViewport>();

			if (tabs != null && tabs.Count > 0)
			{
				foreach (var tab in tabs.Values)
				{
					var viewports = tab.Viewports;
					if ((viewports != null) && (viewports.Count > 0))
					{
						foreach (var viewport in viewports)
							result.Add(viewport);
					}
				}
			}

			// An empty result is returned as null, not as an empty list, so callers must check for
			// null. The other list getters below work the same way.
			if (result.Count > 0)
				return result;

			return null;
		}

		/// <summary>
		/// Gets the current activated Viewport controlled by this instance of GraphicManager.
		/// </summary>
		/// <returns>The activated viewport, or null if there is none.</returns>
		public IGraphicViewport GetActivatedViewport()
		{
			if (tabs != null && tabs.Count > 0)
			{
				foreach (var tab in tabs.Values)
				{
					var viewports = tab.Viewports;
					if ((viewports != null) && (viewports.Count > 0))
					{
						foreach (var viewport in viewports)
						{
							if (viewport.IsActivated)
								return viewport;
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Gets a Viewport by name, if exists. Returns null otherwise.
		/// </summary>
		/// <param name="name">The viewport name.</param>
		/// <returns>The viewport, or null if not found.</returns>
		public IGraphicViewport GetViewportByName(String name)
		{
			if (tabs != null && tabs.Count > 0)
			{
				foreach (var tab in tabs.Values)
				{
					var viewport = tab.GetViewport(name);
					if ((viewport != null))
						return viewport;
				}
			}

			return null;
		}

		/// <summary>
		/// Gets all Viewports with the provided display type controlled by this instance of GraphicManager.
		/// </summary>
		/// <param name="type">The viewport display type.</param>
		/// <returns>The viewports, or null if there are none.</returns>
		public List<IGraphicViewport> GetViewportsByDisplayType(DisplayType type)
		{
			List<IGraphicViewport> result = new List<IGraphicViewport>();

			if (tabs != null && tabs.Count > 0)
			{
				foreach (var tab in tabs.Values)
				{
					var viewports = tab.GetViewports(type);
					if ((viewports != null) && (viewports.Count > 0))
					{
						foreach (var viewport in viewports)
							result.Add(viewport);
					}
				}
			}

			if (result.Count > 0)
				return result;

			return null;
		}

		/// <summary>
		/// Gets all Viewports with the provided modeller type controlled by this instance of GraphicManager.
		/// </summary>
		/// <param name="type">The viewport modeller type.</param>
		/// <returns>The viewports, or null if there are none.</returns>
		public List<IGraphicViewport> GetViewportsByModellerType(ModellerType type)
		{
			List<IGraphicViewport> result = new List<IGraphicViewport>();

			if (tabs != null && tabs.Count > 0)
			{
				foreach (var tab in tabs.Values)
				{
					var viewports = tab.GetViewports(type);
					if ((viewports != null) && (viewports.Count > 0))
					{
						foreach (var viewport in viewports)
							result.Add(viewport);
					}
				}
			}

			if (result.Count > 0)
				return result;

			return null;
		}

		/// <summary>
		/// Gets a Viewport by type, if exists. Returns null otherwise.
		/// </summary>
		/// <param name="displayType">The viewport display type.</param>
		/// <param name="modellerType">The viewport modeller type.</param>
		/// <returns>The viewport, or null if not found.</returns>
		public IGraphicViewport GetViewportByType(DisplayType displayType = DisplayType.Unknown, ModellerType modellerType = ModellerType.Unknown)
		{
			if (tabs != null && tabs.Count > 0)
			{
				foreach (var tab in tabs.Values)
				{
					var viewport = tab.GetViewport(displayType, modellerType);
					if ((viewport != null))
						return viewport;
				}
			}

			return null;
		}

		/// <summary>
		/// Gets a Tab by name, if exists. Returns null otherwise.
		/// </summary>
		/// <param name="name">The tab name.</param>
		/// <returns>The tab, or null if not found.</returns>
		public GraphicTab GetTabByName(String name)
		{
			if (tabs != null && tabs.Count > 0)
			{
				// A null name passed to ContainsKey throws ArgumentNullException whenever there is
				// at least one tab.
				if (tabs.ContainsKey(name))
					return tabs[name];
			}

			return null;
		}

		/// <summary>
		/// Gets all Tabs by display type controlled by this instance of GraphicManager.
		/// </summary>
		/// <param name="type">The tab display type.</param>
		/// <returns>The tabs, or null if there are none.</returns>
		public List<GraphicTab> GetTabByDisplayType(DisplayType type)
		{
			List<GraphicTab> result = new List<GraphicTab>();

			if (tabs != null && tabs.Count > 0)
			{
				foreach (var tab in tabs.Values)
				{
					if (tab.Type == type)
						result.Add(tab);
				}
			}

			if (result.Count > 0)
				return result;

			return null;
		}

		/// <summary>
		/// Select a specific Viewport as current Viewport.
		/// </summary>
		/// <param name="viewport">The viewport to select.</param>
		/// <returns>True if the viewport was selected, false otherwise.</returns>
		protected internal virtual bool SelectViewport(IGraphicViewport viewport)
		{
			// The base class selects nothing and always returns false; subclasses supply the
			// behaviour.
			return false;
		}

		/// <summary>
		/// Creates a Viewport, controlled by this instance of GraphicManager. The viewport implementation is defined by this method.
		/// </summary>
		/// <param name="displayType">The viewport display type.</param>
		/// <param name="modellerType">The viewport modeller type.</param>
		/// <param name="name">The new object viewport name.</param>
		/// <returns>The created viewport, or null.</returns>
		/// <remarks>
		/// Use this method to create a new instance of any valid IGraphicViewport control controlled by this instance of GraphicManager.
		/// </remarks>
		protected internal virtual IGraphicViewport CreateViewport(DisplayType displayType = DisplayType.Unknown, ModellerType modellerType = ModellerType.Default, String name = "")
		{
			return null;
		}

		/// <summary>
		/// Gets the default viewport type for the specified tab.
		/// </summary>
		protected internal virtual Tuple<DisplayType, ModellerType> GetDefaultViewport(GraphicTab tab)
		{
			// The base class has no default viewport type and returns null.
			return null;
		}

		private void OnDataSourceChanged()
		{
			if (DataSourceChanged != null)
			{
				DataSourceChanged(this, new DataSourceChangedEventArgs(dataSource));
			}
		}
		#endregion Protected Methods
		#region Variables Declaration

		/// <summary>
		/// Identifies the Cad Viewer Manager.
		/// </summary>
		protected ManagerType managerType;

		/// <summary>
		/// Identifies the Cad Viewer Control.
		/// </summary>
		protected ControlType controlType;

		/// <summary>
		/// Identifies the Cad Viewer Control instance that owns this Cad Viewer Manager instance.
		/// </summary>
		private GraphicControl graphicControl;

		/// <summary>
		/// Identifies the dataSource.
		/// </summary>
		protected GraphicsData dataSource;

		/// <summary>
		/// Identifies the saved dock layout.
		/// </summary>
		protected XmlElement configuration;

		/// <summary>
		/// Identifies the supported viewports.
		/// </summary>
		protected List<Tuple<DisplayType, ModellerType>> supportedViewports;

		/// <summary>
		/// Identifies the current tabs.
		/// </summary>
		protected Dictionary<String, GraphicTab> tabs;

		/// <summary>
		/// Changed only by Activate and Deactivate, which use it to prevent doing the same work
		/// twice.
		/// </summary>
		protected Boolean isActivated;

		#endregion Variables Declaration
	}
}
