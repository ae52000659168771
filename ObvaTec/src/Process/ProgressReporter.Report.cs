namespace ObvaTec.Process;

public partial class ProgressReporter
{
    /// <summary>
    /// Passes the status to the progress callback, on the captured context when there is one.
    /// </summary>
    public void Report(ProgressStatus value)
    {
        if (_context is null)
        {
            _onProgress(value);
        }
        else
        {
            _context.Post(_ => _onProgress(value), null);
        }
    }

    /// <summary>
    /// Passes a log message to the log callback, on the captured context when there is one.
    /// </summary>
    public void Log(string message, WorkUnitLogLevel level)
    {
        if (_context is null)
        {
            _onLog(message, level);
        }
        else
        {
            _context.Post(_ => _onLog(message, level), null);
        }
    }
}
