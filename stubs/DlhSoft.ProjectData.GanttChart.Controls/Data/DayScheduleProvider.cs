// Stand-in for DlhSoft.Windows.Data.DayScheduleProvider of the DlhSoft Gantt chart library (not served by any
// registry): hands a schedule the working intervals of a day.
namespace DlhSoft.Windows.Data
{
    public delegate TimeIntervalCollection DayScheduleProvider(Date day);
}
