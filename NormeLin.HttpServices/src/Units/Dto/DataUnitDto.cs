/*
 * Holds the editable fields of a unit as a positional record. Each property except Category is
 * redeclared with a setter and initialized from its positional parameter, which lets the record
 * implement IUnitShared. Category keeps the compiler-generated init-only property. Each property
 * carries a Description label, and only Name is marked Required.
 */
using NormeLin.Units;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace NormeLin.HttpServices.Units.Dto;

public record DataUnitDto(
    [property: Required]
    [property: Description("Name")]
    string Name,
    [property: Description("Code")]
    string Code,
    [property: Description("Symbol")]
    string Symbol,
    [property: Description("Unit category")]
    UnitCategoryDto Category,
    [property: Description("IsBaseUnit")]
    bool IsBaseUnit,
    [property: Description("IsMetricUnitSystem")]
    bool IsMetricUnitSystem,
    [property: Description("Coefficient")]
    double Coefficient,
    [property: Description("IsSystemUnit")]
    bool IsSystemUnit,
    [property: Description("IsActive")]
    bool IsActive) : IUnitShared
{
    // IUnitShared sets these, so they are settable rather than init-only.
    public string Name { get; set; } = Name;
    public string Code { get; set; } = Code;
    public string Symbol { get; set; } = Symbol;
    public bool IsBaseUnit { get; set; } = IsBaseUnit;
    public bool IsMetricUnitSystem { get; set; } = IsMetricUnitSystem;
    public double Coefficient { get; set; } = Coefficient;
    public bool IsSystemUnit { get; set; } = IsSystemUnit;
    public bool IsActive { get; set; } = IsActive;

    /// <summary>
    /// Builds a blank unit: empty strings, Unknown category, metric, coefficient 1.0, active, and
    /// neither base nor system unit. The add and update commands use it as their default payload.
    /// </summary>
    public DataUnitDto() : this(string.Empty, string.Empty, string.Empty, UnitCategoryDto.Unknown,
        false, true, 1.0, false, true) { }
}
