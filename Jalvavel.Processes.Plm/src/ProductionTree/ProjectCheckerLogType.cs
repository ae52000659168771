/*
 * Severity of a project checker log line; Info is 0.
 */
namespace Jalvavel.Processes.Plm.ProductionTree
{
    public enum ProjectCheckerLogType
    {
        Info,
        Warning,
        Error
    }
}
