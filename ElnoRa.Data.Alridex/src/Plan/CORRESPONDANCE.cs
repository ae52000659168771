using System.Windows.Forms;
using NormeLin.Plm;
using NormeLin;
using DlhSoft.Windows.Controls;
using DlhSoft.Windows.Data;

namespace ElnoRa.Data.Alridex.Plan
{
    /// <summary>
    /// Null (-1) means no view is selected. The scales go from Day (0) to Year (3).
    /// </summary>
    public enum CalendarView
    {
        Null = -1,
        Day = 0,
        Week = 1,
        Month = 2,
        Year = 3,
        // Other-version member that 053's date-input dialog (ProjectScheduling/FormDateInput) sets on its time-line bar; own value (chosen): the bar's date stepping knows only the four above.
        Custom = 4,
        // Other-version members that 053's shipping-planning manager (FormShpPlanningManager) reads and hides on its period selector; own values (chosen): the bar's date stepping knows only Day/Week/Month/Year.
        WorkWeek = 5,
        Agenda = 6,
        WeekViewFixed = 7,
        // Other-version member that 053's workload scheduling manager (FormWorkloadSchedulingManager) hides on its period selector; own value (chosen).
        Fortnight = 8,
    }

    /// <summary>
    /// Selects whether a lag is read as a time span or as a percentage.
    /// </summary>
    public enum LagMode
    {
        TimeSpanValue = 0,
        PercentValue,
        /// <summary>The lag read as a time span: the other version's name of TimeSpanValue.</summary>
        DateTimeOffset = TimeSpanValue,
    }

    public delegate void TaskEventHandler(object sender, TaskEventArgs e);

    /// <summary>
    /// Undef (0) is the default for an unset resource.
    /// </summary>
    public enum ResourceTypeEx
    {
        Undef = 0,
        Site = 1,
        Department = 2,
        Workstation = 3,
        Vehicle = 4,
    }

    public delegate void NetworkDiagramItemEventHandler(object sender, NetworkDiagramItemEventArgs e);
}
