using NormeLin.HttpServices.FunctionalFamilies.Dto;
using NormeLin.Lib.Enums;
using System.Diagnostics.CodeAnalysis;


namespace NormeLin.HttpServices.FunctionalFamilies.Mappers;

/// <summary>
/// Implements a mapper from <see cref="FunctionalFamilyTypeDto"/> to <see cref="FunctionalFamilyType"/>
/// </summary>
[ExcludeFromCodeCoverage]
#region snippet_Backend
public class FunctionalFamilyTypeDtoMapper : DefaultEnumMapper<FunctionalFamilyTypeDto, FunctionalFamilyType>
#endregion
{
}
