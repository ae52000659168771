/*
 * Defines whether a material may be used in production, with each value labelled by a Description
 * attribute.
 */
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.MaterialCodes.Dto;
using NormeLin.HttpServices.MaterialTypes.Dto;
using System.ComponentModel;

namespace NormeLin.HttpServices.Materials.Dto;

public enum MaterialScopeDto
{
    /// <summary>
    /// This value comes first, so it is 0 and is the default.
    /// </summary>
    [Description("The material is not usable in production")]
    NotUsableInProduction,
    [Description("The material is usable in production")]
    UsableInProduction
}
