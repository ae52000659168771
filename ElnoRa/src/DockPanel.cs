/*
 * Wraps one DotNetBar dockable panel: it either reuses the DockContainerItem and Bar that the
 * DotNetBarManager already holds under this panel's name, or builds new hidden ones, and then
 * hosts a PanelDockContainer inside them. The constructor only stores the manager, name and text.
 * One of the Initialize overloads must run before the CanDock properties, Text, the Dock methods
 * or SetVisibility, because those dereference bar and dockItem. Afterwards the Dock methods place
 * the bar in the manager, while SetVisibility and the optional state button show or hide it.
 * Visibility, full-screen and disposal changes are reported through events.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa
{
    /// <summary>
    /// Exposes the docking permissions, the hosted item and the visibility state of a single named
    /// panel. It calls into the shared DotNetBarManager instead of owning the layout.
    /// </summary>
    public class DockPanel
    {
        /// <summary>
        /// Used as the item width by the Initialize overloads that take no size; DefaultHeigth
        /// plays the same role for height.
        /// </summary>
        public const int DefaultWidth = 250;
        public const int DefaultHeigth = 280;

        #region Events

        /// <summary>
        /// Raised through SetPanelBarSize when SetVisibility shows the panel, or hides a panel that
        /// was showing.
        /// </summary>
        public event EventHandler VisibilityChanged;
        /// <summary>
        /// Raised by EnterFullScreen after the panel has been hidden and isFullScreen set;
        /// UndockFullScreen is raised by UndockFromFullScreen after the panel has been shown again.
        /// </summary>
        public event EventHandler DockFullScreen;
        public event EventHandler UndockFullScreen;
        /// <summary>
        /// Raised from OnDisposed inside Dispose, before isDisposed becomes true.
        /// </summary>
        public event EventHandler Disposed;

        #endregion Events

        #region Fields (14)

        /// <summary>
        /// Content container created anew on every Initialize call, then added to the bar and
        /// assigned as the dock item's control.
        /// </summary>
        private PanelDockContainer panel;
        private DotNetBarManager barManager;
        /// <summary>
        /// Either fetched from the manager by name, in the reload case, or created in Initialize.
        /// </summary>
        private DockContainerItem dockItem;
        /// <summary>
        /// SetVisibility can replace this with the bar the manager reports for dockItem, so it
        /// tracks the bar that actually hosts the item.
        /// </summary>
        private Bar bar;

        /// <summary>
        /// Key used for every barManager.GetItem lookup; it decides whether Initialize reuses an
        /// existing item and whether the Dock helpers do anything at all.
        /// </summary>
        private string name;

        private string text;

        /// <summary>
        /// True when Initialize found an item with this name already in the manager; false when it
        /// created a new one.
        /// </summary>
        private bool hasBeenReloaded;
        /// <summary>
        /// Last value passed to SetVisibility; the Visible property reads dockItem instead.
        /// </summary>
        private bool isVisible;

        /// <summary>
        /// Optional toggle button managed by SetStateButton; its Checked state is flipped by
        /// ItemVisibilityChanged.
        /// </summary>
        private ButtonItem stateButton;

        private bool canDockFullScreen;
        /// <summary>
        /// Root of the bar's customize menu, created by AddCanDockFullscreen when the bar has no
        /// customize menu yet.
        /// </summary>
        private ButtonItem fullScreenMenu;
        /// <summary>
        /// Set by EnterFullScreen and cleared by UndockFromFullScreen.
        /// </summary>
        private bool isFullScreen;

        /// <summary>
        /// Guards Dispose, so that a second call throws ObjectDisposedException.
        /// </summary>
        private bool isDisposed;

        #endregion Fields

        #region Properties (15)

        public ButtonItem StateButton
        {
            get { return stateButton; }
        }

        /// <summary>
        /// True when the panel adopted an existing item from the manager rather than building a new
        /// one; only meaningful after Initialize.
        /// </summary>
        public bool HasBeenReloaded
        {
            get { return hasBeenReloaded; }
        }

        public DockContainerItem DockItem
        {
            get { return dockItem; }
        }

        /// <summary>
        /// The CanDock properties forward straight to the bar, so they throw NullReferenceException
        /// before Initialize. Each Dock method checks the matching flag first.
        /// </summary>
        public bool CanDockLeft
        {
            get { return bar.CanDockLeft; }
            set { bar.CanDockLeft = value; }
        }

        public bool CanDockRight
        {
            get { return bar.CanDockRight; }
            set { bar.CanDockRight = value; }
        }

        public bool CanDockTop
        {
            get { return bar.CanDockTop; }
            set { bar.CanDockTop = value; }
        }

        public bool CanDockBottom
        {
            get { return bar.CanDockBottom; }
            set { bar.CanDockBottom = value; }
        }

        public bool CanDockDocument
        {
            get { return bar.CanDockDocument; }
            set { bar.CanDockDocument = value; }
        }

        public Size Size
        {
            get { return bar.Size; }
        }

        /// <summary>
        /// Lets another DockPanel's DockPanelAt dock relative to this one through barManager.Dock.
        /// </summary>
        internal Bar Bar
        {
            get { return bar; }
        }

        /// <summary>
        /// The setter writes to dockItem, so it needs Initialize to have run; the bar caption is
        /// not changed here.
        /// </summary>
        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                dockItem.Text = text;
            }
        }

        /// <summary>
        /// Reads the dock item's own flag, so it reflects tab closes made through the bar, not only
        /// SetVisibility calls.
        /// </summary>
        public bool Visible
        {
            get { return DockItem.Visible; }
        }

        public bool CanDockFullScreen
        {
            get { return canDockFullScreen; }
            set
            {
            }
        }

        /// <summary>
        /// Only changed by EnterFullScreen and UndockFromFullScreen.
        /// </summary>
        public bool IsFullScreen
        {
            get { return isFullScreen; }
        }

        public bool IsDisposed
        {
            get { return isDisposed; }
        }

        #endregion Properties

        #region Constructors (1)

        /// <summary>
        /// Throws ArgumentNullException for a null manager; name and text are not checked. No
        /// DotNetBar objects exist until Initialize runs.
        /// </summary>
        public DockPanel(DotNetBarManager barManager, string name, string text)
        {
            if (barManager == null) throw new ArgumentNullException("barManager");

            this.barManager = barManager;
            this.name = name;
            this.text = text;
        }

        #endregion Constructors

        #region Methods (58)

        #region Public Methods (21)

        /// <summary>
        /// Tears down in a fixed order: first the state button handler, then the dock item, then
        /// the panel, then the Disposed event, and only then the flag. A second call throws
        /// ObjectDisposedException.
        /// </summary>
        public void Dispose()
        {
            if (!isDisposed)
            {
                // Detaches the Click handler so the button stops calling SetVisibility on a
                // disposed panel.
                SetStateButton(null);

                if (barManager != null)
                    barManager = null;
                // The IsDisposed checks avoid disposing a control twice when DotNetBar has already
                // released it, for example together with its bar.
                if (dockItem != null)
                {
                    if (!dockItem.IsDisposed)
                        dockItem.Dispose();
                    dockItem = null;
                }
                if (panel != null)
                {
                    if (!panel.IsDisposed)
                        panel.Dispose();
                    panel = null;
                }
                if (barManager != null)
                {
                    if (!barManager.IsDisposed)
                        barManager.Dispose();
                    barManager = null;
                }
                // Handlers run while IsDisposed still returns false, because the flag is set only
                // after this call.
                OnDisposed();

                isDisposed = true;
            }
            else throw new ObjectDisposedException("DockPanel");
        }

        public void Initialize(int imageIndex)
        {
            Initialize(imageIndex, DefaultWidth, DefaultHeigth);
        }

        /// <summary>
        /// Hooks the state button before the core Initialize runs, so the button is already wired
        /// when a reloaded item is adopted. Throws ArgumentNullException for null props.
        /// </summary>
        public void Initialize(SpDockingExtenderProperties props)
        {
            if (props == null) throw new ArgumentNullException("props");

            SetStateButton(props.StateButton);

            Initialize(props.ImageIndex, props.DefaultWidth, props.DefaultHeigth, props.Orientation);

            CanDockFullScreen = props.CanDockFullScreen;

            // A reloaded item may already be visible from a restored layout, so the button's check
            // mark is copied from it. A newly built item starts hidden, and its button is left
            // untouched.
            if (HasBeenReloaded)
            {
                if (stateButton != null)
                {
                    stateButton.Checked = dockItem.Visible;
                }
            }
        }

        public void Initialize(int imageIndex, eOrientation orientation)
        {
            Initialize(imageIndex, DefaultWidth, DefaultHeigth, orientation);
        }

        public void Initialize(int imageIndex, int width, int height)
        {
            Initialize(imageIndex, width, height, eOrientation.Horizontal);
        }

        /// <summary>
        /// Reuses the manager's item and bar when one exists under this name; otherwise it builds a
        /// hidden item and bar that are not yet added to the manager. Either way it ends by
        /// plugging the panel into both and updating the full-screen menu entries.
        /// </summary>
        public void Initialize(int imageIndex, int width, int height, eOrientation orientation)
        {
            // A fresh container is made each time, so calling Initialize twice adds a second panel
            // to the bar.
            panel = new PanelDockContainer();
            panel.TabIndex = 0;
            panel.Location = new System.Drawing.Point(3, 23);
            panel.AutoScroll = true;
            panel.Size = new System.Drawing.Size(211, 300);
            panel.ColorSchemeStyle = eDotNetBarStyle.VS2005;
            panel.Name = "panelDockContainer1";

            // An item found here, for instance from a restored layout, is already docked, so it is
            // reused rather than recreated. This also makes the Dock helpers skip it later.
            if (barManager.GetItem(name) != null)
            {
                dockItem = (DockContainerItem)barManager.GetItem(name);
                dockItem.Style = eDotNetBarStyle.VS2005;
                bar = barManager.GetItemBar(dockItem);
                bar.CanCustomize = false;
                bar.Style = eDotNetBarStyle.VS2005;
                // The bar caption is updated only when this item is the selected tab, so another
                // tab's caption on a shared bar is not overwritten.
                if (dockItem.Text != text)
                {
                    dockItem.Text = text;
                    if (bar.SelectedDockContainerItem == dockItem)
                        bar.Text = text;
                }
                dockItem.CanCustomize = false;
                hasBeenReloaded = true;

                // A visible docked bar whose site has collapsed is widened to 20 pixels in the
                // collapsed direction. For example, a 0×0 site becomes 20×20; a 0×150 site becomes
                // 20×150; a 300×0 site becomes 300×20.
                if (bar.DockedSite != null && bar.Visible)
                {
                    // Both dimensions are tested first, because the single-axis branches below
                    // would otherwise catch a 0×0 site and fix only one axis.
                    if (bar.DockedSite.Size.Width <= 0 && bar.DockedSite.Size.Height <= 0)
                    {
                        bar.DockedSite.Size = new Size(20, 20);
                        DocumentDockUIManager manager = ((DockSite)bar.DockedSite).GetDocumentUIManager();
                        manager.SetBarWidth(bar, 20);
                        manager.SetBarHeight(bar, 20);
                        bar.RecalcSize();
                        bar.RecalcLayout();
                        bar.DockedSite.Refresh();
                    }
                    else if (bar.DockedSite.Size.Width <= 0)
                    {
                        // Width-only case: the height is kept and only the document UI manager's
                        // bar width is set.
                        bar.DockedSite.Size = new Size(20, bar.DockedSite.Size.Height);
                        ((DockSite)bar.DockedSite).GetDocumentUIManager().SetBarWidth(bar, 20);
                        bar.RecalcSize();
                        bar.RecalcLayout();
                        bar.DockedSite.Refresh();
                    }
                    else if (bar.DockedSite.Size.Height <= 0)
                    {
                        // Height-only case: the width is kept, and the bar itself is refreshed as
                        // well as the site.
                        bar.DockedSite.Size = new Size(bar.DockedSite.Size.Width, 20);
                        ((DockSite)bar.DockedSite).GetDocumentUIManager().SetBarHeight(bar, 20);
                        bar.RecalcSize();
                        bar.RecalcLayout();
                        bar.DockedSite.Refresh();
                        bar.Refresh();
                    }
                }
            }
            else
            {
                // New item and bar: the bar starts hidden and allows only bottom docking, and
                // undocking is off. Callers must change the CanDock properties before docking
                // anywhere else.
                dockItem = new DockContainerItem(name, text);
                dockItem.Height = height;
                dockItem.Width = width;
                dockItem.Style = eDotNetBarStyle.VS2005;
                bar = new Bar(text);
                bar.CanCustomize = false;
                bar.AutoHideTabTextAlwaysVisible = true;
                bar.GrabHandleStyle = eGrabHandleStyle.Caption;
                bar.Stretch = true;
                bar.AutoHideAnimationTime = 0;
                bar.AntiAlias = true;
                bar.AutoSyncBarCaption = true;
                // These flags are what the public Dock methods test, so with these defaults only
                // DockBottom, DockBottomAdd and DockBottomAddTab have any effect.
                bar.CanDockRight = false;
                bar.CanDockLeft = false;
                bar.CanUndock = false;
                bar.CanDockDocument = false;
                bar.CanDockTop = false;
                bar.CanDockBottom = true;

                bar.Name = "DockPanelBar";
                bar.LayoutType = eLayoutType.DockContainer;
                bar.Margin = new Padding(0);
                bar.Padding = new Padding(0);
                bar.Height = height;
                bar.Width = width;
                // Hidden until SetVisibility(true) or the state button shows it.
                bar.Visible = false;
                bar.Style = eDotNetBarStyle.VS2005;
                dockItem.ImageIndex = imageIndex;
                dockItem.Visible = false;
                dockItem.Orientation = orientation;
                dockItem.CanCustomize = false;
                hasBeenReloaded = false;
            }

            // Runs for both branches, so a reloaded item also gets this instance's new container
            // as its control.
            bar.Controls.Add(panel);
            dockItem.Control = panel;
            AddCanDockFullscreen();
        }

        public void SetDockPanelSize(Size size)
        {
            bar.Size = size;
        }

        /// <summary>
        /// Hiding closes the item's dock tab, and only if it is currently visible, so hiding an
        /// already hidden panel raises no event. Showing always raises VisibilityChanged. Both
        /// paths end with a size and layout recalculation.
        /// </summary>
        public void SetVisibility(bool isVisible)
        {
            this.isVisible = isVisible;

            if (dockItem != null && bar != null)
            {
                // The manager may report a different bar for the item than the stored one, so the
                // stored bar is switched to it before it is changed. The stored bar is kept when
                // the manager returns null.
                Bar itemBar = barManager.GetItemBar(dockItem);

                if (itemBar != null)
                {
                    bar = itemBar;
                    bar.Style = eDotNetBarStyle.VS2005;
                }

                // Both the item and its bar must be made visible; a bar hidden since Initialize
                // would otherwise keep the item out of view.
                if (this.isVisible)
                {
                    dockItem.Visible = true;
                    bar.Visible = true;
                    SetPanelBarSize();
                }
                else
                {
                    // Only a visible item has a tab to close.
                    if (dockItem.Visible)
                    {
                        bar.CloseDockTab(dockItem);
                        SetPanelBarSize();
                    }
                }
                // Runs for both outcomes, so the layout is recomputed even when nothing changed.
                bar.RecalcSize();
                bar.RecalcLayout();
            }
        }

        /// <summary>
        /// To add a panel to the full screen menu in the customize menu
        /// </summary>
        private void AddCanDockFullscreen()
        {
            // Shared menu layout on the bar: a root button, a first sub-item named
            // "_fullScreenObjectMenu" wired to ButtonFullScreenClick, and one hidden sub-item per
            // panel named after it. The name checks keep repeated calls from adding duplicates.
            if (canDockFullScreen)
            {
                if (bar != null)
                {
                    // The root menu is created only when the bar has none, so panels that share a
                    // bar reuse the same menu.
                    if (bar.CustomizeMenu == null)
                    {
                        fullScreenMenu = new ButtonItem();
                        fullScreenMenu.AutoExpandOnClick = true;
                        fullScreenMenu.Name = "_fullScreenMenu";
                        fullScreenMenu.Text = Traduction.TradWord("Mode Écran Large");
                        bar.CustomizeMenu = fullScreenMenu;
                    }
                    // The customize menu is assumed to be a ButtonItem here; a menu of any other
                    // type would make this cast throw.
                    ButtonItem menu = (ButtonItem)bar.CustomizeMenu;

                    if (!menu.SubItems.Contains("_fullScreenObjectMenu"))
                    {
                        // Adds panel maximize button in fullscreen menu
                        ButtonItem itemFullScreen = new ButtonItem();
                        itemFullScreen.Text = Traduction.TradWord("CE PANNEAU");
                        itemFullScreen.Name = "_fullScreenObjectMenu";
                        menu.SubItems.Add(itemFullScreen);
                        itemFullScreen.Click += ButtonFullScreenClick;
                    }
                    else
                    {
                        // Adds a click event in the panel button if there is only 1
                        // Happens when the menu is saved
                        if (menu.SubItems.Count == 1)
                        {
                            ((ButtonItem)bar.CustomizeMenu.SubItems[0]).Click += ButtonFullScreenClick;
                        }
                    }

                    // The per-panel entry stays hidden, and its Tag points back to this DockPanel,
                    // so code walking the menu can find the panel from the entry.
                    if (!menu.SubItems.Contains(name + "_fullScreenObjectMenu"))
                    {
                        ButtonItem item = new ButtonItem();
                        item.Visible = false;
                        menu.SubItems.Add(item);
                        item.Text = text;
                        item.Name = name + "_fullScreenObjectMenu";
                        item.Tag = this;
                    }
                }
            }
            else
            {
                // Removal path: this panel's entry is taken out, and once only the shared first
                // entry is left, its click handler is removed and the root menu reference is
                // cleared.
                if (bar != null)
                {
                    if (bar.CustomizeMenu != null)
                    {
                        ButtonItem menu = (ButtonItem)bar.CustomizeMenu;
                        if (menu.SubItems.Contains("_fullScreenObjectMenu"))
                        {
                            // Takes the shared entry by position, which relies on it being the
                            // first sub-item, as it is when this class creates the menu.
                            ButtonItem itemFullScreen = (ButtonItem)bar.CustomizeMenu.SubItems[0];

                            if (menu.SubItems.Contains(name + "_fullScreenObjectMenu"))
                            {
                                menu.SubItems.Remove(name + "_fullScreenObjectMenu");
                            }

                            // Unhooks the panel maximize button when no panel is left in the menu
                            if (menu.SubItems.Count == 1)
                            {
                                // A Count of 1 means no per-panel entry remains, only the shared
                                // button.
                                itemFullScreen.Click -= ButtonFullScreenClick;
                                fullScreenMenu = null;
                            }
                        }
                    }
                }
            }
        }


        public void DockToFullScreen()
        {
        }

        /// <summary>
        /// Shows the panel again, leaves full-screen mode and recalculates the layout, in that
        /// order, before notifying listeners.
        /// </summary>
        public void UndockFromFullScreen()
        {
            SetVisibility(true);
            CanDockFullScreen = true;
            isFullScreen = false;
            bar.RecalcLayout();

            // Listeners see IsFullScreen already false and the panel visible.
            if (UndockFullScreen != null)
                UndockFullScreen(this, new EventArgs());
        }

        /// <summary>
        /// Docks at a manager site, or beside dockPanel when one is given. This does nothing when
        /// the left flag is off, or when the manager already holds this name.
        /// </summary>
        public void DockLeft(DockPanel dockPanel = null)
        {
            if (bar.CanDockLeft)
            {
                DockPanelAt(DockAdress.Left, dockPanel);
            }
        }

        /// <summary>
        /// Docks after the last bar of the given document UI manager, or at the default left site
        /// when uiManager is null.
        /// </summary>
        public void DockLeftAdd(DocumentDockUIManager uiManager, eOrientation orient)
        {
            if (bar.CanDockLeft)
            {
                DockPanelOtherDockPanel(DockAdress.Left, uiManager, orient);
            }
        }

        /// <summary>
        /// Adds this item as a tab of existingBar, or docks at the left site when existingBar is
        /// null.
        /// </summary>
        public void DockLeftAddTab(Bar existingBar)
        {
            if (bar.CanDockLeft)
            {
                DockPanelTab(DockAdress.Left, existingBar);
            }
        }

        /// <summary>
        /// Same pattern as the left variants, gated on CanDockRight.
        /// </summary>
        public void DockRight(DockPanel dockPanel = null)
        {
            if (bar.CanDockRight)
            {
                DockPanelAt(DockAdress.Right, dockPanel);
            }
        }

        public void DockRightAdd(DocumentDockUIManager uiManager, eOrientation orient)
        {
            if (bar.CanDockRight)
            {
                DockPanelOtherDockPanel(DockAdress.Right, uiManager, orient);
            }
        }

        public void DockRightAddTab(Bar existingBar)
        {
            if (bar.CanDockRight)
            {
                DockPanelTab(DockAdress.Right, existingBar);
            }
        }

        /// <summary>
        /// Same pattern, gated on CanDockTop.
        /// </summary>
        public void DockTop(DockPanel dockPanel = null)
        {
            if (bar.CanDockTop)
            {
                DockPanelAt(DockAdress.Top, dockPanel);
            }
        }

        public void DockTopAdd(DocumentDockUIManager uiManager, eOrientation orient)
        {
            if (bar.CanDockTop)
            {
                DockPanelOtherDockPanel(DockAdress.Top, uiManager, orient);
            }
        }

        public void DockTopAddTab(Bar existingBar)
        {
            if (bar.CanDockTop)
            {
                DockPanelTab(DockAdress.Top, existingBar);
            }
        }

        /// <summary>
        /// The only side allowed by default for a newly built bar.
        /// </summary>
        public void DockBottom(DockPanel dockPanel = null)
        {
            if (bar.CanDockBottom)
            {
                DockPanelAt(DockAdress.Bottom, dockPanel);
            }
        }

        public void DockBottomAdd(DocumentDockUIManager uiManager, eOrientation orient)
        {
            if (bar.CanDockBottom)
            {
                DockPanelOtherDockPanel(DockAdress.Bottom, uiManager, orient);
            }
        }

        public void DockBottomAddTab(Bar existingBar)
        {
            if (bar.CanDockBottom)
            {
                DockPanelTab(DockAdress.Bottom, existingBar);
            }
        }

        /// <summary>
        /// Document variants target the manager's fill site, gated on CanDockDocument, which is
        /// false for a new bar.
        /// </summary>
        public void DockDocument(DockPanel dockPanel = null)
        {
            if (bar.CanDockDocument)
            {
                DockPanelAt(DockAdress.Document, dockPanel);
            }
        }

        public void DockDocumentAdd(DocumentDockUIManager uiManager, eOrientation orient)
        {
            if (bar.CanDockDocument)
            {
                DockPanelOtherDockPanel(DockAdress.Document, uiManager, orient);
            }
        }

        public void DockDocumentAddTab(Bar existingBar)
        {
            if (bar.CanDockDocument)
            {
                DockPanelTab(DockAdress.Document, existingBar);
            }
        }

        #endregion Public Methods

        #region Private Methods (12)
        /// <summary>
        /// Moves the Click handler from the old button to the new one. Passing the current button
        /// does nothing, which prevents a double subscription; passing null only detaches.
        /// </summary>
        private void SetStateButton(ButtonItem button)
        {
            if (stateButton != button)
            {
                if (stateButton != null)
                    stateButton.Click -= ItemVisibilityChanged;
                stateButton = button;
                if (stateButton != null)
                {
                    // Auto-check is turned off because ItemVisibilityChanged flips Checked itself;
                    // with both active, the state would toggle twice and the panel would not
                    // change.
                    stateButton.AutoCheckOnClick = false;
                    stateButton.Click += ItemVisibilityChanged;
                }
            }
        }

        /// <summary>
        /// Handles the state button click by toggling its check mark and applying the new state.
        /// For example, an unchecked button becomes checked and calls SetVisibility(true).
        /// </summary>
        private void ItemVisibilityChanged(object sender, EventArgs e)
        {
            stateButton.Checked = !stateButton.Checked;

            SetVisibility(stateButton.Checked);
        }

        /// <summary>
        /// Same name lookup that the Dock helpers use as their guard: true once the manager holds
        /// an item under this name.
        /// </summary>
        private bool DockPanelExist()
        {
            return barManager.GetItem(name) != null;
        }

        /// <summary>
        /// Only raises VisibilityChanged; listeners are expected to resize.
        /// </summary>
        private void SetPanelBarSize()
        {
            if (VisibilityChanged != null)
            {
                VisibilityChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Registers the bar and item with the manager and then places the bar. With no dockPanel,
        /// it goes to the site matching whereToDock; otherwise it goes to that side of dockPanel's
        /// bar. Skipped entirely when the name is already registered, so a repeat call or a
        /// reloaded panel does nothing.
        /// </summary>
        private void DockPanelAt(DockAdress whereToDock, DockPanel dockPanel = null)
        {
            DocumentBarContainer barContainer;

            // The item's presence in the manager marks the panel as already docked.
            if (barManager.GetItem(name) == null)
            {
                barManager.Bars.Add(bar);
                bar.Items.Add(dockItem);

                // No reference panel, so the bar goes to one of the manager's own sites.
                if (dockPanel == null)
                {
                    switch (whereToDock)
                    {
                        case DockAdress.Left:
                            barManager.LeftDockSite.GetDocumentUIManager().Dock(bar);
                            break;
                        case DockAdress.Right:
                            barManager.RightDockSite.GetDocumentUIManager().Dock(bar);
                            break;
                        case DockAdress.Top:
                            barManager.TopDockSite.GetDocumentUIManager().Dock(bar);
                            break;
                        case DockAdress.Bottom:
                            barManager.BottomDockSite.GetDocumentUIManager().Dock(bar);
                            break;
                        // Document docking adds the bar to the fill site inside a
                        // DocumentBarContainer. It also sets a fixed tab strip at the bottom with
                        // no close button, no grab handle and no tab navigation.
                        case DockAdress.Document:
                            barManager.FillDockSite.Controls.Add(bar);
                            barManager.FillDockSite.DocumentDockContainer.Documents.Add(barContainer = new DevComponents.DotNetBar.DocumentBarContainer(bar, 800, 200));
                            bar.DockTabAlignment = eTabStripAlignment.Bottom;
                            bar.GrabHandleStyle = eGrabHandleStyle.None;
                            bar.DockTabCloseButtonVisible = false;
                            bar.AlwaysDisplayDockTab = true;
                            bar.SelectedDockTab = 0;
                            bar.TabNavigation = false;
                            break;
                    }
                }
                else
                {
                    // Relative docking: barManager.Dock places this bar on the given side of
                    // dockPanel's bar, which must already be initialized.
                    switch (whereToDock)
                    {
                        case DockAdress.Left:
                            barManager.Dock(dockPanel.Bar, bar, eDockSide.Left);
                            break;
                        case DockAdress.Right:
                            barManager.Dock(dockPanel.Bar, bar, eDockSide.Right);
                            break;
                        case DockAdress.Top:
                            barManager.Dock(dockPanel.Bar, bar, eDockSide.Top);
                            break;
                        case DockAdress.Bottom:
                            barManager.Dock(dockPanel.Bar, bar, eDockSide.Bottom);
                            break;
                        case DockAdress.Document:
                            barManager.Dock(dockPanel.Bar, bar, eDockSide.Document);
                            break;
                    }
                }
                bar.RecalcLayout();
            }
        }

        /// <summary>
        /// Places the item as a tab in an existing bar, without registering this panel's own bar; a
        /// null bar falls back to DockPanelAt at the default site.
        /// </summary>
        private void DockPanelTab(DockAdress whereToDock, Bar existingBar)
        {
            if (barManager.GetItem(name) == null)
            {
                // The fallback returns right away, so the item is never added twice.
                if (existingBar == null)
                {
                    DockPanelAt(whereToDock);
                    return;
                }
                // Only the item moves; this.bar still refers to the unused bar until SetVisibility
                // picks up the hosting bar from the manager.
                existingBar.Items.Add(dockItem);
            }
        }

        /// <summary>
        /// Appends this bar next to the last bar already in uiManager's root container. A null
        /// uiManager falls back to DockPanelAt at the default site.
        /// </summary>
        private void DockPanelOtherDockPanel(DockAdress whereToDock, DocumentDockUIManager uiManager, eOrientation orient)
        {
            if (barManager.GetItem(name) == null)
            {
                // The fallback registers the bar itself, so the registration below is on the other
                // path only.
                if (uiManager == null)
                {
                    DockPanelAt(whereToDock);
                    return;
                }
                else
                {
                    barManager.Bars.Add(bar);
                }

                bar.Items.Add(dockItem);
                Bar lastBar = null;

                // Only a DocumentBarContainer at the end of the root list gives a bar to dock
                // against; an empty list or any other container leaves lastBar null.
                if (uiManager.RootDocumentDockContainer.Documents.Count > 0)
                {
                    if (uiManager.RootDocumentDockContainer.Documents[uiManager.RootDocumentDockContainer.Documents.Count - 1] is DocumentBarContainer)
                    {
                        DocumentBarContainer docContainter = (DocumentBarContainer)uiManager.RootDocumentDockContainer.Documents[uiManager.RootDocumentDockContainer.Documents.Count - 1];
                        lastBar = docContainter.Bar;
                    }
                }

                // For example, with orient Horizontal the new bar goes to the right of lastBar;
                // with any other orientation it goes below.
                if (lastBar != null)
                {
                    eDockSide side = eDockSide.Bottom;
                    if (orient == eOrientation.Horizontal)
                    {
                        side = eDockSide.Right;
                    }
                    uiManager.Dock(lastBar, bar, side);
                }
                else
                {
                    // With no bar to attach to, the UI manager places the bar itself.
                    uiManager.Dock(bar);
                }
            }
        }

        /// <summary>
        /// Mirror of UndockFromFullScreen: it sets the flag, hides the panel and recalculates the
        /// layout, then raises DockFullScreen.
        /// </summary>
        private void EnterFullScreen()
        {
            CanDockFullScreen = false;
            isFullScreen = true;
            SetVisibility(false);
            bar.RecalcLayout();

            // Listeners see IsFullScreen true and the panel hidden.
            if (DockFullScreen != null)
                DockFullScreen(this, new EventArgs());
        }

        private void ButtonFullScreenClick(object sender, EventArgs e)
        {
            DockToFullScreen();
        }

        #endregion Private Methods

        #region Nested Classes (1)

        /// <summary>
        /// Selects either a manager dock site or a side relative to another bar; Document maps to
        /// the fill site.
        /// </summary>
        private enum DockAdress
        {
            Left,
            Right,
            Top,
            Bottom,
            Document
        }

        #endregion Nested Classes

        #region Events (2)

        /// <summary>
        /// Raised from Dispose while IsDisposed is still false.
        /// </summary>
        protected virtual void OnDisposed()
        {
            if (Disposed != null)
                Disposed(this, new EventArgs());
        }

        #endregion Events

        #endregion Methods
    }
}
