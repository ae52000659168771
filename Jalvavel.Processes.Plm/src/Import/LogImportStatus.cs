/*
 * Import log status; OK is 0, the default.
 */
namespace Jalvavel.Processes.Plm.Import
{
    public enum LogImportStatus
    {
        OK,
        Error,
        Warning
    }
}
