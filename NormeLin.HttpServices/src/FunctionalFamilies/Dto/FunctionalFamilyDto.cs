using System;
using System.ComponentModel;

namespace NormeLin.HttpServices.FunctionalFamilies.Dto;

/// <summary>
/// Data transfer object of FunctionalFamilies.
/// </summary>
/// <param name="Id">Identifier of functional family.</param>
/// <param name="ParentId">Identifier of parent family.</param>
/// <param name="Name">Name of functional family.</param>
/// <param name="Description">Functional family description.</param>
/// <param name="HintProductSpecification1">Family hint for product specification 1.</param>
/// <param name="HintProductSpecification2">Family hint for product specification 2.</param>
/// <param name="HintProductSpecification3">Family hint for product specification 3.</param>
/// <param name="HintProductSpecification4">Family hint for product specification 4.</param>
/// <param name="HintProductSpecification5">Family hint for product specification 5.</param>
/// <param name="FamilyType">Type of functional family.</param>
/// <param name="Dimension">Dimension of functional family.</param>
/// <param name="ShippingSurchargePercentage">Shipping surcharge percentage of functional family.</param>
/// <param name="CreationDate">Date of creation.</param>
/// <param name="ModificationDate">Date of modification.</param>
/// <param name="CreationUserId">Id of the user created a Family.</param>
/// <param name="ModificationUserId">Id of the user modified a Family.</param>
public record FunctionalFamilyDto(
    int Id,
    int? ParentId,
    string Name,
    string? Description,
    string? HintProductSpecification1,
    string? HintProductSpecification2,
    string? HintProductSpecification3,
    string? HintProductSpecification4,
    string? HintProductSpecification5,
    FunctionalFamilyTypeDto FamilyType,
    FunctionalFamilyDimensionDto Dimension,
    double? ShippingSurchargePercentage,
    DateTime CreationDate,
    DateTime ModificationDate,
    int CreationUserId,
    int ModificationUserId)
{
    /// <summary>
    /// Parameterless constructor so serializers and mappers can create an empty instance and fill
    /// properties afterwards. Both dates take the local time at construction, not UTC, and the user
    /// ids start at -1, which is outside any id a caller passes in this record.
    /// </summary>
    public FunctionalFamilyDto() : this( 0, default,string.Empty,null,null,null,null,null,null, FunctionalFamilyTypeDto.Default, FunctionalFamilyDimensionDto.Unitary, default, DateTime.Now, DateTime.Now, -1, -1)
    {
    }

    /// <summary>
    /// Each property is redeclared with a setter and initialised from the matching positional
    /// parameter, so the record stays mutable; the generated init-only property is replaced rather
    /// than added.
    /// </summary>
    [Description("ID")]
    public int Id { get; set; } = Id;

    [Description("Parent functional family id")]
    public int? ParentId { get; set; } = ParentId;
	
    [Description("Name")]
    public string Name { get; set; } = Name;

    [Description("Functional family description")]
    public string? Description { get; set; } = Description;

    [Description("Functional family hint for product specification 1")]
    public string? HintProductSpecification1 { get; set; } = HintProductSpecification1;

    [Description("Functional family hint for product specification 2")]
    public string? HintProductSpecification2 { get; set; } = HintProductSpecification2;

    [Description("Functional family hint for product specification 3")]
    public string? HintProductSpecification3 { get; set; } = HintProductSpecification3;

    [Description("Functional family hint for product specification 4")]
    public string? HintProductSpecification4 { get; set; } = HintProductSpecification4;

    [Description("Functional family hint for product specification 5")]
    public string? HintProductSpecification5 { get; set; } = HintProductSpecification5;

    [Description("Family type of the functional family")]
    public FunctionalFamilyTypeDto FamilyType { get; set; } = FamilyType;

    /// <summary>
    /// Defaults to Unitary in the parameterless constructor, while FamilyType defaults to Default.
    /// </summary>
    [Description("Number of dimension of the functional family")]
    public FunctionalFamilyDimensionDto Dimension { get; set; } = Dimension;

    /// <summary>
    /// Null means no surcharge value was given, which is distinct from zero. The stored number is a
    /// percentage, so 5.0 stands for five percent.
    /// </summary>
    [Description("Surcharge percentage of the functional family for shipping")]
    public double? ShippingSurchargePercentage { get; set; } = ShippingSurchargePercentage;

    /// <summary>
    /// These values come through unchanged, so any time zone conversion is left to the caller.
    /// </summary>
    [Description("Creation date")]
    public DateTime CreationDate { get; set; } = CreationDate;
		
    [Description("Modification date")]
    public DateTime ModificationDate { get; set; } = ModificationDate;
		
    [Description("Id of creation user")]
    public int CreationUserId { get; set; } = CreationUserId;

    [Description("Id of modification user")]
    public int ModificationUserId { get; set; } = ModificationUserId;
}
