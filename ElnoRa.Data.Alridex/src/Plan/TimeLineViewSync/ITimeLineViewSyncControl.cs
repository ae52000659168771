/*
 * Contract for time-line controls: it raises scroll-change events, scrolls to a given date and
 * reports its starting date.
 */
using System.Windows.Controls;
namespace ElnoRa.Data.Alridex.Plan.TimeLineViewSync
{
    public interface ITimeLineViewSyncControl
    {
        event ScrollChangedEventHandler ViewScrollChanged;
        void ScrollTo(System.DateTime dateTime);
        System.DateTime GetStartScroll();
    }
}
