using Microsoft.Extensions.DependencyInjection;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ObvaTec.Process;

/// <summary>
/// A typed builder for inline work units.
/// Captures the delegate and the invocation arguments at construction time;
/// the service instance is resolved from the work unit scope when the unit runs.
/// </summary>
/// <typeparam name="TService">The service type whose instance will receive the call.</typeparam>
/// <typeparam name="TArgs">The type of invocation arguments bound to this unit.</typeparam>
/// <param name="func">
/// The delegate that invokes the appropriate method on the resolved service instance.
/// </param>
/// <param name="args">
/// The typed invocation arguments bound to this builder.
/// </param>
/// <param name="label">
/// The label propagated via <see cref="BaseWorkUnitBuilder.Info"/>.
/// </param>
/// <param name="typeGuid">
/// The type identifier propagated via <see cref="BaseWorkUnitBuilder.Info"/>.
/// </param>
public class InlineWorkUnitBuilder<TService, TArgs>(
    Func<TService, TArgs, CancellationToken, Task<IWorkUnitResult>> func,
    TArgs args,
    string label,
    Guid typeGuid) : BaseWorkUnitBuilder
{
    /// <summary>
    /// Null arguments are rejected at construction, so Run can rely on the delegate, the arguments
    /// and the label being present.
    /// </summary>
    private readonly Func<TService, TArgs, CancellationToken, Task<IWorkUnitResult>> _func =
        func ?? throw new ArgumentNullException(nameof(func));

    /// <summary>
    /// Gets the typed invocation arguments bound to this builder at construction time.
    /// </summary>
    public TArgs Args
    {
        // Args can be set only inside this class, so the bound arguments stay fixed after
        // construction.
        get => field;
        private set => field = value;
    } = args ?? throw new ArgumentNullException(nameof(args));

    /// <summary>
    /// The label is checked here because it is forwarded unchanged into WorkUnitInfo when Init
    /// runs.
    /// </summary>
    private readonly string _label = label ?? throw new ArgumentNullException(nameof(label));

    /// <summary>
    /// Inline units do not expose persistence by default, as they are intended to be ephemeral and self-contained.
    /// This can be overridden if needed, but defaults to false to optimize for fire-and-forget scenarios.
    /// </summary>
    protected override bool DefaultWorkUnitPersistence => false;
    /// <summary>
    /// Inline units do not expose notifications by default, as they are intended to be ephemeral and self-contained.
    /// This can be overridden if needed, but defaults to false to optimize for fire-and-forget scenarios.
    /// </summary>
    protected override bool DefaultWorkUnitNotification => false;
    /// <summary>
    /// Inline units do not expose progression by default, as they are intended to be ephemeral and self-contained.
    /// This can be overridden if needed, but defaults to false to optimize for fire-and-forget scenarios.
    /// </summary>
    protected override bool SupportProgression => false;
    /// <summary>
    /// Inline units do not expose cancellation by default, as they are intended to be ephemeral and self-contained.
    /// This can be overridden if needed, but defaults to false to optimize for fire-and-forget scenarios.
    /// </summary>
    protected override bool SupportCancellation => false;
    /// <summary>
    /// Inline units do not use transactions by default, as they are intended to be ephemeral and self-contained.
    /// This can be overridden if needed, but defaults to false to optimize for fire-and-forget scenarios.
    /// </summary>
    protected override bool UseTransaction => false;

    /// <summary>
    /// Resolves <typeparamref name="TService"/> from the work unit scope's service container
    /// and dispatches <see cref="Args"/> to it via the captured delegate.
    /// </summary>
    public override async Task<IWorkUnitResult> Run(ProgressReporter progressReporter, CancellationToken cancellationToken)
    {
        // Info is set only by Init and cleared by Dispose, so this rejects both an uninitialized
        // builder and a disposed one.
        if (Info is null)
        {
            throw new InvalidOperationException(
                $"'{nameof(Run)}' was called before '{nameof(Init)}'.");
        }

        // The service comes from the scope created in Init, so its scoped dependencies live until
        // this builder is disposed. GetRequiredService throws if TService is not registered.
        var service = Info.Scope.ServiceProvider.GetRequiredService<TService>();
        // The progress reporter is not passed to the delegate, since inline units report no
        // progression.
        return await _func(service, Args, cancellationToken);
    }


    /// <summary>
    /// Combines the values from Init with the type identifier and label captured at construction;
    /// this builder adds no state of its own.
    /// </summary>
    protected override WorkUnitInfo GetInfo(
        IServiceScope scope,
        Guid owner,
        IWorkUnitPersistence? persistenceManager = null,
        bool progression = false,
        bool notification = false,
        bool supportProgression = false,
        bool supportCancellation = false,
        bool useTransaction = false)
    {
        return WorkUnitInfo.GetInfo(
            scope,
            owner,
            typeGuid,
            _label,
            persistenceManager,
            progression,
            notification,
            supportProgression,
            supportCancellation,
            useTransaction);
    }
}

