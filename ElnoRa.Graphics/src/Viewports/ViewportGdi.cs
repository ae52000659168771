/*
 * Provides an abstract GDI-drawn viewport that is itself a WinForms control: it sits in a tab's
 * panel, follows the tab manager's graphics and re-raises its own focus, visibility, keyboard and
 * mouse input as viewport events carrying tab and manager details. InitializeViewport builds the
 * view list, styles the control, hides it and subscribes to control events. SetTab subscribes to
 * the tab manager's GraphicsChanged, whose handler passes new graphics through UpdateViewport and
 * SetGraphics to the redraw overload that derived viewports override. ShowViewport and
 * HideViewport attach and detach the control from the panel. A small modeler state machine is kept
 * in the status and isAborting fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.Cad.Graphics;
using static ValvoNia.UI.Variables;
using Jalvavel.Graphics;
using Jalvavel.Graphics.Items;
using ElnoRa.Graphics.Engines;

namespace ElnoRa.Graphics.Viewports
{
    public abstract class ViewportGdi : GdiEngine, IGraphicViewport, IGraphicEngine, IDisposable, IGraphicEvents, IGraphicModeler
    {
        /// <summary>
        /// Graphics last handed to SetGraphics; null until then, and left as it is when
        /// ClearViewport runs.
        /// </summary>
        protected GraphicsObject graphics;
        protected GraphicManager manager;
        protected GraphicTab tab;
        protected ViewportType type;
        protected DisplayType displayType;
        protected DataType dataType;
        protected EngineType engineType;
        protected ViewportLayoutType layoutType;
        protected string name;
        /// <summary>
        /// Set once by InitializeViewport; it gates refreshes and graphics updates so nothing draws
        /// before the control is styled and subscribed.
        /// </summary>
        protected bool isInitialized;
        /// <summary>
        /// True between GotFocus and LostFocus, as set by the focus handlers.
        /// </summary>
        protected bool isActivated;
        /// <summary>
        /// Modeler state; StartModeler, RunModeler and EndModeler move it forward and ResetModeler
        /// returns it to Waiting, which is what IsModeling and AbortModeler test.
        /// </summary>
        protected ModelerStatus status;
        /// <summary>
        /// True only while AbortModeler waits for the status to return to Waiting.
        /// </summary>
        protected bool isAborting;
        protected Color backgroundColor;
        /// <summary>
        /// Built by SetViewportLayout; the base layout holds a single default entry, so index 0 is
        /// the only valid view.
        /// </summary>
        protected List<ViewType> views;
        /// <summary>
        /// Hides the inherited Control member and returns the viewport itself, since the viewport
        /// is the control that gets added to the tab panel.
        /// </summary>
        public new Control Control
        {
            get
            {
                return this;
            }
        }
        public ViewportType Type
        {
            get
            {
                return type;
            }
        }
        public DisplayType DisplayType
        {
            get
            {
                return displayType;
            }
        }
        public DataType DataType
        {
            get
            {
                return dataType;
            }
        }
        public EngineType EngineType
        {
            get
            {
                return engineType;
            }
        }
        public ViewportLayoutType LayoutType
        {
            get
            {
                return layoutType;
            }
        }
        public bool IsInitialized
        {
            get
            {
                return isInitialized;
            }
        }
        public string Name
        {
            get
            {
                // An empty or null name falls back to the ViewportType enum name, so a viewport
                // built with the default "" and type Unknown reports "Unknown".
                if (!string.IsNullOrEmpty(name))
                {
                    return name;
                }
                return Enum.GetName(typeof(ViewportType), type);
            }
        }
        public bool IsVisible
        {
            get
            {
                return Visible;
            }
        }
        public bool IsActivated
        {
            get
            {
                return isActivated;
            }
        }
        public GraphicTab Tab
        {
            get
            {
                return tab;
            }
        }
        public GraphicsObject Graphics
        {
            get
            {
                return graphics;
            }
        }
        public ModelerStatus Status
        {
            get
            {
                return status;
            }
        }
        public bool IsAborting
        {
            get
            {
                return isAborting;
            }
        }
        public bool IsModeling
        {
            get
            {
                // Any state other than Waiting counts as modeling, including Initializing and the
                // brief Completed state that EndModeler sets before resetting.
                return status != ModelerStatus.Waiting;
            }
        }
        internal GraphicManager Manager
        {
            get
            {
                return manager;
            }
        }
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
        public ViewportGdi(GraphicManager manager, string name = "")
        {
            // The constructor only records identity and defaults; layout, styling and event wiring
            // wait for InitializeViewport, and manager events wait for SetTab.
            graphics = null;
            dataType = DataType.Unknown;
            displayType = DisplayType.DisplayImage;
            engineType = EngineType.GDI;
            this.name = name;
            isActivated = false;
            this.manager = manager;
            layoutType = ViewportLayoutType.Single;
            type = ViewportType.Unknown;
        }
        public void InitializeViewport()
        {
            // The guard makes repeated calls harmless; without it HandleEvents would subscribe
            // every handler again and each event would be raised more than once.
            if (!isInitialized)
            {
                // The layout runs first so the views list exists before anything can ask for a
                // view type.
                SetViewportLayout();
                Padding = new Padding(0);
                Dock = DockStyle.Fill;
                // isInitialized is still false here, so UpdateControlStyle only sets colours and
                // skips its refresh.
                UpdateControlStyle();
                Margin = new Padding(0);
                // The control starts hidden and becomes visible only when ShowViewport places it
                // in the tab panel.
                Visible = false;
                HandleEvents();
                isInitialized = true;
            }
        }
        public void RefreshViewport(bool zoomFit = false)
        {
            // Refreshes only once the window handle exists and initialization has finished;
            // zoomFit has no effect in this base version.
            if (Created)
            {
                if (isInitialized)
                {
                    Refresh();
                }
            }
        }
        public virtual void ClearViewport(bool clearModel = false)
        {
            // The base version only repaints, and any exception from the repaint is discarded, so
            // Hide and Update paths can call it at any point in the control's life.
            try
            {
                RefreshViewport();
            }
            catch { }
        }
        /// <summary>
        /// Does nothing without a tab or panel, or when already visible, so repeated calls never
        /// add the control to the panel twice.
        /// </summary>
        public void ShowViewport()
        {
            if (tab != null)
            {
                Control panel = tab.GetPanel();
                if (panel != null)
                {
                    if (!Visible)
                    {
                        // When the panel is hidden, its parent is made visible, not the panel
                        // itself.
                        if (!panel.Visible)
                        {
                            panel.Parent.Visible = true;
                        }
                        panel.Controls.Add(this);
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
                    if (Visible)
                    {
                        // A visible viewport is cleared before it is detached; a hidden one that
                        // is still in the panel is only detached, so the control never stays
                        // parented after a hide.
                        ClearViewport();
                        panel.Controls.Remove(this);
                        Visible = false;
                    }
                    else if (panel.Controls.Contains(this))
                    {
                        panel.Controls.Remove(this);
                        Visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// Each call unsubscribes from the previous tab manager's GraphicsChanged and subscribes to
        /// the new one. Dispose unsubscribes through the tab held at that time.
        /// </summary>
        public void SetTab(GraphicTab tab)
        {
            UnhandleManagerEvents();
            this.tab = tab;
            HandleManagerEvents();
        }
        public virtual void SetDefaultView(int vptIndex)
        { }
        /// <summary>
        /// An index at or past the end of the list, or a call before SetViewportLayout has built
        /// it, yields the default ViewType.
        /// </summary>
        public ViewType GetViewType(int vptIndex)
        {
            if (views != null)
            {
                if (views.Count > vptIndex)
                {
                    return views[vptIndex];
                }
            }
            return default(ViewType);
        }
        /// <summary>
        /// The base viewport never rotates and always reports view 0 as active; derived viewports
        /// may override neither, so these answers are fixed here.
        /// </summary>
        public bool CanRotate(int vptIndex)
        {
            return false;
        }
        public int GetActiveView()
        {
            return default;
        }
        public IGraphicModeler GetModeler()
        {
            return this;
        }
        public void SetFocus()
        {
            Focus();
        }
        /// <summary>
        /// Builds fresh arguments on each call. Tab and manager details stay unset when tab or
        /// manager is null. ViewportName takes the raw name field, not the Name property, so it can
        /// be empty.
        /// </summary>
        public ViewportEventArgs GetEventArgs()
        {
            ViewportEventArgs args = new ViewportEventArgs();
            if (tab != null)
            {
                args.TabName = tab.Name;
                args.TabType = tab.Type;
            }
            args.ViewportName = name;
            args.ViewportType = type;
            args.ActiveViewport = this;
            args.DisplayType = displayType;
            if (manager != null)
            {
                args.ManagerType = manager.ManagerType;
                args.ControlType = manager.ControlType;
            }
            return args;
        }
        /// <summary>
        /// Graphics are applied only when the viewport is initialized, visible and given a non-null
        /// object; a hidden viewport or a null object clears instead, and an uninitialized viewport
        /// ignores the call.
        /// </summary>
        public void UpdateViewport(GraphicsObject graphics)
        {
            if (isInitialized)
            {
                if (Visible)
                {
                    if (graphics != null)
                    {
                        // SetGraphics with its default update of true ends in the parameterless
                        // redraw overload.
                        SetGraphics(graphics);
                    }
                    else
                    {
                        ClearViewport();
                    }
                }
                else
                {
                    ClearViewport();
                }
            }
        }
        /// <summary>
        /// Stores the graphics and, unless update is false, redraws. UpdateViewport() with no
        /// arguments binds to the bool overload, because the GraphicsObject overload needs an
        /// argument.
        /// </summary>
        public virtual void SetGraphics(GraphicsObject graphics, bool update = true)
        {
            this.graphics = graphics;
            if (update)
            {
                UpdateViewport();
            }
        }
        /// <summary>
        /// No-op in the base class; derived viewports override it to draw the stored graphics.
        /// </summary>
        public virtual void UpdateViewport(bool force = false, bool fullUpdate = true)
        { }
        /// <summary>
        /// Marks the modeler as Initializing, makes the manager's control treat this viewport as
        /// the active one by name, then clears it; manager must be set or this throws.
        /// </summary>
        public void StartModeler()
        {
            status = ModelerStatus.Initializing;
            manager.Control.SetActiveViewport(Name);
            ClearViewport();
        }
        public void EndModeler()
        {
            // Completed is set and then immediately overwritten by ResetModeler, so the status
            // seen afterwards is Waiting.
            status = ModelerStatus.Completed;
            ResetModeler();
        }
        public void RunModeler()
        {
            status = ModelerStatus.Modeling;
        }
        /// <summary>
        /// Raises isAborting and pumps the message loop until the modeling code brings the status
        /// back to Waiting, normally through EndModeler or ResetModeler; it returns at once when
        /// nothing is modeling.
        /// </summary>
        public void AbortModeler()
        {
            try
            {
                if (IsModeling)
                {
                    isAborting = true;
                    while (status != ModelerStatus.Waiting)
                    {
                        Application.DoEvents();
                    }
                }
            }
            catch { }
            // Cleared even when the wait throws, so IsAborting does not stay true after the call.
            isAborting = false;
        }
        public void ResetModeler()
        {
            isAborting = false;
            status = ModelerStatus.Waiting;
        }
        public virtual void SelectItem(Item item)
        { }
        public virtual void SelectItems(List<Item> items)
        { }
        public virtual void UnselectItems()
        { }
        /// <summary>
        /// A width or height of zero or less copies nothing; otherwise the control is drawn into a
        /// bitmap of the requested size and placed on the clipboard.
        /// </summary>
        public void CopyToClipboard(Size size)
        {
            Bitmap bitmap = null;
            if (size.Width > 0 && size.Height > 0)
            {
                bitmap = new Bitmap(size.Width, size.Height);
                DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                Clipboard.SetImage(bitmap);
                // The bitmap is disposed here because nothing else in this code holds it after it
                // is handed to the clipboard.
                bitmap.Dispose();
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Manager events are unsubscribed through whichever tab is held at this moment, so a
            // tab swapped later by SetTab is handled correctly.
            UnhandleEvents();
            base.Dispose(disposing);
        }
        protected virtual void UpdateControlStyle()
        {
            // The background colour comes from the shared colour table, so a style change picks up
            // the current theme colour.
            Color backcolor = ColorTable.TabControl.Default.BottomBackground.End;
            backgroundColor = backcolor;
            BackColor = backgroundColor;
            // Refreshing is skipped during InitializeViewport, which calls this before
            // isInitialized is set.
            if (isInitialized)
            {
                RefreshViewport();
            }
        }
        protected virtual void SetViewportLayout()
        {
            views = new List<ViewType>();
            SetSingleViewportLayout();
        }
        /// <summary>
        /// Adds exactly one default view, which makes index 0 the single valid index for
        /// GetViewType.
        /// </summary>
        protected virtual void SetSingleViewportLayout()
        {
            views.Add(default(ViewType));
        }
        /// <summary>
        /// Only control, keyboard and mouse events are subscribed here; manager events are added
        /// separately by SetTab once a tab is known.
        /// </summary>
        protected virtual void HandleEvents()
        {
            HandleControlEvents();
            HandleKeyboardEvents();
            HandleMouseEvents();
        }
        protected virtual void UnhandleEvents()
        {
            UnhandleControlEvents();
            UnhandleKeyboardEvents();
            UnhandleMouseEvents();
            UnhandleManagerEvents();
        }
        protected virtual void HandleControlEvents()
        {
            SoftStyleChanged += new EventHandler(ViewportSoftStyleChangedHandler);
            GotFocus += new EventHandler(ViewportGotFocusHandler);
            LostFocus += new EventHandler(ViewportLostFocusHandler);
            VisibleChanged += new EventHandler(ViewportVisibleChangedHandler);
        }
        protected virtual void UnhandleControlEvents()
        {
            // Removing with a new delegate works because delegates with the same target and method
            // compare equal, so it detaches the handler that was added.
            SoftStyleChanged -= new EventHandler(ViewportSoftStyleChangedHandler);
            VisibleChanged -= new EventHandler(ViewportVisibleChangedHandler);
            GotFocus -= new EventHandler(ViewportGotFocusHandler);
            LostFocus -= new EventHandler(ViewportLostFocusHandler);
        }
        protected virtual void HandleKeyboardEvents()
        {
            KeyDown += new KeyEventHandler(ViewportKeyDownHandler);
            KeyUp += new KeyEventHandler(ViewportKeyUpHandler);
            KeyPress += new KeyPressEventHandler(ViewportKeyPressHandler);
        }
        protected virtual void UnhandleKeyboardEvents()
        {
            KeyDown -= new KeyEventHandler(ViewportKeyDownHandler);
            KeyUp -= new KeyEventHandler(ViewportKeyUpHandler);
            KeyPress -= new KeyPressEventHandler(ViewportKeyPressHandler);
        }
        protected virtual void HandleMouseEvents()
        {
            MouseDown += new MouseEventHandler(ViewportMouseDownHandler);
            MouseUp += new MouseEventHandler(ViewportMouseUpHandler);
            MouseMove += new MouseEventHandler(ViewportMouseMoveHandler);
            MouseWheel += new MouseEventHandler(ViewportMouseWheelHandler);
            MouseClick += new MouseEventHandler(ViewportMouseClickHandler);
            MouseDoubleClick += new MouseEventHandler(ViewportMouseDoubleClickHandler);
        }
        protected virtual void UnhandleMouseEvents()
        {
            MouseDown -= new MouseEventHandler(ViewportMouseDownHandler);
            MouseUp -= new MouseEventHandler(ViewportMouseUpHandler);
            MouseWheel -= new MouseEventHandler(ViewportMouseWheelHandler);
            MouseClick -= new MouseEventHandler(ViewportMouseClickHandler);
            MouseDoubleClick -= new MouseEventHandler(ViewportMouseDoubleClickHandler);
            MouseMove -= new MouseEventHandler(ViewportMouseMoveHandler);
        }
        protected virtual void HandleManagerEvents()
        {
            // No subscription is made when the tab or its manager is null, and the unsubscribe
            // below checks the same conditions so the two stay paired.
            if (tab != null)
            {
                if (tab.Manager != null)
                {
                    tab.Manager.GraphicsChanged += new GraphicsChangedEventHandler(ManagerGraphicsChanged);
                }
            }
        }
        protected virtual void UnhandleManagerEvents()
        {
            if (tab != null)
            {
                if (tab.Manager != null)
                {
                    tab.Manager.GraphicsChanged -= new GraphicsChangedEventHandler(ManagerGraphicsChanged);
                }
            }
        }
        protected virtual void ViewportSoftStyleChangedHandler(object sender, EventArgs e)
        {
            UpdateControlStyle();
        }
        protected virtual void ManagerGraphicsChanged(object sender, GraphicsChangedEventArgs e)
        {
            // Forwards the manager's new graphics, which may be null, into the visibility and null
            // checks of UpdateViewport.
            UpdateViewport(e.Graphics);
        }
        protected virtual void ViewportGotFocusHandler(object sender, EventArgs e)
        {
            // Set before the event is raised so subscribers already see IsActivated as true;
            // LostFocus clears it in the same order.
            isActivated = true;
            if (ViewportGotFocus != null)
            {
                ViewportGotFocus(this, GetEventArgs());
            }
        }
        protected virtual void ViewportLostFocusHandler(object sender, EventArgs e)
        {
            isActivated = false;
            if (ViewportLostFocus != null)
            {
                ViewportLostFocus(this, GetEventArgs());
            }
        }
        protected virtual void ViewportVisibleChangedHandler(object sender, EventArgs e)
        {
            if (ViewportVisibleChanged != null)
            {
                ViewportVisibleChanged(this, GetEventArgs());
            }
        }
        protected virtual void ViewportToolBarButtonClickHandler(object sender, ToolBarButtonClickEventArgs e)
        {
            if (ViewportToolbarClick != null)
            {
                // Wraps the toolbar arguments together with this viewport's tab and manager
                // details.
                ViewportToolbarClick(this, new ViewportToolbarEventArgs(e, GetEventArgs()));
            }
        }
        protected virtual void ViewportKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (ViewportKeyDown != null)
            {
                ViewportKeyDown(this, new ViewportKeyEventArgs(e, GetEventArgs()));
            }
        }
        protected virtual void ViewportKeyUpHandler(object sender, KeyEventArgs e)
        {
            if (ViewportKeyUp != null)
            {
                ViewportKeyUp(this, new ViewportKeyEventArgs(e, GetEventArgs()));
            }
        }
        protected virtual void ViewportKeyPressHandler(object sender, KeyPressEventArgs e)
        {
            if (ViewportKeyPress != null)
            {
                ViewportKeyPress(this, new ViewportKeyPressEventArgs(e, GetEventArgs()));
            }
        }
        protected virtual void ViewportMouseDownHandler(object sender, MouseEventArgs e)
        {
            // Exactly one button matches each branch; a move with no button pressed
            // (MouseButtons.None) or a chord such as Left|Right runs no per-button hook, but the
            // general event below is still raised.
            MouseButtons mouseButton = e.Button;
            if (mouseButton == MouseButtons.Left)
            {
                ViewportLeftMouseDownHandler(sender, e);
            }
            else if (mouseButton == MouseButtons.Middle)
            {
                ViewportMiddleMouseDownHandler(sender, e);
            }
            else if (mouseButton == MouseButtons.Right)
            {
                ViewportRightMouseDownHandler(sender, e);
            }
            // The per-button hook runs first, so derived viewports react before outside
            // subscribers see the event.
            if (ViewportMouseDown != null)
            {
                ViewportMouseDown(this, new ViewportMouseEventArgs(e, GetEventArgs()));
            }
        }
        protected virtual void ViewportLeftMouseDownHandler(object sender, MouseEventArgs e)
        { }
        protected virtual void ViewportMiddleMouseDownHandler(object sender, MouseEventArgs e)
        { }
        protected virtual void ViewportRightMouseDownHandler(object sender, MouseEventArgs e)
        { }
        protected virtual void ViewportMouseUpHandler(object sender, MouseEventArgs e)
        {
            MouseButtons mouseButton = e.Button;
            if (mouseButton == MouseButtons.Left)
            {
                ViewportLeftMouseUpHandler(sender, e);
            }
            else if (mouseButton == MouseButtons.Middle)
            {
                ViewportMiddleMouseUpHandler(sender, e);
            }
            else if (mouseButton == MouseButtons.Right)
            {
                ViewportRightMouseUpHandler(sender, e);
            }
            if (ViewportMouseUp != null)
            {
                ViewportMouseUp(this, new ViewportMouseEventArgs(e, GetEventArgs()));
            }
        }
        protected virtual void ViewportLeftMouseUpHandler(object sender, MouseEventArgs e)
        { }
        protected virtual void ViewportMiddleMouseUpHandler(object sender, MouseEventArgs e)
        { }
        protected virtual void ViewportRightMouseUpHandler(object sender, MouseEventArgs e)
        { }
        protected virtual void ViewportMouseMoveHandler(object sender, MouseEventArgs e)
        {
            MouseButtons mouseButton = e.Button;
            if (mouseButton == MouseButtons.Left)
            {
                ViewportLeftMouseMoveHandler(sender, e);
            }
            else if (mouseButton == MouseButtons.Middle)
            {
                ViewportMiddleMouseMoveHandler(sender, e);
            }
            else if (mouseButton == MouseButtons.Right)
            {
                ViewportRightMouseMoveHandler(sender, e);
            }
            if (ViewportMouseMove != null)
            {
                ViewportMouseMove(this, new ViewportMouseEventArgs(e, GetEventArgs()));
            }
        }
        protected virtual void ViewportLeftMouseMoveHandler(object sender, MouseEventArgs e)
        { }
        protected virtual void ViewportMiddleMouseMoveHandler(object sender, MouseEventArgs e)
        { }
        protected virtual void ViewportRightMouseMoveHandler(object sender, MouseEventArgs e)
        { }
        protected virtual void ViewportMouseWheelHandler(object sender, MouseEventArgs e)
        {
            if (ViewportMouseWheel != null)
            {
                ViewportMouseWheel(this, new ViewportMouseEventArgs(e, GetEventArgs()));
            }
        }
        protected virtual void ViewportMouseClickHandler(object sender, MouseEventArgs e)
        {
            // Focusing first raises GotFocus, so isActivated is true and ViewportGotFocus has
            // fired before ViewportMouseClick reaches subscribers.
            Focus();
            if (ViewportMouseClick != null)
            {
                ViewportMouseClick(this, new ViewportMouseEventArgs(e, GetEventArgs()));
            }
        }
        protected virtual void ViewportMouseDoubleClickHandler(object sender, MouseEventArgs e)
        {
            // Windows raises a single click before a double click, so subscribers get
            // ViewportMouseClick and then this event for the same gesture.
            if (ViewportMouseDoubleClick != null)
            {
                ViewportMouseDoubleClick(this, new ViewportMouseEventArgs(e, GetEventArgs()));
            }
        }
    }
}
