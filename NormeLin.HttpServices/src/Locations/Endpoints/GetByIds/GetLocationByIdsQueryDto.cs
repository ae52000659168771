using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using NormeLin.HttpServices.Locations.Dto;

namespace NormeLin.HttpServices.Locations.Endpoints.GetByIds;

/// <summary>
/// Implements a get by ids query returning a set of <see cref="LocationDto"/> 
/// </summary>
/// <param name="Ids"><see cref="BaseGetByIdsQueryDto{ResponseItemDto}.Ids"/></param>
public sealed record GetLocationByIdsQueryDto(IEnumerable<int> Ids) : BaseGetByIdsQueryDto<LocationDto>(Ids)
{
    /// <summary>
    /// Parameterless constructor for binding; the default list holds a single 0, not an empty list,
    /// so an unbound request still carries one id.
    /// </summary>
    public GetLocationByIdsQueryDto() : this(new List<int> { 0 })
    {
    }
}
