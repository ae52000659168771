/*
 * Marker interface with no members of its own, which sets by-ID queries apart from other item
 * queries.
 */
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;

namespace GarteVia.Core.SqlData.Endpoints.GetItemsByIds;

public interface IGetItemsByIdsQuery<TResponseDto> : IGetItemsQuery<TResponseDto>
{
}
