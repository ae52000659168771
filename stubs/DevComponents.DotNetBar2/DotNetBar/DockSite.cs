// Stand-in for DevComponents.DotNetBar.DockSite of the DevComponents DotNetBar control library
// (not served by any registry): the panel at a form's edge that holds docked bars; its layout (each bar's
// name, size and visibility) is saved to and loaded from an XML element.
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

namespace DevComponents.DotNetBar
{
    public class DockSite : Control
    {
        /// <summary>The document layout of the bars docked here.</summary>
        public DocumentDockContainer DocumentDockContainer { get; set; }

        /// <summary>The manager that names this site as one of its dock sites, or null.</summary>
        internal DotNetBarManager Owner { get; set; }

        /// <summary>A bar put in a site of a manager joins the manager's bars.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (Owner != null && e.Control is Bar bar && !Owner.Bars.Contains(bar))
                Owner.Bars.Add(bar);
        }

        private DocumentDockUIManager _documentUIManager;

        /// <summary>The manager that docks bars into this site's document layout.</summary>
        public DocumentDockUIManager GetDocumentUIManager()
        {
            if (_documentUIManager == null)
                _documentUIManager = new DocumentDockUIManager(this);
            return _documentUIManager;
        }

        /// <summary>Lays the docked bars out again.</summary>
        public void RecalcLayout()
        {
            PerformLayout();
        }

        /// <summary>Writes one child element per docked bar: its name, width, height and visibility.</summary>
        public void SaveLayout(XmlElement parent)
        {
            foreach (Control control in Controls)
            {
                if (!(control is Bar bar))
                    continue;
                XmlElement element = parent.OwnerDocument.CreateElement("bar");
                element.SetAttribute("name", bar.Name);
                element.SetAttribute("width", bar.Width.ToString(CultureInfo.InvariantCulture));
                element.SetAttribute("height", bar.Height.ToString(CultureInfo.InvariantCulture));
                element.SetAttribute("visible", bar.Visible ? "1" : "0");
                parent.AppendChild(element);
            }
        }

        /// <summary>Gives the docked bars named in the element the size and visibility saved there.</summary>
        public void LoadLayout(XmlElement parent)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                if (!(node is XmlElement element) || element.Name != "bar")
                    continue;
                foreach (Control control in Controls)
                {
                    if (control is Bar bar && bar.Name == element.GetAttribute("name"))
                    {
                        int value;
                        if (int.TryParse(element.GetAttribute("width"), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                            bar.Width = value;
                        if (int.TryParse(element.GetAttribute("height"), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                            bar.Height = value;
                        bar.Visible = element.GetAttribute("visible") != "0";
                    }
                }
            }
            RecalcLayout();
        }
    }
}
