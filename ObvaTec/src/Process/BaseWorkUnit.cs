/*
 * Run awaits the subclass's OnRun with the same arguments, progress reporter and cancellation
 * token and returns its result unchanged, so subclasses implement only OnRun.
 */
namespace ObvaTec.Process;



public abstract class BaseWorkUnit<TArgs>:IWorkUnit<TArgs>, IBaseWorkUnit where TArgs:notnull
{
    public BaseWorkUnit()
    {
    }

    public virtual async Task<IWorkUnitResult> Run(TArgs args,ProgressReporter progressReporter,CancellationToken cancellationToken)
    {
        return await OnRun(args, progressReporter, cancellationToken);
    }


    protected abstract Task<IWorkUnitResult> OnRun(TArgs args, ProgressReporter progressReporter, CancellationToken cancellationToken);
}
