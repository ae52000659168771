// Written from its callers (CalendarViewFactory): the parts of the week/day view whose fills the resource calendar and
// schedule screens read and change in the renderer's calendar colour table, by number (values chosen).
namespace Jalvavel.Forms.Plm.WorkResource
{
    internal enum CalendarViewColors
    {
        // the fill of the view outside working time, which available ranges take
        Background = 0,
        // the fill of working time
        WorkingTime = 1,
        // the fill and hour/half-hour borders of the unavailable ranges
        DynamicBackgroundBackground = 2,
        DynamicBackgroundHourBorder = 3,
        DynamicBackgroundHalfHourBorder = 4
    }
}
