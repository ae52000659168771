using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.FunctionalFamilies.Dto;

namespace NormeLin.HttpServices.FunctionalFamilies.Endpoints.Update;

/// <summary>
/// Implements an update command
/// </summary>
/// <param name="Id">The ID indicating the item to update</param>
/// <param name="Data">The modifications to apply</param>
#region snippet_Backend
public record UpdateFunctionalFamilyCommandDto(int Id, DataFunctionalFamilyDto Data) : BaseIdUpdateCommandDto<FunctionalFamilyDto, DataFunctionalFamilyDto>(Id, Data)
#endregion
{
    /// <summary>
    /// Parameterless constructor for binding; Data starts as an empty DataFunctionalFamilyDto
    /// rather than null, so the update always carries a data object.
    /// </summary>
    public UpdateFunctionalFamilyCommandDto() : this(0, new DataFunctionalFamilyDto())
    {
    }
}
