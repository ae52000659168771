/*
 * Argument-free work unit whose Run gets only a progress reporter and a cancellation token.
 */
using ObvaTec.Process;

namespace ObvaTec.Process;

public interface IWorkUnit : IBaseWorkUnit
{
    public Task<IWorkUnitResult> Run(ProgressReporter progressReporter, CancellationToken cancellationToken);
}
