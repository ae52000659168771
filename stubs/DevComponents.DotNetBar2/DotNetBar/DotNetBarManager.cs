// Stand-in for DevComponents.DotNetBar.DotNetBarManager of the DevComponents DotNetBar control library
// (not served by any registry): the component that owns a form's bars and reports the active dock container;
// it docks bars into the form's dock sites and saves and restores their arrangement as XML definitions; a bar
// put in one of its dock sites joins its bars, and it raises DockTabClosing and BarClosing when a bar closes a tab.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml;

namespace DevComponents.DotNetBar
{
    public class DotNetBarManager : Component
    {
        /// <summary>The handler of a bar's or popup item's PopupOpen.</summary>
        public delegate void PopupOpenEventHandler(object sender, PopupOpenEventArgs e);

        public DotNetBarManager()
        {
        }

        /// <summary>A manager that the container disposes with its other components.</summary>
        public DotNetBarManager(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        /// <summary>The bars the manager owns; a bar put in one of its dock sites joins them.</summary>
        public Bars Bars { get; } = new Bars();

        /// <summary>The items the manager holds for its bars.</summary>
        public SubItemsCollection Items { get; } = new SubItemsCollection();

        /// <summary>The shortcuts that the manager passes on to the focused control instead of keeping for its items.</summary>
        public List<eShortcut> AutoDispatchShortcuts { get; } = new List<eShortcut>();

        /// <summary>Whether a docked bar may fill the whole form; kept, not acted on.</summary>
        public bool EnableFullSizeDock { get; set; } = true;

        /// <summary>Whether the manager watches the keyboard through a system hook; kept, not acted on.</summary>
        public bool UseHook { get; set; }

        /// <summary>The images the items of the bars take by index.</summary>
        public System.Windows.Forms.ImageList Images { get; set; }

        /// <summary>The form whose keys and dock sites the manager serves.</summary>
        public System.Windows.Forms.Form ParentForm { get; set; }

        /// <summary>The user control whose keys and dock sites the manager serves, in place of a form.</summary>
        public System.Windows.Forms.UserControl ParentUserControl { get; set; }

        public eDotNetBarStyle Style { get; set; }

        /// <summary>The key text the designer wrote; the stand-in keeps it and checks nothing.</summary>
        public string LicenseKey { get; set; } = "";

        /// <summary>Whether the bars take the application's shared colour scheme.</summary>
        public bool UseGlobalColorScheme { get; set; }

        /// <summary>Whether the user may customise the bars.</summary>
        public bool AllowUserBarCustomize { get; set; } = true;

        /// <summary>Whether the bars shown in the document area take the document bar look.</summary>
        public bool ApplyDocumentBarStyle { get; set; } = true;

        /// <summary>Whether a right click on a bar opens the customise menu.</summary>
        public bool ShowCustomizeContextMenu { get; set; } = true;

        public delegate void BarClosingEventHandler(object sender, BarClosingEventArgs e);

        /// <summary>Raised, with the bar as sender, when a bar is about to close; a handler may keep it open.</summary>
        public event BarClosingEventHandler BarClosing;

        /// <summary>Raised, with the bar as sender, when a dock tab of one of the bars is about to close.</summary>
        public event DockTabClosingEventHandler DockTabClosing;

        internal void RaiseBarClosing(Bar bar, BarClosingEventArgs e)
        {
            BarClosing?.Invoke(bar, e);
        }

        /// <summary>Raised, with the bar as sender, when a dock tab of one of the bars closes, after DockTabClosing; a handler may ask that the tab be taken out of the bar.</summary>
        public event DockTabClosingEventHandler DockTabClosed;

        /// <summary>Raised, with the dock container item as sender, for each dock tab that setting Definition builds (it holds no control yet).</summary>
        public event EventHandler ContainerLoadControl;

        internal void RaiseDockTabClosing(Bar bar, DockTabClosingEventArgs e)
        {
            DockTabClosing?.Invoke(bar, e);
            DockTabClosed?.Invoke(bar, e);
        }

        /// <summary>Raised when another dock container item becomes active.</summary>
        public event EventHandler<ActiveDockContainerChangedEventArgs> ActiveDockContainerChanged;

        /// <summary>Raised for each dock tab as Definition writes it, with the element that holds it.</summary>
        public event SerializeItemEventHandler SerializeItem;

        /// <summary>Takes the bar from the manager and from the dock site that holds it; a null bar is ignored.</summary>
        public void RemoveBar(Bar bar)
        {
            if (bar == null)
                return;
            Bars.Remove(bar);
            bar.Parent?.Controls.Remove(bar);
        }

        public bool IsDisposed { get; private set; }

        protected override void Dispose(bool disposing)
        {
            IsDisposed = true;
            base.Dispose(disposing);
        }

        private DockSite _leftDockSite, _rightDockSite, _topDockSite, _bottomDockSite, _fillDockSite;
        private DockSite _toolbarLeftDockSite, _toolbarRightDockSite, _toolbarTopDockSite, _toolbarBottomDockSite;

        /// <summary>Makes the site one of the manager's: the bars it holds, and those put in it later, join Bars.</summary>
        private void SetSite(ref DockSite field, DockSite site)
        {
            if (field != null && field.Owner == this)
                field.Owner = null;
            field = site;
            if (site == null)
                return;
            site.Owner = this;
            foreach (System.Windows.Forms.Control control in site.Controls)
                if (control is Bar bar && !Bars.Contains(bar))
                    Bars.Add(bar);
        }

        public DockSite LeftDockSite { get { return _leftDockSite; } set { SetSite(ref _leftDockSite, value); } }

        public DockSite RightDockSite { get { return _rightDockSite; } set { SetSite(ref _rightDockSite, value); } }

        public DockSite TopDockSite { get { return _topDockSite; } set { SetSite(ref _topDockSite, value); } }

        public DockSite BottomDockSite { get { return _bottomDockSite; } set { SetSite(ref _bottomDockSite, value); } }

        /// <summary>The site of the document area in the middle of the form.</summary>
        public DockSite FillDockSite { get { return _fillDockSite; } set { SetSite(ref _fillDockSite, value); } }

        /// <summary>The sites at the form's edges that hold tool bars.</summary>
        public DockSite ToolbarLeftDockSite { get { return _toolbarLeftDockSite; } set { SetSite(ref _toolbarLeftDockSite, value); } }

        public DockSite ToolbarRightDockSite { get { return _toolbarRightDockSite; } set { SetSite(ref _toolbarRightDockSite, value); } }

        public DockSite ToolbarTopDockSite { get { return _toolbarTopDockSite; } set { SetSite(ref _toolbarTopDockSite, value); } }

        public DockSite ToolbarBottomDockSite { get { return _toolbarBottomDockSite; } set { SetSite(ref _toolbarBottomDockSite, value); } }

        /// <summary>While true, the manager does not lay the bars out after each change.</summary>
        public bool SuspendLayout { get; set; }

        /// <summary>Whether Definition also holds the bars docked in the document area.</summary>
        public bool IncludeDockDocumentsInDefinition { get; set; }

        /// <summary>The item of that name on any of the bars, or null.</summary>
        public BaseItem GetItem(string name)
        {
            foreach (Bar bar in Bars)
            {
                BaseItem item = FindItem(bar.Items, name);
                if (item != null)
                    return item;
            }
            return null;
        }

        private static BaseItem FindItem(SubItemsCollection items, string name)
        {
            foreach (BaseItem item in items)
            {
                if (item.Name == name)
                    return item;
                BaseItem sub = FindItem(item.SubItems, name);
                if (sub != null)
                    return sub;
            }
            return null;
        }

        /// <summary>The bar that holds the item, or null.</summary>
        public Bar GetItemBar(BaseItem item)
        {
            foreach (Bar bar in Bars)
                if (bar.Items.Contains(item))
                    return bar;
            return null;
        }

        /// <summary>Docks the bar beside the reference bar, in the site that holds the reference bar.</summary>
        public void Dock(Bar referenceBar, Bar bar, eDockSide side)
        {
            ((DockSite)referenceBar.DockedSite).GetDocumentUIManager().Dock(referenceBar, bar, side);
        }

        private DockSite GetSite(eDockSide side)
        {
            switch (side)
            {
                case eDockSide.Left: return LeftDockSite;
                case eDockSide.Right: return RightDockSite;
                case eDockSide.Top: return TopDockSite;
                case eDockSide.Bottom: return BottomDockSite;
                case eDockSide.Document: return FillDockSite;
                default: return null;
            }
        }

        private eDockSide GetSide(Bar bar)
        {
            foreach (eDockSide side in new[] { eDockSide.Left, eDockSide.Right, eDockSide.Top, eDockSide.Bottom, eDockSide.Document })
                if (bar.DockedSite != null && bar.DockedSite == GetSite(side))
                    return side;
            return eDockSide.None;
        }

        /// <summary>
        /// The bars as XML: each bar's name, caption, side, size and visibility, with its dock tabs. Setting it
        /// builds and docks the bars it holds whose tabs the manager does not hold yet.
        /// </summary>
        public string Definition
        {
            get
            {
                XmlDocument document = new XmlDocument();
                XmlElement root = document.CreateElement("dotnetbar");
                document.AppendChild(root);
                foreach (Bar bar in Bars)
                {
                    eDockSide side = GetSide(bar);
                    if (side == eDockSide.Document && !IncludeDockDocumentsInDefinition)
                        continue;
                    XmlElement element = document.CreateElement("bar");
                    element.SetAttribute("name", bar.Name);
                    element.SetAttribute("text", bar.Text);
                    element.SetAttribute("side", side.ToString());
                    element.SetAttribute("width", bar.Width.ToString(CultureInfo.InvariantCulture));
                    element.SetAttribute("height", bar.Height.ToString(CultureInfo.InvariantCulture));
                    element.SetAttribute("visible", bar.Visible ? "1" : "0");
                    foreach (BaseItem item in bar.Items)
                    {
                        if (!(item is DockContainerItem))
                            continue;
                        XmlElement tab = document.CreateElement("item");
                        tab.SetAttribute("name", item.Name);
                        tab.SetAttribute("text", item.Text);
                        tab.SetAttribute("visible", item.Visible ? "1" : "0");
                        element.AppendChild(tab);
                        SerializeItem?.Invoke(this, new SerializeItemEventArgs(item, tab));
                    }
                    root.AppendChild(element);
                }
                return document.OuterXml;
            }
            set
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(value);
                foreach (XmlNode node in document.DocumentElement.ChildNodes)
                {
                    if (!(node is XmlElement element) || element.Name != "bar")
                        continue;
                    Bar bar = new Bar(element.GetAttribute("text")) { Name = element.GetAttribute("name") };
                    foreach (XmlNode child in element.ChildNodes)
                        if (child is XmlElement tab && tab.Name == "item" && GetItem(tab.GetAttribute("name")) == null)
                        {
                            DockContainerItem item = new DockContainerItem(tab.GetAttribute("name"), tab.GetAttribute("text")) { Visible = tab.GetAttribute("visible") != "0" };
                            bar.Items.Add(item);
                            ContainerLoadControl?.Invoke(item, EventArgs.Empty);
                        }
                    if (bar.Items.Count == 0)
                        continue;
                    int size;
                    if (int.TryParse(element.GetAttribute("width"), NumberStyles.Integer, CultureInfo.InvariantCulture, out size))
                        bar.Width = size;
                    if (int.TryParse(element.GetAttribute("height"), NumberStyles.Integer, CultureInfo.InvariantCulture, out size))
                        bar.Height = size;
                    bar.Visible = element.GetAttribute("visible") != "0";
                    Bars.Add(bar);
                    eDockSide side;
                    if (Enum.TryParse(element.GetAttribute("side"), out side) && GetSite(side) != null)
                        GetSite(side).GetDocumentUIManager().Dock(bar);
                }
            }
        }

