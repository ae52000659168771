namespace ObvaTec.Process;

public partial class TempWorkUnitLogEntry
{
    public TempWorkUnitLogEntry(string message, WorkUnitLogLevel level) : this(DateTime.Now, message, level)
    {
    }

    protected TempWorkUnitLogEntry(DateTime timestamp, string message, WorkUnitLogLevel level)
    {
        Timestamp = timestamp;
        Message = message;
        Level = level;
    }
}
