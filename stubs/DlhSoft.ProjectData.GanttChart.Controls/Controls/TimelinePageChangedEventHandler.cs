// Stand-in for DlhSoft.Windows.Controls.TimelinePageChangedEventHandler of the DlhSoft Gantt chart library (not served
// by any registry).
namespace DlhSoft.Windows.Controls
{
    public delegate void TimelinePageChangedEventHandler(object sender, TimelinePageChangedEventArgs e);
}
