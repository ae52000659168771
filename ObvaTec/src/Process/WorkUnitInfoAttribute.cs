/*
 * Attribute placed on a work unit class to declare its type GUID, label and the default option
 * flags that the work unit builders copy into their overrides. GetFromWorkUnit reads it from a
 * type by reflection and throws when it is absent, so every type handed to a builder must carry
 * it.
 */
using System;
using System.Reflection;

namespace ObvaTec.Process;

/// <summary>
/// Inherited = false means a subclass of an attributed work unit does not see the base class's
/// attribute and needs its own, or GetFromWorkUnit throws for it.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
public class WorkUnitInfoAttribute : Attribute
{
	private Guid _typeGuid;

	private string _label;

	private bool _defaultPersistence;

	private bool _defaultNotification;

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

	public bool DefaultPersistence
	{
		get
		{
			return _defaultPersistence;
		}
		private set
		{
			_defaultPersistence = value;
		}
	}

	public bool DefaultNotification
	{
		get
		{
			return _defaultNotification;
		}
		private set
		{
			_defaultNotification = value;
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

	/// <summary>
	/// Declares a work unit type: its type GUID (as text) and label, then the option defaults in the
	/// order of the properties above.
	/// </summary>
	public WorkUnitInfoAttribute(string typeGuid, string label, bool defaultPersistence, bool defaultNotification, bool supportProgression, bool supportCancellation, bool useTransaction)
	{
		// Attribute arguments cannot be Guid constants, hence the text. Guid.Parse runs when
		// reflection instantiates the attribute, so null or malformed text throws out of
		// GetFromWorkUnit.
		TypeGuid = Guid.Parse(typeGuid);
		Label = label;
		DefaultPersistence = defaultPersistence;
		DefaultNotification = defaultNotification;
		SupportProgression = supportProgression;
		SupportCancellation = supportCancellation;
		UseTransaction = useTransaction;
	}

	public static WorkUnitInfoAttribute GetFromWorkUnit<TWorkUnit>() where TWorkUnit : IBaseWorkUnit
	{
		WorkUnitInfoAttribute customAttribute = typeof(TWorkUnit).GetCustomAttribute<WorkUnitInfoAttribute>();
		WorkUnitInfoAttribute result;
		if (customAttribute == null)
		{
			throw new InvalidOperationException(al.mp(17606) + typeof(TWorkUnit).FullName + al.mp(17655));
		}
		result = customAttribute;
		return result;
	}
}
