// Stand-in for DevComponents.DotNetBar.Schedule.AllDayPanel of the DevComponents DotNetBar schedule library
// (not served by any registry): the all-day strip above a day or week view's time slots. The stand-in draws nothing.
namespace DevComponents.DotNetBar.Schedule
{
    public class AllDayPanel : BaseItem
    {
    }
}
