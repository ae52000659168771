// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
using System.Windows.Forms;

namespace CrystalDecisions.Windows.Forms
{
    /// <summary>
    /// The report viewer. The stand-in renders no page: it is an empty control that keeps its settings; a report shows
    /// as one page.
    /// </summary>
    public class CrystalReportViewer : Control
    {
        public CrystalReportViewer()
        {
            Controls.Add(new PageView { Dock = DockStyle.Fill });
        }

        public event NavigateEventHandler Navigate;

        public object ReportSource { get; set; }

        public int ActiveViewIndex { get; set; }

        public BorderStyle BorderStyle { get; set; }

        public bool DisplayBackgroundEdge { get; set; }

        public bool DisplayStatusBar { get; set; }

        public bool DisplayToolbar { get; set; }

        public bool EnableToolTips { get; set; }

        public bool ShowCloseButton { get; set; }

        public bool ShowExportButton { get; set; }

        public bool ShowGotoPageButton { get; set; }

        public bool ShowGroupTreeButton { get; set; }

        public bool ShowPageNavigateButtons { get; set; }

        public bool ShowParameterPanelButton { get; set; }

        public bool ShowPrintButton { get; set; }

        public bool ShowRefreshButton { get; set; }

        public bool ShowTextSearchButton { get; set; }

        public bool ShowZoomButton { get; set; }

        public ToolPanelViewType ToolPanelView { get; set; }

        public int ZoomFactor { get; private set; } = 100;

        public void Zoom(int zoomLevel) => ZoomFactor = zoomLevel;

        public int GetCurrentPageNumber() => 1;

        public void ShowFirstPage() => ShowNthPage(1);

        public void ShowLastPage() => ShowNthPage(1);

        public void ShowNextPage() => ShowNthPage(2);

        public void ShowPreviousPage() => ShowNthPage(0);

        /// <summary>Every page asked for ends on the one page there is.</summary>
        public void ShowNthPage(int pageNumber) => Navigate?.Invoke(this, new NavigateEventArgs(1, 1));

        public void PrintReport()
        {
        }

        public void ExportReport()
        {
        }
    }
}
