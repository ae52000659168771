/*
 * Represents a stored material as returned to clients. It carries the editable fields plus the ID,
 * the creation and modification timestamps and user IDs, and, when they are expanded, the related
 * material type and codes. The parameterless constructor chains to the full one with placeholder
 * values, so a mapper can build an instance and then set each property.
 */
using System.ComponentModel;
using System.Text.Json.Serialization;
using NormeLin.HttpServices.MaterialCodes.Dto;
using NormeLin.HttpServices.MaterialTypes.Dto;

namespace NormeLin.HttpServices.Materials.Dto;

public record MaterialDto {
	#region Common Constructors

	/// <inheritdoc />
	public MaterialDto(int Id, string Name, string? Description, double Density, MaterialScopeDto Scope, string? Code,
		DateTime CreationDate, DateTime ModificationDate, int CreationUserId, int ModificationUserId,
		int? MaterialTypeId, MaterialTypeDto? MaterialType, List<MaterialCodeDto>? MaterialCodes)
	{
		this.Id = Id;
		this.Name = Name;
		this.Description = Description;
		this.Density = Density;
		this.Scope = Scope;
		this.Code = Code;
		this.MaterialTypeId = MaterialTypeId;
		this.CreationDate = CreationDate;
		this.ModificationDate = ModificationDate;
		this.CreationUserId = CreationUserId;
		this.ModificationUserId = ModificationUserId;
		this.MaterialCodes = MaterialCodes;
		this.MaterialType = MaterialType;
	}

	/// <summary>
	///     Empty constructor for Automapper
	/// </summary>
	public MaterialDto() : this(0, "", "", 7.85, MaterialScopeDto.UsableInProduction, "", DateTime.Now, DateTime.Now, -1,
		-1, -1, null, null) { }

#endregion Common Constructors

	[Description("ID")]
	public int Id { get; set; }
	[Description("Name")]
	public string Name { get; set; }
	[Description("Description")]
	public string? Description { get; set; }
	[Description("Density")]
	public double Density { get; set; }
	[Description("Scope")]
	public MaterialScopeDto Scope { get; set; }
	[Description("Code")]
	public string? Code { get; set; }
	/// <summary>
	/// The parameterless constructor sets this to -1 rather than null, whereas the write DTO's
	/// default leaves the material type ID null.
	/// </summary>
	[Description("Material type ID")]
	public int? MaterialTypeId { get; set; }
	/// <summary>
	/// The parameterless constructor sets both dates to DateTime.Now, which is local time, and sets
	/// both user IDs to -1.
	/// </summary>
	[Description("Creation date")]
	public DateTime CreationDate { get; set; }
	[Description("Modification date")]
	public DateTime ModificationDate { get; set; }
	[Description("Creation user")]
	public int CreationUserId { get; set; }
	[Description("Modification user")]
	public int ModificationUserId { get; set; }
	/// <summary>
	/// With WhenWritingNull, a null list is left out of the JSON entirely, while an empty list is
	/// still written as []. MaterialType below follows the same null rule.
	/// </summary>
	[Description("Material code (when expanded)")]
	[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
	public List<MaterialCodeDto>? MaterialCodes { get; set; }
	[Description("Material type (when expanded)")]
	[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
	public MaterialTypeDto? MaterialType { get; set; }
	}
