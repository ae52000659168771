using ObvaTec.Process;

namespace ObvaTec.Process;

// Generic variant allowing the use of a Result value.
public interface IWorkUnitResult<TResult> : IWorkUnitResult
{
    /// <summary>
    /// This is null when the unit produced no value.
    /// </summary>
    public TResult? Result { get; }
}
