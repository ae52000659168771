// Stand-in for DevComponents.DotNetBar.Schedule.TimeRulerPanel of the DevComponents DotNetBar schedule library
// (not served by any registry): the hour ruler beside a day or week view's time slots. The stand-in draws nothing.
namespace DevComponents.DotNetBar.Schedule
{
    public class TimeRulerPanel : BaseItem
    {
    }
}
