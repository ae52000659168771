/*
 * Sorts an analysis entry as an alarm, a message or an information, valued 0 to 2.
 */
namespace ZalneBex.Enums.Analysis
{
    public enum AlarmMessageInfoType
    {
        Alarm,
        Message,
        Information
    }
}
