// Stand-in for DevComponents.DotNetBar.DocumentDockContainer of the DevComponents DotNetBar control library
// (not served by any registry): a document dock layout of cells side by side.
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class DocumentDockContainer : DocumentBaseContainer
    {
        /// <summary>An empty layout.</summary>
        public DocumentDockContainer()
            : this(new DocumentBaseContainer[0], eOrientation.Horizontal)
        {
        }

        public DocumentDockContainer(DocumentBaseContainer[] documents, eOrientation orientation)
        {
            Documents = new List<DocumentBaseContainer>(documents);
            Orientation = orientation;
        }

        public List<DocumentBaseContainer> Documents { get; }

        public eOrientation Orientation { get; set; }

        public DockStyle Dock { get; set; }
    }
}
