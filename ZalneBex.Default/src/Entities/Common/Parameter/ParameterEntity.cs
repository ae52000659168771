/*
 * Holds one named parameter for a company as plain state, with its category, display settings,
 * typed value fields, lookup settings and audit data. Every property reads and writes its own
 * backing field directly, with no validation, conversion or cross-field logic. The Type field sits
 * beside several nullable value fields, but nothing in this class keeps them consistent, so
 * callers decide which fields are filled. The id fields and the navigation properties are also
 * stored independently of each other.
 */
using ObvaTec.Enums;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Company;
using ZalneBex.Default.Entities.Common.Module;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;
using System;
using System.Diagnostics;

namespace ZalneBex.Default.Entities.Common.Parameter;

/// <summary>
/// The debugger view shows CompanyId and Name, so a new instance shows CompanyId = 0 and an empty
/// Name until they are assigned.
/// </summary>
[DebuggerDisplay("Company ID = {CompanyId}, Name = {Name}")]
public sealed class ParameterEntity : BaseEntity, ICreationNullableDateEntity, IModificationNullableDateEntity, ICreationNullableUserEntity, IModificationNullableUserEntity
{
	/// <summary>
	/// CompanyId is a non-nullable int that starts at 0. It is not linked to the Company navigation
	/// property, so assigning either one leaves the other unchanged.
	/// </summary>
	private int companyId;
	public int CompanyId
	{
		get
		{
			return companyId;
		}
		set
		{
			companyId = value;
		}
	}

	/// <summary>
	/// Name starts as an empty string, while the other strings here start as null. The setter still
	/// accepts null.
	/// </summary>
	private string name = string.Empty;
	public string Name
	{
		get
		{
			return name;
		}
		set
		{
			name = value;
		}
	}

	private string category;
	public string Category
	{
		get
		{
			return category;
		}
		set
		{
			category = value;
		}
	}

	private int? displayOrder;
	public int? DisplayOrder
	{
		get
		{
			return displayOrder;
		}
		set
		{
			displayOrder = value;
		}
	}

	private string description;
	public string Description
	{
		get
		{
			return description;
		}
		set
		{
			description = value;
		}
	}

	private string comment;
	public string Comment
	{
		get
		{
			return comment;
		}
		set
		{
			comment = value;
		}
	}

	private bool? visible;
	public bool? Visible
	{
		get
		{
			return visible;
		}
		set
		{
			visible = value;
		}
	}

	/// <summary>
	/// Changing Type does not clear or check NumericValue, DateValue, TextValue or XmlValue.
	/// Several of these fields can hold values at the same time.
	/// </summary>
	private ParameterType type;
	public ParameterType Type
	{
		get
		{
			return type;
		}
		set
		{
			type = value;
		}
	}

	private double? numericValue;
	public double? NumericValue
	{
		get
		{
			return numericValue;
		}
		set
		{
			numericValue = value;
		}
	}

	private DateTime? dateValue;
	public DateTime? DateValue
	{
		get
		{
			return dateValue;
		}
		set
		{
			dateValue = value;
		}
	}

	private string textValue;
	public string TextValue
	{
		get
		{
			return textValue;
		}
		set
		{
			textValue = value;
		}
	}

	private string xmlValue;
	public string XmlValue
	{
		get
		{
			return xmlValue;
		}
		set
		{
			xmlValue = value;
		}
	}

	private string xmlSchema;
	public string XmlSchema
	{
		get
		{
			return xmlSchema;
		}
		set
		{
			xmlSchema = value;
		}
	}

	private string table;
	public string Table
	{
		get
		{
			return table;
		}
		set
		{
			table = value;
		}
	}

	private string idField;
	public string IdField
	{
		get
		{
			return idField;
		}
		set
		{
			idField = value;
		}
	}

	private string nameField;
	public string NameField
	{
		get
		{
			return nameField;
		}
		set
		{
			nameField = value;
		}
	}

