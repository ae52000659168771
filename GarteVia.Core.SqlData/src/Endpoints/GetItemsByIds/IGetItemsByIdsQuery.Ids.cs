/*
 * Narrows the general items query to the items listed in Ids, keeping the same response type.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;

namespace GarteVia.Core.SqlData.Endpoints.GetItemsByIds;

public interface
    IGetItemsByIdsQuery<TResponseDto> : IGetItemsQuery<TResponseDto>
    where TResponseDto : class
{
    IEnumerable<int> Ids { get; set; }
}
