// Stand-in for DevComponents.DotNetBar.DotNetBarManager of the DevComponents DotNetBar control library
// (not served by any registry): the component that owns a form's bars and reports the active dock container;
// it docks bars into the form's dock sites and saves and restores their arrangement as XML definitions.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml;

namespace DevComponents.DotNetBar
{
    public class DotNetBarManager : Component
    {
        /// <summary>The bars the manager owns.</summary>
        public List<Bar> Bars { get; } = new List<Bar>();

        /// <summary>Raised when another dock container item becomes active.</summary>
        public event EventHandler<ActiveDockContainerChangedEventArgs> ActiveDockContainerChanged;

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

        public DockSite LeftDockSite { get; set; }

        public DockSite RightDockSite { get; set; }

        public DockSite TopDockSite { get; set; }

        public DockSite BottomDockSite { get; set; }

        /// <summary>The site of the document area in the middle of the form.</summary>
        public DockSite FillDockSite { get; set; }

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
                            bar.Items.Add(new DockContainerItem(tab.GetAttribute("name"), tab.GetAttribute("text")) { Visible = tab.GetAttribute("visible") != "0" });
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

        /// <summary>Reports that a dock container item became active or inactive.</summary>
        protected virtual void OnActiveDockContainerChanged(ActiveDockContainerChangedEventArgs e)
        {
            ActiveDockContainerChanged?.Invoke(this, e);
        }
    }
}