	private string parentParameterName;
	public string ParentParameterName
	{
		get
		{
			return parentParameterName;
		}
		set
		{
			parentParameterName = value;
		}
	}

	private string parentParameterEnableValue;
	public string ParentParameterEnableValue
	{
		get
		{
			return parentParameterEnableValue;
		}
		set
		{
			parentParameterEnableValue = value;
		}
	}

	private ParameterDoubleType? doubleValueType;
	public ParameterDoubleType? DoubleValueType
	{
		get
		{
			return doubleValueType;
		}
		set
		{
			doubleValueType = value;
		}
	}

	private int? enumId;
	public int? EnumId
	{
		get
		{
			return enumId;
		}
		set
		{
			enumId = value;
		}
	}

	private string validationQuery;
	public string ValidationQuery
	{
		get
		{
			return validationQuery;
		}
		set
		{
			validationQuery = value;
		}
	}

	private bool? reloadRight;
	public bool? ReloadRight
	{
		get
		{
			return reloadRight;
		}
		set
		{
			reloadRight = value;
		}
	}

	private string tableQuery;
	public string TableQuery
	{
		get
		{
			return tableQuery;
		}
		set
		{
			tableQuery = value;
		}
	}

	/// <summary>
	/// ModuleId is nullable and is stored separately from Module, so setting Module does not fill
	/// this id.
	/// </summary>
	private int? moduleId;
	public int? ModuleId
	{
		get
		{
			return moduleId;
		}
		set
		{
			moduleId = value;
		}
	}

	private BackendApplication domain;
	public BackendApplication Domain
	{
		get
		{
			return domain;
		}
		set
		{
			domain = value;
		}
	}

	/// <summary>
	/// DateTime.Now reads the local clock once for each new instance. For example, an entity built
	/// at 09:15 local time starts with a non-null CreationDate of about 09:15. ModificationDate
	/// makes its own call, so the two values can differ by a few ticks.
	/// </summary>
	private DateTime? creationDate = DateTime.Now;
	public DateTime? CreationDate
	{
		get
		{
			return creationDate;
		}
		set
		{
			creationDate = value;
		}
	}

	private DateTime? modificationDate = DateTime.Now;
	public DateTime? ModificationDate
	{
		get
		{
			return modificationDate;
		}
		set
		{
			modificationDate = value;
		}
	}

	/// <summary>
	/// Both user ids start at -1 rather than null, so a null check does not detect a creator that
	/// was never assigned.
	/// </summary>
	private int? creationUserId = -1;
	public int? CreationUserId
	{
		get
		{
			return creationUserId;
		}
		set
		{
			creationUserId = value;
		}
	}

	private int? modificationUserId = -1;
	public int? ModificationUserId
	{
		get
		{
			return modificationUserId;
		}
		set
		{
			modificationUserId = value;
		}
	}

	private UserEntity creationUser;
	/// <summary>
	/// User that created this entity.
	/// </summary>
	public UserEntity CreationUser
	{
		get
		{
			return creationUser;
		}
		set
		{
			creationUser = value;
		}
	}

	private UserEntity modificationUser;
	/// <summary>
	/// User that last modified this entity.
	/// </summary>
	public UserEntity ModificationUser
	{
		get
		{
			return modificationUser;
		}
		set
		{
			modificationUser = value;
		}
	}

	/// <summary>
	/// Company is set independently of CompanyId, and neither setter updates the other.
	/// </summary>
	private CompanyEntity company;
	/// <summary>
	/// Navigation property for CompanyId.
	/// </summary>
	public CompanyEntity Company
	{
		get
		{
			return company;
		}
		set
		{
			company = value;
		}
	}

	/// <summary>
	/// Module is set independently of ModuleId, and neither setter updates the other.
	/// </summary>
	private ModuleEntity module;
	/// <summary>
	/// Navigation property for ModuleId.
	/// </summary>
	public ModuleEntity Module
	{
		get
		{
			return module;
		}
		set
		{
			module = value;
		}
	}
}
