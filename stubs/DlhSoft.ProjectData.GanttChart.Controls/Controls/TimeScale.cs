// Stand-in for DlhSoft.Windows.Controls.TimeScale of the DlhSoft Gantt chart library (not served by any registry): the
// unit of a header row of the chart.
namespace DlhSoft.Windows.Controls
{
    public enum TimeScale
    {
        Hours,
        Days,
        Weeks,
        Months,
        Years,
    }
}
