/*
 * Profile kind of a log entry; Unknown is 0, the default.
 */
namespace Jalvavel.Processes.Plm.Import
{
    public enum LogProfileType
    {
        Unknown,
        Beam,
        Plate
    }
}
