using NormeLin.Units;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace NormeLin.HttpServices.Units.Dto;

/// <summary>
/// Unit fields shared by add, update and template requests; Name is the only field marked required.
/// </summary>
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
    /// <summary>
    /// Parameterless form gives a blank template: empty strings, Unknown category, metric, active,
    /// coefficient 1.0.
    /// </summary>
    public DataUnitDto() : this(string.Empty, string.Empty, string.Empty, UnitCategoryDto.Unknown,
        false, true, 1.0, false, true) { }
}
