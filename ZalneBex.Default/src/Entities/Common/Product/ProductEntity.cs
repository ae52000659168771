/*
 * Holds a product as plain state: its name, code and specifications, unit and weight,
 * classification ids, audit dates and users, and its stock articles. Each property passes values
 * straight to and from its backing field, with no checks. Most strings start empty rather than
 * null, and the audit dates are non-nullable and start at construction time. The id fields and the
 * navigation properties are stored separately, so code that sets one must also set the other.
 */
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.FunctionalFamily;
using ZalneBex.Default.Entities.Common.Treatment;
using ZalneBex.Default.Entities.Common.Unit;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ZalneBex.Default.Entities.Common.Product;

/// <summary>
/// The debugger view shows Id, which is inherited from the base type because this class does not
/// declare it, together with Name.
/// </summary>
[DebuggerDisplay("ID = {Id}, Name = {Name}")]
public sealed class ProductEntity : BaseIdEntity, ICreationDateEntity, IModificationDateEntity, ICreationNullableUserEntity, IModificationNullableUserEntity
{
	/// <summary>
	/// Name, Code, the five specifications, Class and Norm all start as empty strings, so reading
	/// them on a new product gives "" rather than null. Their setters still accept null.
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

	private string code = string.Empty;
	public string Code
	{
		get
		{
			return code;
		}
		set
		{
			code = value;
		}
	}

	private string specification1 = string.Empty;
	public string Specification1
	{
		get
		{
			return specification1;
		}
		set
		{
			specification1 = value;
		}
	}

	private string specification2 = string.Empty;
	public string Specification2
	{
		get
		{
			return specification2;
		}
		set
		{
			specification2 = value;
		}
	}

	private string specification3 = string.Empty;
	public string Specification3
	{
		get
		{
			return specification3;
		}
		set
		{
			specification3 = value;
		}
	}

	private string specification4 = string.Empty;
	public string Specification4
	{
		get
		{
			return specification4;
		}
		set
		{
			specification4 = value;
		}
	}

	private string specification5 = string.Empty;
	public string Specification5
	{
		get
		{
			return specification5;
		}
		set
		{
			specification5 = value;
		}
	}

	/// <summary>
	/// UnitCategory starts from the static Unknown member rather than null, and it stays that way
	/// until it is replaced.
	/// </summary>
	private UnitCategoryEntity unitCategory = UnitCategoryEntity.Unknown;
	public UnitCategoryEntity UnitCategory
	{
		get
		{
			return unitCategory;
		}
		set
		{
			unitCategory = value;
		}
	}

	/// <summary>
	/// UnitId starts at 0 rather than null, so HasValue is true on a new product. It is not linked
	/// to Unit.
	/// </summary>
	private int? unitId = 0;
	public int? UnitId
	{
		get
		{
			return unitId;
		}
		set
		{
			unitId = value;
		}
	}

	/// <summary>
	/// Status has no initial value and stays null until it is assigned.
	/// </summary>
	private ProductStatusEntity status;
	public ProductStatusEntity Status
	{
		get
		{
			return status;
		}
		set
		{
			status = value;
		}
	}

	/// <summary>
	/// UnitaryWeight starts at 0, not null.
	/// </summary>
	private double? unitaryWeight = 0;
	public double? UnitaryWeight
	{
		get
		{
			return unitaryWeight;
		}
		set
		{
			unitaryWeight = value;
		}
	}

	/// <summary>
	/// The field is named productClass because class is a keyword. It is exposed as Class.
	/// </summary>
	private string productClass = string.Empty;
	public string Class
	{
		get
		{
			return productClass;
		}
		set
		{
			productClass = value;
		}
	}

	private string norm = string.Empty;
	public string Norm
	{
		get
		{
			return norm;
		}
		set
		{
			norm = value;
		}
	}

	/// <summary>
	/// FunctionalFamilyId is a non-nullable int that starts at 0, whereas TreatmentId below is
	/// nullable and starts as null.
	/// </summary>
	private int functionalFamilyId;
	public int FunctionalFamilyId
	{
		get
		{
			return functionalFamilyId;
		}
		set
		{
			functionalFamilyId = value;
		}
	}

	private int? treatmentId;
	public int? TreatmentId
	{
		get
		{
			return treatmentId;
		}
		set
		{
			treatmentId = value;
		}
	}

	private double? shippingSurchargePercentage;
	public double? ShippingSurchargePercentage
	{
		get
		{
			return shippingSurchargePercentage;
		}
		set
		{
			shippingSurchargePercentage = value;
		}
	}

	/// <summary>
	/// These dates are non-nullable DateTime values, so they always hold a value. Each one reads
	/// the local clock at construction, so the two can differ by a few ticks.
	/// </summary>
	private DateTime creationDate = DateTime.Now;
	public DateTime CreationDate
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

	private DateTime modificationDate = DateTime.Now;
	public DateTime ModificationDate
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
	/// Both user ids start at -1 rather than null, so a null check does not detect a missing user.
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
	/// Unit, FunctionalFamily and Treatment are set independently of their id fields, and none of
	/// these setters updates the matching id.
	/// </summary>
	private UnitEntity unit;
	/// <summary>
	/// Navigation property for UnitId.
	/// </summary>
	public UnitEntity Unit
	{
		get
		{
			return unit;
		}
		set
		{
			unit = value;
		}
	}

	private FunctionalFamilyEntity functionalFamily;
	/// <summary>
	/// Navigation property for FunctionalFamilyId.
	/// </summary>
	public FunctionalFamilyEntity FunctionalFamily
	{
		get
		{
			return functionalFamily;
		}
		set
		{
			functionalFamily = value;
		}
	}

	private TreatmentEntity treatment;
	/// <summary>
	/// Navigation property for TreatmentId.
	/// </summary>
	public TreatmentEntity Treatment
	{
		get
		{
			return treatment;
		}
		set
		{
			treatment = value;
		}
	}

	/// <summary>
	/// StockArticles starts as an empty List, so items can be added right away. The setter replaces
	/// the whole collection reference, null included.
	/// </summary>
	private ICollection<StockArticleEntity> stockArticles = new List<StockArticleEntity>();
	public ICollection<StockArticleEntity> StockArticles
	{
		get
		{
			return stockArticles;
		}
		set
		{
			stockArticles = value;
		}
	}
}
