// Stand-in for DlhSoft.Windows.Controls.GanttChartTaskListViewDocumentPaginator of the DlhSoft Gantt chart library (not served by
// any registry): prints the chart control as it stands on one page, inside the given margin.
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace DlhSoft.Windows.Controls
{
    public class GanttChartTaskListViewDocumentPaginator : DocumentPaginator
    {
        private readonly GanttChartTaskListView view;

        public GanttChartTaskListViewDocumentPaginator(GanttChartTaskListView view)
        {
            this.view = view;
            PageSize = new Size(view.ActualWidth, view.ActualHeight);
        }

        public Pen Border { get; set; }

        public Thickness Margin { get; set; }

        public override bool IsPageCountValid { get { return true; } }

        public override int PageCount { get { return 1; } }

        public override Size PageSize { get; set; }

        public override IDocumentPaginatorSource Source { get { return null; } }

        public override DocumentPage GetPage(int pageNumber)
        {
            if (pageNumber != 0) return DocumentPage.Missing;
            var contentBox = new Rect(Margin.Left, Margin.Top, PageSize.Width - Margin.Left - Margin.Right, PageSize.Height - Margin.Top - Margin.Bottom);
            return new DocumentPage(view, PageSize, new Rect(PageSize), contentBox);
        }
    }
}
