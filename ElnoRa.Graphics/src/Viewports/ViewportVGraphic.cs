/*
 * Implements a Windows Forms viewport control that shows a graphics object inside a tab panel and
 * passes the control's input on as viewport events. A GraphicManager is given to the constructor,
 * and SetTab links the viewport to the manager of a tab. That manager's GraphicsChanged event
 * flows through UpdateViewport(GraphicsObject) into SetGraphics and then into the virtual
 * UpdateViewport(bool, bool), which derived classes fill in. InitializeViewport must run once
 * before the viewport refreshes or updates. A small modeler status machine (Waiting, Initializing,
 * Modeling, Completed) is shared with modeling code that polls IsAborting. The background colour
 * is written to the local ini file as a BGR hex string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ElnoRa.Graphics.Engines;
using ElnoRa.Graphics.Supervisor;
using ValvoNia.Base.Ini;
using ElnoRa.Graphics;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using Jalvavel.Graphics.Items;
using ValvoNia.Base;
using ElnoRa.Graphics.Drafter;

namespace ElnoRa.Graphics.Viewports
{
    public abstract class ViewportVGraphic : VGraphicEngine, IGraphicViewport, IGraphicModeler
    {
        #region Fields
        /// <summary>
        /// Holds the last object passed to SetGraphics. The base ClearViewport does not reset it.
        /// </summary>
        protected GraphicsObject graphics = null;
        /// <summary>
        /// Manager passed to the constructor. StartModeler uses it to mark this viewport active. It
        /// can differ from the tab's manager, whose GraphicsChanged event is subscribed instead.
        /// </summary>
        protected GraphicManager manager;
        protected GraphicTab tab;

        protected ViewportType type;
        protected DisplayType displayType;
        protected DataType dataType;
        protected EngineType engineType;
        protected ViewportLayoutType layoutType;

        protected string name;

        /// <summary>
        /// Set once by InitializeViewport. RefreshViewport and UpdateViewport(GraphicsObject) do
        /// nothing until it is true.
        /// </summary>
        protected bool isInitialized;
        protected bool isActivated = false;

        /// <summary>
        /// Starts at Waiting. Every other value makes IsModeling true until ResetModeler restores
        /// Waiting.
        /// </summary>
        protected ModelerStatus status = ModelerStatus.Waiting;
        protected bool isAborting = false;
        
        protected Color backgroundColor;
        /// <summary>
        /// View list built by SetViewportLayout and indexed by GetViewType. It stays null until
        /// InitializeViewport runs.
        /// </summary>
        protected List<ViewType> views;
        #endregion


        #region Properties
        public System.Windows.Forms.Control Control { get { return this; } }
        public ViewportType Type { get { return type; } }
        public DisplayType DisplayType { get { return displayType; } }
        public DataType DataType { get { return dataType; } }
        public EngineType EngineType { get { return engineType; } }
        public ViewportLayoutType LayoutType { get { return layoutType; } }
        public bool IsInitialized { get { return isInitialized; } }

        public string Name
        {
            // Falls back to the enum member name when no name was given. For example, an empty
            // name with type Unknown yields "Unknown".
            get { return (string.IsNullOrEmpty(name) ? Enum.GetName(typeof(ViewportType), type) : name); }
        }

        public bool IsVisible { get { return Visible; } }
        public bool IsActivated { get { return isActivated; } }
        public GraphicTab Tab { get { return tab; } }
        public GraphicsObject Graphics { get { return graphics; } }

       
        public ModelerStatus Status { get { return status; } }
        public bool IsAborting { get { return isAborting; } }
        /// <summary>
        /// True for Initializing, Modeling and Completed alike.
        /// </summary>
        public bool IsModeling { get { return (status != ModelerStatus.Waiting ? true : false); } }
        internal GraphicManager Manager { get { return manager; } }
        #endregion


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
        #endregion


        #region Methods
        /// <summary>
        /// Only stores defaults. Layout, control style and event hooks are deferred to
        /// InitializeViewport, so a viewport built but never initialized ignores refresh and update
        /// calls.
        /// </summary>
        public ViewportVGraphic(GraphicManager manager, string name = "")
            : base()
        {
            this.engineType = EngineType.VGraphic;
            this.type = ViewportType.Unknown;
            this.dataType = DataType.Unknown;
            this.displayType = DisplayType.DisplayAll;

            this.manager = manager;
            this.layoutType = ViewportLayoutType.None;
            this.name = name;
        }


        public void InitializeViewport()
        {
            // The guard makes repeated calls harmless and prevents handlers from being subscribed
            // twice.
            if (!isInitialized)
            {
                SetViewportLayout();

                Dock = DockStyle.Fill;
                // Set before HandleEvents hooks VisibleChanged, so this change raises no
                // ViewportVisibleChanged.
                Visible = false;
                Margin = new System.Windows.Forms.Padding(0);
                Padding = new System.Windows.Forms.Padding(0);

                HandleEvents();
                // Runs while isInitialized is still false, so its final RefreshViewport is skipped
                // during initialization.
                UpdateControlStyle();

                isInitialized = true;
            }
        }


        public void RefreshViewport(bool zoomFit = false)
        {
            // Created means the window handle exists. Refreshing before then, or before
            // initialization, is skipped.
            if ((Created) && (isInitialized))
            {
                Refresh();
            }
        }


        public virtual void ClearViewport(bool clearModel = false)
        {
            // The base version only repaints. Derived classes may also drop the model when
            // clearModel is true.
            try
            {
                RefreshViewport(false);
            }
            catch{}
        }


        public void ShowViewport()
        {
            if (tab != null)
            {
                Control panel = tab.GetPanel();

                if (panel != null)
                {
                    // When the viewport is already visible, the panel is not touched again, so the
                    // control is never added twice.
                    if (!Visible)
                    {
                        if (!panel.Visible)
                            panel.Parent.Visible = true;
                        panel.Controls.Add(this);
                        // Adding to the panel comes first, so the VisibleChanged raised here
                        // reaches subscribers with the control already parented.
                        Visible = true;
                    }
                }
            }
        }


        public void HideViewport()
        {
            if (tab != null)
            {
                Control panel = tab.GetPanel();

                if (panel != null)
                {
                    // Visible reads false while any parent is hidden, so the control can be
                    // invisible yet still sit in the panel. The else branch removes it in that
                    // case.
                    if (Visible)
                    {
                        // Cleared before removal so the viewport does not keep old content while
                        // detached.
                        ClearViewport();
                        panel.Controls.Remove(this);
                        Visible = false;
                    }
                    else
                    {
                        if ((panel.Controls.Contains(this)))
                        {
                            panel.Controls.Remove(this);
                            Visible = false;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Each call unsubscribes from the previous tab's manager and subscribes to the new one.
        /// Dispose unhooks the manager of the current tab.
        /// </summary>
        public void SetTab(GraphicTab tab)
        {
            // Must run while this.tab still refers to the old tab, or the old manager keeps a
            // handler pointing at this viewport.
            UnhandleManagerEvents();
            this.tab = tab;
            HandleManagerEvents();            
        }


        public virtual void SetDefaultView(int vptIndex) { }


        public ViewType GetViewType(int vptIndex)
        {
            // vptIndex must not be negative: -1 passes the count check and the list indexer then
            // throws. With the single layout, index 0 gives None and index 1 falls through to
            // None.
            if (views != null && views.Count > vptIndex)
                return views[vptIndex];

            return ViewType.None;
        }


        public bool CanRotate(int vptIndex)
        {
            return false;
        }


        public int GetActiveView()
        {
            return 0;
        }   


        public IGraphicModeler GetModeler()
        {
            return this;
        }
        

        public void SetFocus()
        {
            Focus();
        }


        public ViewportEventArgs GetEventArgs()
        {
            // Builds a new snapshot on each call. Subscribers receive the viewport, its tab and
            // its manager context together.
            ViewportEventArgs args = new ViewportEventArgs();

            args.ActiveViewport = this;

            args.DisplayType = displayType;
            // Carries the raw name field, which can be empty, rather than the Name fallback.
            args.ViewportName = name;
            args.ViewportType = type;

            if (tab != null)
            {
                args.TabName = tab.Name;
                args.TabType = tab.Type;
            }

            if (manager != null)
            {
                args.ManagerType = manager.ManagerType;
                args.ControlType = manager.ControlType;
            }

            return args;
        }
       

        public void UpdateViewport(GraphicsObject graphics)
        {
            if (isInitialized)
            {
                // A hidden viewport clears instead of storing new graphics. Graphics sent while
                // hidden are dropped and must be sent again after ShowViewport.
                if (Visible)
                {
                    if (graphics != null)
                        SetGraphics(graphics);
                    else
                        ClearViewport();
                }
                else
                    ClearViewport();
            }
        }


        public virtual void SetGraphics(GraphicsObject graphics, bool update = true)
        {
            // With update false the object is only stored, so a caller can set graphics and
            // trigger one later UpdateViewport itself.
            this.graphics = graphics;

            if (update)
                UpdateViewport();
        }


        /// <summary>
        /// Base version is empty. Subclasses do the actual drawing; force and fullUpdate are only
        /// passed through to them.
        /// </summary>
        public virtual void UpdateViewport(bool force = false, bool fullUpdate = true)
        {
        }

        #region Modeler
        public void StartModeler()
        {
            // Moves from Waiting to Initializing. From here on, IsModeling reports true.
            status = ModelerStatus.Initializing;

            ClearViewport();
            // Requires manager and its Control to be set. The viewport is named through Name, so
            // an unnamed viewport is found by its type name.
            manager.Control.SetActiveViewport(Name);
        }


        public void EndModeler()
        {
            // Completed is replaced at once by Waiting in ResetModeler, so other code polling
            // Status on this thread does not see Completed.
            status = ModelerStatus.Completed;
            ResetModeler();
        }


        public void RunModeler()
        {
            status = ModelerStatus.Modeling;
        }


        public void AbortModeler()
        {
            try
            {
                // Nothing to abort while Waiting. The flag is then only reset below.
                if (IsModeling)
                {
                    isAborting = true;

                    // Pumps the message queue so the modeling code keeps running on this thread,
                    // sees IsAborting and calls EndModeler or ResetModeler. That call brings
                    // status back to Waiting and ends the loop.
                    while (status != ModelerStatus.Waiting)
                        Application.DoEvents();
                }
            }
            catch { }
            // Runs whether the wait ended normally or threw, so the abort flag never stays set.
            isAborting = false;
        }


        public void ResetModeler()
        {
            isAborting = false;
            status = ModelerStatus.Waiting;
        }


        public virtual void SelectItem(Item item) { }
        public virtual void SelectItems(List<Item> items) { }
        public virtual void UnselectItems() { }


        public void CopyToClipboard(Size size)
        {                        
            // A zero or negative width or height copies nothing and leaves the clipboard
            // unchanged.
            if (size.Width > 0)
            {
                if (size.Height > 0)
                {
                    using (Bitmap bitmap = new Bitmap(size.Width, size.Height))
                    {
                        // Renders the control into the requested size, which need not match the
                        // control's own size.
                        DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));

                        // The bitmap is disposed right after this call, so the clipboard must hold
                        // its own copy. As with any Windows Forms clipboard access, the call needs
                        // an STA thread.
                        Clipboard.SetImage(bitmap);
                    }
                }
            }
        }
        #endregion


        public void UpdateConfigFile()
        {
            try
            {
                IniFile ini = new IniFile();

                // When the ini file cannot be opened, nothing is read or written.
                if (ini.Open(ValvoNia.Base.Variables.LocalIniFile))
                {
                    Dictionary<string, string> colors = GetBGRColors(ini);

                    // The file is written only when the stored value differs from the current
                    // background colour.
                    if (ReadBGRColors(colors))
                        SaveBGRColors(ini, colors);
                }
            }
            catch { }
        }


        protected string GetBGRColor(Color color)
        {
            // Bytes are written in blue, green, red order. For example, R=255, G=128, B=0 gives
            // "00" + "80" + "FF" = "0080FF".
            return string.Empty +
                GetHexColor(color.B) +
                GetHexColor(color.G) +
                GetHexColor(color.R);
        }


        protected string GetHexColor(byte color)
        {
            string text = color.ToString("X").ToUpperInvariant();

            // Pads one-digit values so each channel is always two characters, for example 10
            // becomes "A" and then "0A".
            if (text.Length < 2)
                text = "0" + text;

            return text;
        }


        protected override void Dispose(bool disposing)
        {
            // Unhooks the static SoftStyleChanged and the tab manager's GraphicsChanged. Without
            // this they would keep a reference to the disposed control and keep calling into it.
            UnhandleEvents();
            base.Dispose(disposing);
        }
        #endregion


        #region Protected Methods
        protected virtual void UpdateControlStyle()
        {
            // Takes the background from the shared UI colour table, so a style change also changes
            // what gets saved.
            backgroundColor = ValvoNia.UI.Variables.ColorTable.TabControl.Default.BottomBackground.End;

            UpdateConfigFile();

            if (isInitialized)
                RefreshViewport();
        }


        protected virtual Dictionary<string, string> GetBGRColors(IniFile iniFile)
        {
            Dictionary<string, string> colors = new Dictionary<string, string>();
            
            // A missing key comes back as an empty string. That never equals a six-digit colour,
            // so the first run always saves.
            if(iniFile != null)
                colors.Add("BackgroundColorGdi", iniFile.GetString("Graphics", "BackgroundColorGdi", string.Empty));
            
            return colors;
        }


        protected virtual bool ReadBGRColors(Dictionary<string, string> colors)
        {
            bool isChanged = false;

            if (colors != null && colors.Count > 0)
            {
                // Rewrites the dictionary in place. The true result tells UpdateConfigFile to save
                // it. Overrides can add more keys the same way.
                if (colors.ContainsKey("BackgroundColorGdi") && colors["BackgroundColorGdi"] != GetBGRColor(backgroundColor))
                {
                    isChanged = true;
                    colors["BackgroundColorGdi"] = GetBGRColor(backgroundColor);
                }
            }
            return isChanged;
        }


        protected virtual void SaveBGRColors(IniFile iniFile, Dictionary<string, string> colors)
        {
            if (iniFile != null)
            {
                if (colors != null && colors.Count > 0)
                {
                    if (colors.ContainsKey("BackgroundColorGdi"))
                        iniFile.SetString("Graphics", "BackgroundColorGdi", colors["BackgroundColorGdi"]);
                    // Saves whenever the dictionary has entries, even when the background key is
                    // absent.
                    iniFile.Save();
                }
            }
        }


        protected virtual void SetViewportLayout()
        {
            // Each call builds a new list, so overrides that add views must call this base method
            // or create views themselves.
            views = new List<ViewType>();
            SetSingleViewportLayout();
        }


        protected virtual void SetSingleViewportLayout()
        {
            views.Add(ViewType.None);
        }

        #region Events
        protected virtual void HandleEvents()
        {
            // Manager events are not hooked here. SetTab hooks them, because they depend on which
            // tab is set.
            HandleControlEvents();
            HandleMouseEvents();
            HandleKeyboardEvents();
        }


        protected virtual void UnhandleEvents()
        {
            UnhandleControlEvents();
            UnhandleManagerEvents();
            UnhandleMouseEvents();
            UnhandleKeyboardEvents();
        }        


        protected virtual void HandleControlEvents()
        {
            // Static event shared by all viewports. Each instance must remove its handler in
            // Dispose.
            ValvoNia.UI.Variables.SoftStyleChanged += ViewportSoftStyleChangedHandler;
            VisibleChanged += ViewportVisibleChangedHandler;            
            LostFocus += ViewportLostFocusHandler;
            GotFocus += ViewportGotFocusHandler;
        }


        protected virtual void UnhandleControlEvents()
        {
            ValvoNia.UI.Variables.SoftStyleChanged -= ViewportSoftStyleChangedHandler;
            VisibleChanged -= ViewportVisibleChangedHandler;            
            LostFocus -= ViewportLostFocusHandler;
            GotFocus -= ViewportGotFocusHandler;
        }


        protected virtual void HandleKeyboardEvents()
        {
            KeyDown += ViewportKeyDownHandler;
            KeyUp += ViewportKeyUpHandler;
            KeyPress += ViewportKeyPressHandler;
        }


        protected virtual void UnhandleKeyboardEvents()
        {
            KeyDown -= ViewportKeyDownHandler;
            KeyUp -= ViewportKeyUpHandler;
            KeyPress -= ViewportKeyPressHandler;
        }


        protected virtual void HandleMouseEvents()
        {
            MouseDown += ViewportMouseDownHandler;
            MouseUp += ViewportMouseUpHandler;
            MouseMove += ViewportMouseMoveHandler;
            MouseWheel += ViewportMouseWheelHandler;
            MouseClick += ViewportMouseClickHandler;
            MouseDoubleClick += ViewportMouseDoubleClickHandler;
        }


        protected virtual void UnhandleMouseEvents()
        {
            MouseDown -= ViewportMouseDownHandler;
            MouseUp -= ViewportMouseUpHandler;
            MouseMove -= ViewportMouseMoveHandler;
            MouseWheel -= ViewportMouseWheelHandler;
            MouseClick -= ViewportMouseClickHandler;
            MouseDoubleClick -= ViewportMouseDoubleClickHandler;
        }


        protected virtual void HandleManagerEvents()
        {
            // No tab or no manager means no subscription. The matching unhook below checks the
            // same conditions.
            if (tab != null)
                if (tab.Manager != null)
                {
                    tab.Manager.GraphicsChanged += ManagerGraphicsChanged;
                }
        }


        protected virtual void UnhandleManagerEvents()
        {
            if(tab != null)
                if(tab.Manager != null)
                {
                    tab.Manager.GraphicsChanged -= ManagerGraphicsChanged;
                }
        }
        #endregion


        #region Eventos
        protected virtual void ViewportSoftStyleChangedHandler(object sender, EventArgs e)
        {
            UpdateControlStyle();
        }


        protected virtual void ManagerGraphicsChanged(object sender, GraphicsChangedEventArgs e)
        {            
            // Routes manager updates through the visibility check, so hidden viewports clear
            // rather than draw.
            UpdateViewport(e.Graphics);
        }

        #region Control
        protected virtual void ViewportGotFocusHandler(object sender, EventArgs e)
        {
            // isActivated follows keyboard focus and is set before subscribers are notified.
            isActivated = true;
            ViewportGotFocus?.Invoke(this, GetEventArgs());
        }


        protected virtual void ViewportLostFocusHandler(object sender, EventArgs e)
        {
            isActivated = false;
            ViewportLostFocus?.Invoke(this, GetEventArgs());
        }


        protected virtual void ViewportVisibleChangedHandler(object sender, EventArgs e)
        {
            ViewportVisibleChanged?.Invoke(this, GetEventArgs());
        }


        protected virtual void ViewportToolBarButtonClickHandler(object sender, ToolBarButtonClickEventArgs e)
        {
            // Wraps the toolbar button arguments together with the current viewport context.
            ViewportToolbarClick?.Invoke(this, new ViewportToolbarEventArgs(e, GetEventArgs()));
        }
        #endregion


        #region Keyboard
        protected virtual void ViewportKeyDownHandler(object sender, KeyEventArgs e)
        {
            ViewportKeyDown?.Invoke(this, new ViewportKeyEventArgs(e, GetEventArgs()));
        }


        protected virtual void ViewportKeyUpHandler(object sender, KeyEventArgs e)
        {
            ViewportKeyUp?.Invoke(this, new ViewportKeyEventArgs(e, GetEventArgs()));

        }


        protected virtual void ViewportKeyPressHandler(object sender, KeyPressEventArgs e)
        {
            ViewportKeyPress?.Invoke(this, new ViewportKeyPressEventArgs(e, GetEventArgs()));
        }
        #endregion


        #region Mouse
        protected virtual void ViewportMouseDownHandler(object sender, MouseEventArgs e)
        {
            // The button-specific hook runs first, then the general event. A press of any other
            // button only raises ViewportMouseDown.
            switch (e.Button)
            {
                case MouseButtons.Left:
                    {
                        ViewportLeftMouseDownHandler(sender, e);
                        break;
                    }
                case MouseButtons.Middle:
                    {
                        ViewportMiddleMouseDownHandler(sender, e);
                        break;
                    }
                case MouseButtons.Right:
                    {
                        ViewportRightMouseDownHandler(sender, e);
                        break;
                    }
            }
            ViewportMouseDown?.Invoke(this, new ViewportMouseEventArgs(e, GetEventArgs()));
        }


        protected virtual void ViewportLeftMouseDownHandler(object sender, MouseEventArgs e) { }


        protected virtual void ViewportMiddleMouseDownHandler(object sender, MouseEventArgs e) { }

        
        protected virtual void ViewportRightMouseDownHandler(object sender, MouseEventArgs e) { }


        protected virtual void ViewportMouseUpHandler(object sender, MouseEventArgs e)
        {
            // Same dispatch as MouseDown: the per-button override runs before subscribers see
            // ViewportMouseUp.
            switch (e.Button)
            {
                case MouseButtons.Left:
                    {
                        ViewportLeftMouseUpHandler(sender, e);
                        break;
                    }
                case MouseButtons.Middle:
                    {
                        ViewportMiddleMouseUpHandler(sender, e);
                        break;
                    }
                case MouseButtons.Right:
                    {
                        ViewportRightMouseUpHandler(sender, e);
                        break;
                    }
            }
            ViewportMouseUp?.Invoke(this, new ViewportMouseEventArgs(e, GetEventArgs()));
        }


        protected virtual void ViewportLeftMouseUpHandler(object sender, MouseEventArgs e) { }
        
        
        protected virtual void ViewportMiddleMouseUpHandler(object sender, MouseEventArgs e) { }
        
        
        protected virtual void ViewportRightMouseUpHandler(object sender, MouseEventArgs e) { }
        
        
        protected virtual void ViewportMouseMoveHandler(object sender, MouseEventArgs e)
        {
            // Moving with no button held gives MouseButtons.None. Several buttons held together
            // combine into a value no case matches. Either way, only the general event is raised.
            switch (e.Button)
            {
                case MouseButtons.Left:
                    {
                        ViewportLeftMouseMoveHandler(sender, e);
                        break;
                    }
                case MouseButtons.Middle:
                    {
                        ViewportMiddleMouseMoveHandler(sender, e);
                        break;
                    }
                case MouseButtons.Right:
                    {
                        ViewportRightMouseMoveHandler(sender, e);
                        break;
                    }
            }
            ViewportMouseMove?.Invoke(this, new ViewportMouseEventArgs(e, GetEventArgs()));
        }


        protected virtual void ViewportLeftMouseMoveHandler(object sender, MouseEventArgs e) { }
       
        
        protected virtual void ViewportMiddleMouseMoveHandler(object sender, MouseEventArgs e) { }
        
        
        protected virtual void ViewportRightMouseMoveHandler(object sender, MouseEventArgs e) { }


        protected virtual void ViewportMouseWheelHandler(object sender, MouseEventArgs e)
        {
            ViewportMouseWheel?.Invoke(this, new ViewportMouseEventArgs(e, GetEventArgs()));
        }


        protected virtual void ViewportMouseClickHandler(object sender, MouseEventArgs e)
        {
            // Asks for focus before notifying subscribers, so a click also makes this the active,
            // focused viewport.
            Focus();
            ViewportMouseClick?.Invoke(this, new ViewportMouseEventArgs(e, GetEventArgs()));
        }


        protected virtual void ViewportMouseDoubleClickHandler(object sender, MouseEventArgs e)
        {
            // Passes the double click on directly, with no per-button hook.
            ViewportMouseDoubleClick?.Invoke(this, new ViewportMouseEventArgs(e, GetEventArgs()));
        }
        #endregion
        #endregion
        #endregion
    }
}
