/*
 * Same flow as the argument-less builder, but for work units that take a TArgs value: the
 * arguments are captured at construction, checked for null, and passed to the work unit's Run
 * along with the progress reporter and cancellation token. The attribute lookup runs first in the
 * constructor, so a missing attribute throws before the arguments are checked.
 */
using System;
using Microsoft.Extensions.DependencyInjection;

namespace ObvaTec.Process;

public class WorkUnitBuilder<TWorkUnit, TArgs> : BaseWorkUnitBuilder where TWorkUnit : IWorkUnit<TArgs>
{
	private WorkUnitInfoAttribute _workUnitAttribute;

	private TArgs _args;

	public TArgs Args
	{
		get
		{
			return _args;
		}
		private set
		{
			_args = value;
		}
	}

	protected override bool DefaultWorkUnitPersistence => _workUnitAttribute.DefaultPersistence;

	protected override bool DefaultWorkUnitNotification => _workUnitAttribute.DefaultNotification;

	protected override bool SupportProgression => _workUnitAttribute.SupportProgression;

	protected override bool SupportCancellation => _workUnitAttribute.SupportCancellation;

	protected override bool UseTransaction => _workUnitAttribute.UseTransaction;

	public WorkUnitBuilder(TArgs args)
	{
		_workUnitAttribute = WorkUnitInfoAttribute.GetFromWorkUnit<TWorkUnit>();
		TArgs val = args;
		// For a non-nullable value type TArgs this comparison is always false, so only reference
		// or nullable types can fail here.
		if (val == null)
		{
			throw new ArgumentNullException(al.mp(17725));
		}
		Args = val;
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

		// Each call makes a new work unit, but every run of this builder receives the same stored
		// Args object.
		var workUnit = ActivatorUtilities.CreateInstance<TWorkUnit>(Info.Scope.ServiceProvider);
		return await workUnit.Run(Args, progressReporter, cancellationToken);
	}

	protected override WorkUnitInfo GetInfo(IServiceScope scope, Guid owner, IWorkUnitPersistence persistenceManager = null, bool progression = false, bool notification = false, bool supportProgression = false, bool supportCancellation = false, bool useTransaction = false)
	{
		return WorkUnitInfo.GetInfo(scope, owner, _workUnitAttribute.TypeGuid, _workUnitAttribute.Label, persistenceManager, progression, notification, supportProgression, supportCancellation, useTransaction);
	}
}
