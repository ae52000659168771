// Stand-in for DevComponents.DotNetBar.Schedule.eCalendarColor of the DevComponents DotNetBar schedule library
// (not served by any registry): the colour schemes a calendar view paints its owners with.
namespace DevComponents.DotNetBar.Schedule
{
    public enum eCalendarColor
    {
        Blue,
        Green,
        Maroon,
        Steel,
        Teal,
        Purple,
        Olive,
        Red,
        DarkPeach,
        DarkSteel,
        DarkGreen,
        Yellow,
        Custom
    }
}
