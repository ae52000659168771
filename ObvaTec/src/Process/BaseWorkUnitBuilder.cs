/*
 * Prepares a work unit's runtime context. Init opens a dependency-injection scope and resolves the
 * persistence, notification and queue services from it when they are requested. It then passes the
 * scope and the derived flags to the subclass's GetInfo, and the result becomes Info. Subclasses
 * supply the default and capability flags and Run. Dispose releases the scope stored in Info and
 * clears Info, which lets Init run again afterwards.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;

namespace ObvaTec.Process;

public abstract class BaseWorkUnitBuilder : IWorkUnitBuilder, IDisposable
{

    /// <inheritdoc />
    public WorkUnitInfo? Info { get; private set; }

    /// <inheritdoc />
    public IWorkUnitPersistence? PersistenceManager => _persistenceManager;
    private IWorkUnitPersistence? _persistenceManager;

    /// <inheritdoc />
    public IWorkUnitNotification? NotificationManager => _WorkUnitNotificationManager;
    private IWorkUnitNotification? _WorkUnitNotificationManager;

    /// <inheritdoc />
    public IWorkUnitQueueManager? QueueManager => _queueManager;
    private IWorkUnitQueueManager? _queueManager;



    protected abstract bool DefaultWorkUnitPersistence { get; }
    protected abstract bool DefaultWorkUnitNotification { get; }
    protected abstract bool SupportProgression { get; }
    protected abstract bool SupportCancellation { get; }
    protected abstract bool UseTransaction { get; }
    public abstract Task<IWorkUnitResult> Run(ProgressReporter progressReporter, CancellationToken cancellationToken);


    protected abstract WorkUnitInfo GetInfo(
        IServiceScope scope,
        Guid owner,
        IWorkUnitPersistence? persistenceManager = null,
        bool progression = false,
        bool notification = false,
        bool supportProgression = false,
        bool supportCancellation = false,
        bool useTransaction = false);
    public virtual WorkUnitInfo Init(
        IServiceScopeFactory scopeFactory,
        Guid owner,
        bool? persistence = null,
        bool? notification = null,
        bool disableProgression = false,
        bool managedQueue = true)
    {
        // Info doubles as the initialized marker, so a second Init without an intervening Dispose
        // is rejected.
        if (Info is not null)
        {
            throw new InvalidOperationException("May only initialize once.");
        }

        // A null argument falls back to the subclass default, while an explicit true or false
        // overrides it.
        bool persistencerequested = persistence ?? DefaultWorkUnitPersistence;
        bool notificationrequested = notification ?? DefaultWorkUnitNotification;
        // Progression is on only when the subclass supports it and the caller did not disable it:
        // support true with disableProgression false gives true, and any other combination gives
        // false.
        bool progression = SupportProgression && !disableProgression;

        var scope = scopeFactory.CreateScope();
        IWorkUnitPersistence? persistenceManager = null;
        if (persistencerequested)
        {
            // GetService returns null when nothing is registered, so a requested manager can still
            // end up null.
            persistenceManager = scope.ServiceProvider.GetService<IWorkUnitPersistence>();
        }
        this._persistenceManager = persistenceManager;
        IWorkUnitNotification? notificationManager = null;
        if (notificationrequested)
        {
            notificationManager = scope.ServiceProvider.GetService<IWorkUnitNotification>();
        }
        this._WorkUnitNotificationManager = notificationManager;

        IWorkUnitQueueManager? workUnitQueueManager = null;
        // managedQueue defaults to true, so the queue manager is looked up unless the caller opts
        // out.
        if (managedQueue)
        {
            workUnitQueueManager = scope.ServiceProvider.GetService<IWorkUnitQueueManager>();
        }
        this._queueManager = workUnitQueueManager;

        // Persistence is passed as the resolved manager, but notification is passed as the
        // requested flag, whether or not a manager was found.
        Info = GetInfo(scope, owner, persistenceManager, progression, notificationrequested,
            SupportProgression, SupportCancellation, UseTransaction);
        return Info;
    }

    public void Dispose()
    {
        if (Info is not null)
        {
            // Clearing Info after disposing the scope makes a repeated Dispose do nothing.
            Info.Scope.Dispose();
            this.Info = null;
        }
    }
}
