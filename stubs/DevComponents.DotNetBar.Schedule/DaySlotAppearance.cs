// Stand-in for DevComponents.DotNetBar.Schedule.DaySlotAppearance of the DevComponents DotNetBar schedule library
// (not served by any registry): how a day slot is painted; the view that paints it is not part of the stand-in.
namespace DevComponents.DotNetBar.Schedule
{
    public class DaySlotAppearance
    {
    }
}
