/*
 * Names a unit's measurement kind; Unknown is zero, so a default or unset value reads as Unknown.
 */
using System.ComponentModel;

namespace NormeLin.HttpServices.Products.Dto;

public enum UnitCategoryDto
{
    [Description("Unknown")]
    Unknown = 0,

    [Description("Length")]
    Length = 1,

    [Description("Surface")]
    Surface = 2,

    [Description("Unit")]
    Unit = 3,

    [Description("Volume")]
    Volume = 4,

    [Description("Weight")]
    Weight = 5,
}