/// <summary>
/// A builder for inline work units without bound arguments.
/// The service instance is resolved from the work unit scope when the unit runs.
/// </summary>
/// <typeparam name="TService">The service type whose instance will receive the call.</typeparam>
/// <param name="func">
/// The delegate that invokes the appropriate method on the resolved service instance.
/// </param>
/// <param name="typeGuid">
/// The type identifier propagated via <see cref="BaseWorkUnitBuilder.Info"/>.
/// </param>
/// <param name="label">
/// The label propagated via <see cref="BaseWorkUnitBuilder.Info"/>.
/// </param>
public class InlineWorkUnitBuilder<TService>(
    Func<TService, CancellationToken, Task<IWorkUnitResult>> func,
    Guid typeGuid,
    string label) : BaseWorkUnitBuilder
{
    private readonly string _label = label ?? throw new ArgumentNullException(nameof(label));

    private readonly Func<TService, CancellationToken, Task<IWorkUnitResult>> _func =
        func ?? throw new ArgumentNullException(nameof(func));

    /// <summary>
    /// Inline units do not expose persistence by default, as they are intended to be ephemeral and self-contained.
    /// </summary>
    protected override bool DefaultWorkUnitPersistence => false;
    /// <summary>
    /// Inline units do not expose notifications by default, as they are intended to be ephemeral and self-contained.
    /// </summary>
    protected override bool DefaultWorkUnitNotification => false;
    /// <summary>
    /// Inline units do not expose progression by default, as they are intended to be ephemeral and self-contained.
    /// </summary>
    protected override bool SupportProgression => false;
    /// <summary>
    /// Inline units do not expose cancellation by default, as they are intended to be ephemeral and self-contained.
    /// </summary>
    protected override bool SupportCancellation => false;
    /// <summary>
    /// Inline units do not use transactions by default, as they are intended to be ephemeral and self-contained.
    /// </summary>
    protected override bool UseTransaction => false;

    /// <summary>
    /// Resolves <typeparamref name="TService"/> from the work unit scope's service container
    /// and invokes the captured delegate on it.
    /// </summary>
    public override async Task<IWorkUnitResult> Run(ProgressReporter progressReporter, CancellationToken cancellationToken)
    {
        // Same guard as the typed builder: Run works only between Init and Dispose.
        if (Info is null)
        {
            throw new InvalidOperationException(
                $"'{nameof(Run)}' was called before '{nameof(Init)}'.");
        }

        // A new resolution on each Run; a transient TService gives a fresh instance each time,
        // while a scoped one is shared within this builder's scope.
        var service = Info.Scope.ServiceProvider.GetRequiredService<TService>();
        return await _func(service, cancellationToken);
    }


    protected override WorkUnitInfo GetInfo(
        IServiceScope scope,
        Guid owner,
        IWorkUnitPersistence? persistenceManager = null,
        bool progression = false,
        bool notification = false,
        bool supportProgression = false,
        bool supportCancellation = false,
        bool useTransaction = false)
    {
        return WorkUnitInfo.GetInfo(
            scope,
            owner,
            typeGuid,
            _label,
            persistenceManager,
            progression,
            notification,
            supportProgression,
            supportCancellation,
            useTransaction);
    }
}
