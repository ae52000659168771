/*
 * Builds and runs a work unit type that takes no arguments. The constructor reads the type's
 * WorkUnitInfoAttribute once, and its flags, GUID and label feed the base builder's overrides and
 * GetInfo. Run then creates a new work unit from the service scope held by Info and awaits it with
 * the caller's progress reporter and cancellation token.
 */
using System;
using Microsoft.Extensions.DependencyInjection;

namespace ObvaTec.Process;

public class WorkUnitBuilder<TWorkUnit> : BaseWorkUnitBuilder where TWorkUnit : IWorkUnit
{
	/// <summary>
	/// Set in the constructor, which throws if TWorkUnit lacks the attribute, so it is never null
	/// afterwards.
	/// </summary>
	private WorkUnitInfoAttribute _workUnitAttribute;

	protected override bool DefaultWorkUnitPersistence => _workUnitAttribute.DefaultPersistence;

	protected override bool DefaultWorkUnitNotification => _workUnitAttribute.DefaultNotification;

	protected override bool SupportProgression => _workUnitAttribute.SupportProgression;

	protected override bool SupportCancellation => _workUnitAttribute.SupportCancellation;

	protected override bool UseTransaction => _workUnitAttribute.UseTransaction;

	public WorkUnitBuilder()
	{
		_workUnitAttribute = WorkUnitInfoAttribute.GetFromWorkUnit<TWorkUnit>();
	}

	/// <summary>
	/// Creates the work unit from the builder's scope and runs it with the arguments.
	/// </summary>
	public override async Task<IWorkUnitResult> Run(ProgressReporter progressReporter, CancellationToken cancellationToken)
	{
		if (Info is null)
		{
			throw new InvalidOperationException($"'{nameof(Run)}' was called before '{nameof(Init)}'.");
		}

		// A new instance is built on each Run, with its constructor parameters resolved from the
		// scope's services.
		var workUnit = ActivatorUtilities.CreateInstance<TWorkUnit>(Info.Scope.ServiceProvider);
		return await workUnit.Run( progressReporter, cancellationToken);
	}

	protected override WorkUnitInfo GetInfo(IServiceScope scope, Guid owner, IWorkUnitPersistence persistenceManager = null, bool progression = false, bool notification = false, bool supportProgression = false, bool supportCancellation = false, bool useTransaction = false)
	{
		return WorkUnitInfo.GetInfo(scope, owner, _workUnitAttribute.TypeGuid, _workUnitAttribute.Label, persistenceManager, progression, notification, supportProgression, supportCancellation, useTransaction);
	}
}
