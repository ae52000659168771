/*
 * Adds a position index to a log entry whose timestamp, message and level are copied from another
 * entry.
 */
namespace ObvaTec.Process;

public class WorkUnitLogEntry : TempWorkUnitLogEntry
{
    public int Index { get; private set; }

    internal WorkUnitLogEntry(int index, TempWorkUnitLogEntry entry) : base(entry.Timestamp, entry.Message, entry.Level)
    {
        Index = index;
    }
}
