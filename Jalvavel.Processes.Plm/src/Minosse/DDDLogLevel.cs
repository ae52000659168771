/*
 * Log levels valued 0 to 4 in order, Info first and None last.
 */
namespace Jalvavel.Processes.Plm.Minosse
{
    public enum DDDLogLevel
    {
        Info,
        Fine,
        Warning,
        Severe,
        None
    }
}
