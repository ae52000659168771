using System.ComponentModel;

namespace NormeLin.HttpServices.Units.Dto;

/// <summary>
/// Representation of a unit category
/// </summary>
public enum UnitCategoryDto
{
    /// <summary>
    /// An unknown unit category
    /// </summary>
    [Description("Unknown")]
    Unknown,

    /// <summary>
    /// A unit based on a linear ruler
    /// </summary>
    [Description("Length")]
    Length,

    /// <summary>
    /// A unit based on a square ruler
    /// </summary>
    [Description("Surface")]
    Surface,

    /// <summary>
    /// A counting unit
    /// </summary>
    [Description("Unit")]
    Unit,

    /// <summary>
    /// A unit based on a cubic ruler
    /// </summary>
    [Description("Volume")]
    Volume,

    /// <summary>
    /// A unit of weight
    /// </summary>
    [Description("Weight")]
    Weight
}
