// Stand-in for DlhSoft.Windows.Data.DependencyType of the DlhSoft Gantt chart library (not served by any registry):
// which ends of two tasks a dependency links.
namespace DlhSoft.Windows.Data
{
    public enum DependencyType
    {
        FinishStart = 0,
        StartStart = 1,
        FinishFinish = 2,
        StartFinish = 3,
    }
}
