// Stand-in for DevComponents.DotNetBar.Schedule.eViewOperation of the DevComponents DotNetBar schedule library
// (not served by any registry): what a change of an item in a calendar view was, a move or a resize.

namespace DevComponents.DotNetBar.Schedule
{
    public enum eViewOperation
    {
        AppointmentMove,
        AppointmentResize
    }
}
