// Stand-in for DevComponents.DotNetBar.Bar of the DevComponents DotNetBar control library
// (not served by any registry): a tool, status or dock bar; it keeps its items in order and shows them in a row (an item that carries
// a control shows that control, the others their image and text), and a click on an item clicks it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Bar : Control, System.ComponentModel.ISupportInitialize
    {
        public Bar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            Items = new SubItemsCollection(OnItemAdded);
        }

        public SubItemsCollection Items { get; }

        /// <summary>Raised before one of the bar's menus opens; a handler may cancel the opening (the stand-in opens no menu from the bar itself).</summary>
        public event DotNetBarManager.PopupOpenEventHandler PopupOpen;

        /// <summary>Raised after one of the bar's menus closed (the stand-in opens no menu from the bar itself; 053's nesting screen attaches it).</summary>
        public event System.EventHandler PopupClose;

        public BarBackgroundStyle BackgroundStyle { get; } = new BarBackgroundStyle();

        /// <summary>The colour of the line under a single-line bar (this stand-in keeps the setting only; 053's component search sets it).</summary>
        public System.Drawing.Color SingleLineColor { get; set; }

        /// <summary>The button of the bar that accepts a dialog, or null.</summary>
        public ButtonItem OkButton { get; set; }

        /// <summary>A bar with the given caption.</summary>
        public Bar(string text)
            : this()
        {
            Text = text;
        }

        /// <summary>Whether the tab strip of a docked bar shows even with one tab.</summary>
        public bool AlwaysDisplayDockTab { get; set; }

        public eTabStripAlignment DockTabAlignment { get; set; }

        /// <summary>Whether a docked bar shows its tab strip at all; kept (the stand-in draws no tabs).</summary>
        public bool DockTabVisible { get; set; } = true;

        public bool DockTabCloseButtonVisible { get; set; }
        // Whether a single docked tab shows its close button (053's text-entry dialog sets it).
        public bool CloseSingleTab { get; set; }

        /// <summary>The height, in pixels, of the tab strip of a docked bar.</summary>
        public int DockTabStripHeight { get; set; }

        /// <summary>The tab strip of a docked bar, null while it shows no tabs.</summary>
        public TabStrip DockTabControl { get; set; }

        /// <summary>The index of the selected tab of a docked bar.</summary>
        public int SelectedDockTab { get; set; }

        /// <summary>The dock tab selected on the bar, or null; selecting one shows its caption on the bar when AutoSyncBarCaption is on.</summary>
        public DockContainerItem SelectedDockContainerItem
        {
            get { return SelectedDockTab >= 0 && SelectedDockTab < Items.Count ? Items[SelectedDockTab] as DockContainerItem : null; }
            set
            {
                int index = Items.IndexOf(value);
                if (index < 0)
                    return;
                SelectedDockTab = index;
                if (AutoSyncBarCaption)
                    Text = value.Text;
            }
        }

        /// <summary>The dock site that holds the bar, or null while it is not docked.</summary>
        public Control DockedSite => Parent as DockSite;

        public bool AutoHideTabTextAlwaysVisible { get; set; }
        /// <summary>Whether the bar animates when it hides (the stand-in draws no animation).</summary>
        public bool AnimateHide { get; set; }

        /// <summary>Whether the bar's caption follows the text of its selected dock tab.</summary>
        public bool AutoSyncBarCaption { get; set; }

        /// <summary>The menu the bar's customize button opens, or null.</summary>
        public BaseItem CustomizeMenu { get; set; }

        /// <summary>Closes the dock tab as if from code (see the overload with a source).</summary>
        public void CloseDockTab(DockContainerItem item)
        {
            CloseDockTab(item, eEventSource.Code);
        }

        /// <summary>
        /// Closes the dock tab: the manager of the bar's dock site raises DockTabClosing first, whose handler may ask
        /// that the tab be taken out of the bar; else the tab is hidden. With no visible tab left the manager
        /// raises BarClosing (sender: the bar), and unless a handler cancels it the bar hides; else another visible
        /// tab is selected.
        /// </summary>
        public void CloseDockTab(DockContainerItem item, eEventSource source)
        {
            DotNetBarManager manager = (DockedSite as DockSite)?.Owner;
            DockTabClosingEventArgs closing = new DockTabClosingEventArgs(item);
            manager?.RaiseDockTabClosing(this, closing);
            if (closing.RemoveDockTab)
            {
                Items.Remove(item);
                if (item.Control != null)
                    Controls.Remove(item.Control);
            }
            else
                item.Visible = false;
            DockContainerItem next = null;
            foreach (BaseItem other in Items)
                if (other is DockContainerItem tab && tab.Visible)
                {
                    next = tab;
                    break;
                }
            if (next == null)
            {
                BarClosingEventArgs barClosing = new BarClosingEventArgs();
                manager?.RaiseBarClosing(this, barClosing);
                if (!barClosing.Cancel)
                    Visible = false;
            }
            else if (SelectedDockContainerItem == item || !Items.Contains(item))
                SelectedDockContainerItem = next;
        }

        /// <summary>The size of the images the bar's items show.</summary>
        public eBarImageSize ImageSize { get; set; }

        /// <summary>The colours the bar is painted with.</summary>
        public ColorScheme ColorScheme { get; set; } = new ColorScheme();

        /// <summary>The image list its items' image indexes point into, or null.</summary>
        public System.Windows.Forms.ImageList Images { get; set; }

        public eBackgroundImagePosition BackgroundImagePosition { get; set; }

        /// <summary>Whether the bar keeps its place across (horizontal) or along (vertical) its dock site; the stand-in's bars are not dragged, so these only hold the setting.</summary>
        public bool LockedHorizontal { get; set; }

        public bool LockedVertical { get; set; }

        /// <summary>Whether the user may drag the bar; the stand-in's bars are not dragged, so this only holds the setting.</summary>
        public bool Movable { get; set; } = true;

        /// <summary>Whether the user may move the bar, and reorder its tabs; the stand-in's bars are not dragged, so these only hold the setting.</summary>
        public bool CanMove { get; set; } = true;

        public bool CanAutoHide { get; set; } = true;

        /// <summary>Whether the docked bar is in auto-hide state (held; the stand-in's bars stay shown).</summary>
        public bool AutoHide { get; set; }

        /// <summary>The border drawn around the bar while it is docked.</summary>
        public eBorderType DockedBorderStyle { get; set; }

        public bool CanReorderTabs { get; set; } = true;

        public bool MenuBar { get; set; }

        public bool ShowToolTips { get; set; }

        /// <summary>Whether the bar shows a size grip (kept; the stand-in draws none).</summary>
        public SizeGripStyle SizeGripStyle { get; set; }

        public bool AntiAlias { get; set; }

        /// <summary>How long, in milliseconds, an auto-hidden bar takes to slide; the stand-in does not animate.</summary>
        public int AutoHideAnimationTime { get; set; } = 100;

        public eBarType BarType { get; set; }

        public bool CanCustomize { get; set; }

        public bool CanHide { get; set; }

        public bool CanUndock { get; set; }

        public bool CanDockBottom { get; set; }

        public bool CanDockTop { get; set; }

        public bool CanDockLeft { get; set; }

        public bool CanDockRight { get; set; }

        public bool CanDockDocument { get; set; }

        public eOrientation DockOrientation { get; set; }

        public eDockSide DockSide { get; set; }

        public eGrabHandleStyle GrabHandleStyle { get; set; }

        public eLayoutType LayoutType { get; set; }

        public int ItemSpacing { get; set; }

        public int PaddingBottom { get; set; }

        public int PaddingLeft { get; set; }

        public int PaddingRight { get; set; }

        public int PaddingTop { get; set; }

        public bool RoundCorners { get; set; }

        public bool Stretch { get; set; }

        /// <summary>Whether changes the user makes to the bar's layout are kept (the stand-in keeps no layout).</summary>
        public bool SaveLayoutChanges { get; set; }

        public eDotNetBarStyle Style { get; set; }

        /// <summary>The bar as XML: its name, caption, visibility and dock tabs (as DotNetBarManager.Definition writes each bar).</summary>
        public string Definition
        {
            get
            {
                var document = new System.Xml.XmlDocument();
                System.Xml.XmlElement element = document.CreateElement("bar");
                document.AppendChild(element);
                element.SetAttribute("name", Name);
                element.SetAttribute("text", Text);
                element.SetAttribute("visible", Visible ? "1" : "0");
                foreach (BaseItem item in Items)
                {
                    if (!(item is DockContainerItem))
                        continue;
                    System.Xml.XmlElement tab = document.CreateElement("item");
                    tab.SetAttribute("name", item.Name);
                    tab.SetAttribute("text", item.Text);
                    element.AppendChild(tab);
                }
                return document.OuterXml;
            }
        }

        public bool TabNavigation { get; set; }

        public void RecalcLayout()
        {
            PerformLayout();
        }

        public void RecalcSize()
        {
            PerformLayout();
        }

        /// <summary>Raised when an item on the bar is clicked.</summary>
        public event EventHandler ItemClick;

        /// <summary>Called when an item on the bar is clicked; raises ItemClick with the item as sender.</summary>
        protected virtual void OnItemClick(BaseItem item, EventArgs e)
        {
            ItemClick?.Invoke(item, e);
        }

        private void OnItemAdded(BaseItem item)
        {
            item.Owner = this;
            item.Click += (sender, e) => OnItemClick(item, e);
            item.VisibleChanged += (sender, e) => Invalidate();
            item.EnabledChanged += (sender, e) => Invalidate();
            if (item is ControlContainerItem container && container.Control != null && !Controls.Contains(container.Control))
                Controls.Add(container.Control);
            if (item is DockContainerItem dock && dock.Control != null && !Controls.Contains(dock.Control))
                Controls.Add(dock.Control);
        }

        /// <summary>
        /// Lays the visible items out in a row, each as wide as its image and text (an item that carries a control, as its
        /// control): the Far-aligned ones together at the right, the others from the left, each group in its order. The tabs
        /// of a dock bar (DockContainerItem) show their controls and take no place in the row.
        /// </summary>
        private void LayoutItems()
        {
            int height = Math.Max(ClientSize.Height - 4, 0);
            int left = 2;
            int farWidth = 0;
            foreach (BaseItem item in Items)
            {
                if (item.Visible && !(item is DockContainerItem) && item.ItemAlignment == eItemAlignment.Far)
                    farWidth += ItemWidth(item) + ItemSpacing;
            }
            int right = ClientSize.Width - 2 - farWidth;
            foreach (BaseItem item in Items)
            {
                if (!item.Visible || item is DockContainerItem)
                    continue;
                int width = ItemWidth(item);
                if (item.ItemAlignment == eItemAlignment.Far)
                {
                    item.Bounds = new Rectangle(right, 2, width, height);
                    right += width + ItemSpacing;
                }
                else
                {
                    item.Bounds = new Rectangle(left, 2, width, height);
                    left += width + ItemSpacing;
                }
                if (item is ControlContainerItem container && container.Control != null)
                    container.Control.Location = new Point(item.Bounds.Left, 2 + Math.Max((height - container.Control.Height) / 2, 0));
            }
        }

        private int ItemWidth(BaseItem item)
        {
            if (item is ControlContainerItem container && container.Control != null)
                return container.Control.Width;
            return TextRenderer.MeasureText(item.Text ?? "", Font).Width + (ItemImage(item) != null ? 20 : 0) + 12;
        }

        private static Image ItemImage(BaseItem item)
        {
            ButtonItem button = item as ButtonItem;
            return button == null ? null : button.Image ?? button.Icon?.ToBitmap();
        }

        /// <summary>Whether the bar draws the item itself (its image and text), rather than a control of its own.</summary>
        private static bool IsDrawn(BaseItem item)
        {
            return item.Visible && !(item is DockContainerItem) && !(item is ControlContainerItem);
        }

        /// <summary>Draws the items that carry no control: a button in a raised frame (sunk while checked), its image, then its text.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            LayoutItems();
            foreach (BaseItem item in Items)
            {
                if (!IsDrawn(item))
                    continue;
                Rectangle bounds = item.Bounds;
                if (item is ButtonItem button)
                    ControlPaint.DrawBorder3D(e.Graphics, bounds, button.Checked ? Border3DStyle.SunkenOuter : Border3DStyle.RaisedInner);
                int left = bounds.Left + 6;
                Image image = ItemImage(item);
                if (image != null)
                {
                    e.Graphics.DrawImage(image, left, bounds.Top + (bounds.Height - 16) / 2, 16, 16);
                    left += 20;
                }
                TextRenderer.DrawText(e.Graphics, item.Text, Font, new Rectangle(left, bounds.Top, Math.Max(bounds.Right - left, 0), bounds.Height),
                    item.Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
        }

        /// <summary>A left click on an enabled item the bar draws clicks it; a button with sub-items then opens them as a menu below it.</summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left)
                return;
            LayoutItems();
            foreach (BaseItem item in Items)
            {
                if (!IsDrawn(item) || !item.Enabled || !item.Bounds.Contains(e.Location))
                    continue;
                item.RaiseClick();
                if (item is ButtonItem button && button.VisibleSubItems > 0)
                    button.Popup(PointToScreen(new Point(item.Bounds.Left, item.Bounds.Bottom)));
                return;
            }
        }

        public bool IsMaximized { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            PerformLayout();
        }
    }
}
