/*
 * Carries a collection of storage Ids to fetch in one query, passed to BaseGetByIdsQueryDto.
 */
using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using NormeLin.HttpServices.Storages.Dto;

namespace NormeLin.HttpServices.Storages.Endpoints.GetByIds;

public sealed record GetStorageByIdsQueryDto(IEnumerable<int> Ids) : BaseGetByIdsQueryDto<StorageDto>(Ids)
{
    /// <summary>
    /// Starts with a one-element list holding 0.
    /// </summary>
    public GetStorageByIdsQueryDto() : this(new List<int> { 0 })
    {
    }
}
