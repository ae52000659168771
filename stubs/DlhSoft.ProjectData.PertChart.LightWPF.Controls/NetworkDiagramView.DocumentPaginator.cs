// Stand-in for DlhSoft.Windows.Controls.Pert.NetworkDiagramView.DocumentPaginator of the DlhSoft PERT chart library
// (not served by any registry): prints the diagram control as it stands on one page.
using System.Windows;
using System.Windows.Documents;

namespace DlhSoft.Windows.Controls.Pert
{
    public partial class NetworkDiagramView
    {
        public class DocumentPaginator : System.Windows.Documents.DocumentPaginator
        {
            private readonly NetworkDiagramView view;

            public DocumentPaginator(NetworkDiagramView view)
            {
                this.view = view;
                PageSize = new Size(view.ActualWidth, view.ActualHeight);
            }

            public override bool IsPageCountValid { get { return true; } }

            public override int PageCount { get { return 1; } }

            public override Size PageSize { get; set; }

            public override IDocumentPaginatorSource Source { get { return null; } }

            public override DocumentPage GetPage(int pageNumber)
            {
                return pageNumber == 0 ? new DocumentPage(view) : DocumentPage.Missing;
            }
        }
    }
}
