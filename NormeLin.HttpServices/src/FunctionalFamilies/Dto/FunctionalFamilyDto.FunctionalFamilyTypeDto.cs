/*
 * Defines the functional-family kinds and the dimension modes (unitary, length, or length by
 * width), each labelled by a Description attribute.
 */
using GarteVia.Core.SqlData.Dto;
using System.ComponentModel;

namespace NormeLin.HttpServices.FunctionalFamilies.Dto;

// =======================
// = Enumerations
// =======================

public enum FunctionalFamilyTypeDto
{
    [Description("Default")]
    Default,
    [Description("Bolt")]
    Bolt
}

public enum FunctionalFamilyDimensionDto
{
    [Description("Unitary")]
    Unitary,
    [Description("Length")]
    Length,
    [Description("Length / Width")]
    LengthWidth
}
