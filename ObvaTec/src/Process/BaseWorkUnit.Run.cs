/*
 * Defines Run as a work unit's public entry point, which awaits the subclass's OnRun and passes
 * the same progress reporter and cancellation token through.
 */
using System.Threading;
using System.Threading.Tasks;

namespace ObvaTec.Process;

public abstract class BaseWorkUnit : IWorkUnit, IBaseWorkUnit
{
    public async Task<IWorkUnitResult> Run(ProgressReporter progressReporter, CancellationToken cancellationToken)
    {
        return await OnRun(progressReporter, cancellationToken);
    }

    protected abstract Task<IWorkUnitResult> OnRun(ProgressReporter progressReporter, CancellationToken cancellationToken);
}
