/*
 * Two badge reading modes: First as 0, the default, and All.
 */
namespace Jalvavel.Processes.Plm.Employee
{
    public enum EmployeeReaderBadgeMode
    {
        First,
        All
    }
}
