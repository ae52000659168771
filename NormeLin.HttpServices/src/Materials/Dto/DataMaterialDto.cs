/*
 * Holds the editable fields of a material as a client sends them for saving, with no ID or audit
 * fields, plus display labels and validation attributes on its properties. The parameterless
 * constructor chains to the full one with defaults, so a mapper can create an instance first and
 * assign properties afterwards.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using GarteVia.Core.SqlData.Dto;
using NormeLin.Materials;

namespace NormeLin.HttpServices.Materials.Dto;

public record DataMaterialDto : ISaveIdData, IMaterialShared {
	#region Common Constructors

	/// <inheritdoc />
	public DataMaterialDto(string Name, string Description, double Density, MaterialScopeDto Scope, string Code,
		int? MaterialTypeId, List<int>? MaterialCodeIds)
	{
		this.Name = Name;
		this.Description = Description;
		this.Density = Density;
		this.Scope = Scope;
		this.Code = Code;
		this.MaterialTypeId = MaterialTypeId;
		this.MaterialCodeIds = MaterialCodeIds;
	}

	/// <summary>
	///     Empty constructor for Automapper
	/// </summary>
	public DataMaterialDto() : this("", "", 7.85, MaterialScopeDto.UsableInProduction, "", null, null)
	{
	}

#endregion Common Constructors

	/// <summary>
	/// Only Name, Density and Scope carry Required. RequiredAttribute rejects empty strings by
	/// default, so the default Name of "" fails validation until a real name is set.
	/// </summary>
	[Description("Name")] [Required]
	public string Name { get; set; }
	[Description("Description")]
	public string? Description { get; set; }
	[Description("Density")] [Required]
	public double Density { get; set; }
	[Description("Scope")] [Required]
	public MaterialScopeDto Scope { get; set; }
	[Description("Code")]
	public string? Code { get; set; }
	[Description("Material type ID")]
	public int? MaterialTypeId { get; set; }
	[Description("Material code IDs")]
	public List<int>? MaterialCodeIds { get; set; }
	}
