/*
 * Defines the material code values, each labelled by a Description attribute.
 */
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.MaterialTypes.Dto;
using System.ComponentModel;

namespace NormeLin.HttpServices.MaterialCodes.Dto;

public enum MaterialCodeValueDto
{
    [Description("Mid steel")]
    MidSteel,
    [Description("Inox")]
    Inox,
    [Description("Aluminium")]
    Aluminum,
    /// <summary>
    /// None is declared last, so its value is 3, not 0.
    /// </summary>
    [Description("None")]
    None,
}
