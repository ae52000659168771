using NormeLin.HttpServices.FunctionalFamilies.Dto;
using NormeLin.Lib.Enums;
using System.Diagnostics.CodeAnalysis;


namespace NormeLin.HttpServices.FunctionalFamilies.Mappers;

/// <summary>
/// Implements a mapper from <see cref="FunctionalFamilyDimensionDto"/>to <see cref="FunctionalFamilyDimension"/>
/// </summary>
[ExcludeFromCodeCoverage]
#region snippet_Backend
public class FunctionalFamilyDimensionDtoMapper : DefaultEnumMapper<FunctionalFamilyDimensionDto, FunctionalFamilyDimension>
#endregion
{
}
