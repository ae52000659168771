/*
 * Stores a log entry's timestamp, level and message, and computes the longest level name's length
 * once per type.
 */
namespace ObvaTec.Process;

public partial class TempWorkUnitLogEntry
{
    public DateTime Timestamp { get; private set; }
    public WorkUnitLogLevel Level { get; private set; }
    public string Message { get; private set; }

    private static readonly int sm_cMaximumTextLength;

    static TempWorkUnitLogEntry()
    {
        string[] aLogLevel = Enum.GetNames<WorkUnitLogLevel>();
        sm_cMaximumTextLength = aLogLevel.Max(n => n.Length);
    }
}
