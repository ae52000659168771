/*
 * Outcome of a work unit: its terminal type, plus the result as an object or as JSON.
 */
using ObvaTec.Enums;
using ObvaTec.Process;

namespace ObvaTec.Process;

public interface IWorkUnitResult
{
    public bool HaveResult { get; }

    public WorkUnitResultType Type { get; }

    string GetJsonResult();

    object? GetResult();
}
