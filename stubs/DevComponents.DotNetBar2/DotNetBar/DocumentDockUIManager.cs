// Stand-in for DevComponents.DotNetBar.DocumentDockUIManager of the DevComponents DotNetBar control library
// (not served by any registry): docks bars into a dock site's document layout, one cell per bar, and sizes
// their cells.

namespace DevComponents.DotNetBar
{
    public class DocumentDockUIManager
    {
        private readonly DockSite _site;

        public DocumentDockUIManager(DockSite site)
        {
            _site = site;
        }

        /// <summary>The site's document layout; a site without one gets an empty one.</summary>
        public DocumentDockContainer RootDocumentDockContainer
        {
            get
            {
                if (_site.DocumentDockContainer == null)
                    _site.DocumentDockContainer = new DocumentDockContainer();
                return _site.DocumentDockContainer;
            }
        }

        /// <summary>Docks the bar into the site after the bars already there.</summary>
        public void Dock(Bar bar)
        {
            if (!_site.Controls.Contains(bar))
                _site.Controls.Add(bar);
            RootDocumentDockContainer.Documents.Add(new DocumentBarContainer(bar, bar.Width, bar.Height));
            _site.RecalcLayout();
        }

        /// <summary>
        /// Docks the bar beside the reference bar: before it for Left and Top, after it for Right and Bottom; on
        /// Document its items join the reference bar as tabs. A reference bar not in this site docks the bar last.
        /// </summary>
        public void Dock(Bar referenceBar, Bar bar, eDockSide side)
        {
            if (side == eDockSide.Document && referenceBar != null)
            {
                BaseItem[] items = new BaseItem[bar.Items.Count];
                bar.Items.CopyTo(items, 0);
                bar.Items.Clear();
                foreach (BaseItem item in items)
                    referenceBar.Items.Add(item);
                referenceBar.RecalcLayout();
                return;
            }
            int index = IndexOf(referenceBar);
            if (index < 0)
            {
                Dock(bar);
                return;
            }
            if (!_site.Controls.Contains(bar))
                _site.Controls.Add(bar);
            if (side == eDockSide.Right || side == eDockSide.Bottom)
                index++;
            RootDocumentDockContainer.Documents.Insert(index, new DocumentBarContainer(bar, bar.Width, bar.Height));
            _site.RecalcLayout();
        }

        /// <summary>Gives the bar's cell, and the bar, the width.</summary>
        public void SetBarWidth(Bar bar, int width)
        {
            bar.Width = width;
            int index = IndexOf(bar);
            if (index >= 0)
            {
                DocumentBarContainer cell = (DocumentBarContainer)RootDocumentDockContainer.Documents[index];
                cell.LayoutBounds = new System.Drawing.Size(width, cell.LayoutBounds.Height);
            }
        }

        /// <summary>Gives the bar's cell, and the bar, the height.</summary>
        public void SetBarHeight(Bar bar, int height)
        {
            bar.Height = height;
            int index = IndexOf(bar);
            if (index >= 0)
            {
                DocumentBarContainer cell = (DocumentBarContainer)RootDocumentDockContainer.Documents[index];
                cell.LayoutBounds = new System.Drawing.Size(cell.LayoutBounds.Width, height);
            }
        }

        private int IndexOf(Bar bar)
        {
            var documents = RootDocumentDockContainer.Documents;
            for (int i = 0; i < documents.Count; i++)
                if (documents[i] is DocumentBarContainer cell && cell.Bar == bar)
                    return i;
            return -1;
        }
    }
}
