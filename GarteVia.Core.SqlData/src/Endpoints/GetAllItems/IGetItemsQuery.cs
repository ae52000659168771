using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;

namespace GarteVia.Core.SqlData.Endpoints.GetAllItems;

/// <summary>
/// A query that answers with a list of items of the response type.
/// </summary>
public interface IGetItemsQuery<TResponseDto> : IQuery<ItemsResponseDto<TResponseDto>>
    where TResponseDto : class
{
}
