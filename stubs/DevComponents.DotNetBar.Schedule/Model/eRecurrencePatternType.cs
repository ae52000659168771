// Stand-in for DevComponents.Schedule.Model.eRecurrencePatternType of the DevComponents DotNetBar schedule library
// (not served by any registry).
namespace DevComponents.Schedule.Model
{
    public enum eRecurrencePatternType
    {
        Daily,
        Weekly,
        Monthly,
        Yearly
    }
}
