/*
 * Base work unit outcome holding only a result type, with static factories for completed, canceled
 * and failed outcomes; a value or Error is wrapped in the generic subclass, while outcomes without
 * one throw when read.
 */
using ObvaTec.Enums;
using ObvaTec.Errors;
using System.Text.Json;

namespace ObvaTec.Process;

public class WorkUnitResult : IWorkUnitResult
{
    public virtual bool HaveResult => false;
    public WorkUnitResultType Type { get; private set; }

    protected WorkUnitResult(WorkUnitResultType type)
    {
        Type = type;
    }

    public virtual string GetJsonResult() => throw new InvalidOperationException("Результат не установлен");
    public virtual object GetResult() => throw new InvalidOperationException("Результат не установлен");

    /// <summary>
    /// Each async factory awaits a task that has already finished, so the returned task is complete
    /// on return.
    /// </summary>
    public static async Task<IWorkUnitResult> FromResultAsync<T0>(T0 result) => await Task.FromResult(new WorkUnitResult<T0>(result, WorkUnitResultType.Completed));
    public static async Task<IWorkUnitResult> FromCanceledAsync() => await Task.FromResult(new WorkUnitResult(WorkUnitResultType.Canceled));
    public static async Task<IWorkUnitResult> FromErrorAsync(Error error)
    {
        // Because the method is async, a null error faults the returned task rather than throwing
        // at the call.
        if (error is null) throw new ArgumentNullException(nameof(error));
        return await Task.FromResult(new WorkUnitResult<Error>(error, WorkUnitResultType.Failed));
    }
    public static Task<IWorkUnitResult> Completed() => Task.FromResult<IWorkUnitResult>(new WorkUnitResult(WorkUnitResultType.Completed));
    public static Task<IWorkUnitResult> Failed(Error error) => FromErrorAsync(error);
    /// <summary>
    /// A failure with no Error attached, so HaveResult stays false.
    /// </summary>
    public static async Task<IWorkUnitResult> FromFailedAsync() => await Task.FromResult(new WorkUnitResult(WorkUnitResultType.Failed));
}
