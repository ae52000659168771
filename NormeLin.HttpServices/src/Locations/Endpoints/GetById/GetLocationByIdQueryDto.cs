using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Locations.Dto;

namespace NormeLin.HttpServices.Locations.Endpoints.GetById;

/// <summary>
/// Implements a get by id query returning a <see cref="LocationDto"/>
/// </summary>
/// <param name="Id"><see cref="BaseGetByIdQueryDto{ResponseItemDto}.Id"/></param>
#region snippet_Backend
public sealed record GetLocationByIdQueryDto(int Id) : BaseGetByIdQueryDto<LocationDto>(Id)
#endregion
{
    /// <summary>
    /// Parameterless constructor for model binding and serialization; it yields Id 0, so a request
    /// that binds no id asks for item 0.
    /// </summary>
    public GetLocationByIdQueryDto() : this(0)
    {
    }
}
