/*
 * Holds the identity and run options of one work unit instance: its type GUID and label, an
 * instance GUID, the owner GUID, the dependency injection scope it runs in, and five option flags.
 * Only GetInfo creates instances, and the private constructor sets every property once. The
 * instance GUID comes from the persistence manager when one is given, otherwise it is random.
 */
using System;
using Microsoft.Extensions.DependencyInjection;

namespace ObvaTec.Process;

public class WorkUnitInfo
{
	private Guid _typeGuid;

	/// <summary>
	/// Identifies this one instance, unlike TypeGuid, which every unit of the same type shares.
	/// </summary>
	private Guid _guid;

	private Guid _owner;

	private IServiceScope _scope;

	private string _label;

	private bool _progression;

	private bool _notification;

	private bool _supportProgression;

	private bool _supportCancellation;

	private bool _useTransaction;

	public Guid TypeGuid
	{
		get
		{
			return _typeGuid;
		}
		private set
		{
			_typeGuid = value;
		}
	}

	public Guid Guid
	{
		get
		{
			return _guid;
		}
		private set
		{
			_guid = value;
		}
	}

	public Guid Owner
	{
		get
		{
			return _owner;
		}
		private set
		{
			_owner = value;
		}
	}

	public IServiceScope Scope
	{
		get
		{
			return _scope;
		}
		private set
		{
			_scope = value;
		}
	}

	public string Label
	{
		get
		{
			return _label;
		}
		private set
		{
			_label = value;
		}
	}

	public bool Progression
	{
		get
		{
			return _progression;
		}
		private set
		{
			_progression = value;
		}
	}

	public bool Notification
	{
		get
		{
			return _notification;
		}
		private set
		{
			_notification = value;
		}
	}

	public bool SupportProgression
	{
		get
		{
			return _supportProgression;
		}
		private set
		{
			_supportProgression = value;
		}
	}

	public bool SupportCancellation
	{
		get
		{
			return _supportCancellation;
		}
		private set
		{
			_supportCancellation = value;
		}
	}

	public bool UseTransaction
	{
		get
		{
			return _useTransaction;
		}
		private set
		{
			_useTransaction = value;
		}
	}

	private WorkUnitInfo(Guid owner, Guid typeGuid, Guid guid, IServiceScope scope, string label, bool progression, bool notification, bool supportProgression, bool supportCancellation, bool useTransaction)
	{
		Owner = owner;
		TypeGuid = typeGuid;
		Guid = guid;
		IServiceScope val = scope;
		if (scope == null)
		{
			throw new ArgumentNullException(al.mp(17624));
		}
		Scope = val;
		string text = label;
		if (label == null)
		{
			throw new ArgumentNullException(al.mp(17618));
		}
		Label = text;
		Progression = progression;
		Notification = notification;
		SupportProgression = supportProgression;
		SupportCancellation = supportCancellation;
		UseTransaction = useTransaction;
	}

	public static WorkUnitInfo GetInfo(IServiceScope scope, Guid owner, Guid typeGuid, string label, IWorkUnitPersistence persistenceManager = null, bool progression = false, bool notification = false, bool supportProgression = false, bool supportCancellation = false, bool useTransaction = false)
	{
		// With a persistence manager, the call blocks until GetNewWorkUnit completes, and
		// GetAwaiter().GetResult() rethrows its exception directly rather than wrapped in an
		// AggregateException. That record is requested before the constructor checks scope and
		// label, so a null scope or label throws only after the call has run.
		Guid guid = ((persistenceManager == null) ? Guid.NewGuid() : persistenceManager.GetNewWorkUnit(typeGuid, label, progression).GetAwaiter().GetResult());
		return new WorkUnitInfo(owner, typeGuid, guid, scope, label, progression, notification, supportProgression, supportCancellation, useTransaction);
	}
}
