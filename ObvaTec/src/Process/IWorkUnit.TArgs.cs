/*
 * Work unit whose Run receives typed arguments, a progress reporter and a cancellation token.
 */
using ObvaTec.Process;

namespace ObvaTec.Process;

public interface IWorkUnit<TArgs> : IBaseWorkUnit
{
    public Task<IWorkUnitResult> Run(TArgs args, ProgressReporter progressReporter, CancellationToken cancellationToken);
}
