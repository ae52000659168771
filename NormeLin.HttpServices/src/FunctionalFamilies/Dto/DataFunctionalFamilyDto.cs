/*
 * Holds the editable data of a functional family and implements IFunctionalFamilyShared. Each
 * primary-constructor parameter seeds a mutable property with the same name, so an instance can be
 * built in one call or filled property by property after the parameterless constructor.
 * Description attributes label every property, and Required marks Name for data-annotation
 * validation.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using NormeLin.FunctionalFamilies;

namespace NormeLin.HttpServices.FunctionalFamilies.Dto;

public record DataFunctionalFamilyDto(
	string Name,
	string Description,
	int? ParentId,
	string HintProductSpecification1,
	string HintProductSpecification2,
	string HintProductSpecification3,
	string HintProductSpecification4,
	string HintProductSpecification5,
	FunctionalFamilyTypeDto FamilyType,
	FunctionalFamilyDimensionDto Dimension,
	double? ShippingSurchargePercentage)
	: IFunctionalFamilyShared {
	/// <summary>
	/// Gives a blank instance: empty strings, null ParentId and surcharge, Default type and Unitary
	/// dimension.
	/// </summary>
	public DataFunctionalFamilyDto()
		:
	this(string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty,
		string.Empty, string.Empty, FunctionalFamilyTypeDto.Default,
		FunctionalFamilyDimensionDto.Unitary, null) { }
	/// <summary>
	/// RequiredAttribute rejects null and, by default, empty or whitespace strings, so the empty
	/// Name set by the parameterless constructor fails validation until it is filled.
	/// </summary>
	[Description("Name")]
	[Required]
	public string Name { get; set; } = Name;

	[Description("Description")]
	public string Description { get; set; } = Description;

	[Description("Parent functional family id")]
	public int? ParentId { get; set; } = ParentId;

	[Description("Functional family hint for product specification 1")]
	public string HintProductSpecification1 { get; set; } = HintProductSpecification1;

	[Description("Functional family hint for product specification 2")]
	public string HintProductSpecification2 { get; set; } = HintProductSpecification2;

	[Description("Functional family hint for product specification 3")]
	public string HintProductSpecification3 { get; set; } = HintProductSpecification3;

	[Description("Functional family hint for product specification 4")]
	public string HintProductSpecification4 { get; set; } = HintProductSpecification4;

	[Description("Functional family hint for product specification 5")]
	public string HintProductSpecification5 { get; set; } = HintProductSpecification5;

	[Description("Family type of the functional family")]
	public FunctionalFamilyTypeDto FamilyType { get; set; } = FamilyType;

	[Description("Number of dimension of the functional family")]
	public FunctionalFamilyDimensionDto Dimension { get; set; } = Dimension;

	/// <summary>
	/// No range is enforced here, and null is the parameterless default.
	/// </summary>
	[Description("Surcharge percentage of the functional family for shipping")]
	public double? ShippingSurchargePercentage { get; set; } = ShippingSurchargePercentage;
}
