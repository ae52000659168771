/*
 * Disposable wrapper that runs a work unit. Init takes a scope factory, an owner and optional
 * switches, and returns a WorkUnitInfo. The persistence, notification and queue managers are
 * nullable.
 */
using Microsoft.Extensions.DependencyInjection;
using ObvaTec.Process;

namespace ObvaTec.Process;

public interface IWorkUnitBuilder : IDisposable
{
    WorkUnitInfo Info { get; }

    IWorkUnitPersistence? PersistenceManager { get; }

    IWorkUnitNotification? NotificationManager { get; }

    IWorkUnitQueueManager? QueueManager { get; }

    Task<IWorkUnitResult> Run(ProgressReporter progressReporter, CancellationToken cancellationToken);

    WorkUnitInfo Init(IServiceScopeFactory scopeFactory, Guid owner, bool? persistence = null, bool? notification = null, bool disableProgression = false, bool managedQueue = true);
}
