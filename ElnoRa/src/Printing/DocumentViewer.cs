using System;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace ElnoRa.Printing
{
    /// <summary>
    /// Windows Forms host of the WPF document viewer (WpfDocumentViewer), for the XPS viewer screen: shows a
    /// document, moves between its pages and zooms it, and tells when the page or the zoom changes.
    /// </summary>
    public class DocumentViewer : UserControl
    {
        private readonly ElementHost host = new ElementHost();

        private readonly WpfDocumentViewer viewer = new WpfDocumentViewer();

        public event EventHandler ZoomChanged;

        public event EventHandler MasterPageNumberChanged;

        public DocumentViewer()
        {
            host.Dock = DockStyle.Fill;
            host.Child = viewer;
            viewer.MasterPageNumberChanged += (s, e) => MasterPageNumberChanged?.Invoke(this, EventArgs.Empty);
            Controls.Add(host);
        }

        /// <summary>The zoom in percent.</summary>
        public double Zoom
        {
            get { return viewer.Zoom; }
            set
            {
                if (viewer.Zoom != value)
                {
                    viewer.Zoom = value;
                    ZoomChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public IDocumentPaginatorSource Document
        {
            get { return viewer.Document; }
            set { viewer.Document = value; }
        }

        public int MasterPageNumber => viewer.MasterPageNumber;

        public int PageCount => viewer.PageCount;

        public void FirstPage() => viewer.FirstPage();

        public void PreviousPage() => viewer.PreviousPage();

        public void NextPage() => viewer.NextPage();

        public void LastPage() => viewer.LastPage();
    }
}