        /// <summary>The sizes and visibility of the bars in each dock site, as XML; setting it gives them back.</summary>
        public string LayoutDefinition
        {
            get
            {
                XmlDocument document = new XmlDocument();
                XmlElement root = document.CreateElement("layout");
                document.AppendChild(root);
                foreach (eDockSide side in new[] { eDockSide.Left, eDockSide.Right, eDockSide.Top, eDockSide.Bottom, eDockSide.Document })
                {
                    if (GetSite(side) == null)
                        continue;
                    XmlElement element = document.CreateElement("site");
                    element.SetAttribute("side", side.ToString());
                    GetSite(side).SaveLayout(element);
                    root.AppendChild(element);
                }
                return document.OuterXml;
            }
            set
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(value);
                foreach (XmlNode node in document.DocumentElement.ChildNodes)
                {
                    eDockSide side;
                    if (node is XmlElement element && Enum.TryParse(element.GetAttribute("side"), out side) && GetSite(side) != null)
                        GetSite(side).LoadLayout(element);
                }
            }
        }

        /// <summary>The dock container item last reported active; null when none is.</summary>
        public DockContainerItem ActiveDockContainerItem { get; private set; }

        /// <summary>Reports that a dock container item became active or inactive.</summary>
        protected virtual void OnActiveDockContainerChanged(ActiveDockContainerChangedEventArgs e)
        {
            if (e.IsActive)
                ActiveDockContainerItem = e.Item;
            else if (ActiveDockContainerItem == e.Item)
                ActiveDockContainerItem = null;
            ActiveDockContainerChanged?.Invoke(this, e);
        }
    }
}
