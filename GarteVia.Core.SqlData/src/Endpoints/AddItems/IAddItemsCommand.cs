/*
 * A MediatR command carrying a List of data objects to add; its handler answers with a Result
 * wrapping ItemsResponseDto<TResponseDto>.
 */
using MediatR;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.Messaging;

namespace GarteVia.Core.SqlData.Endpoints.AddItems;

public interface
    IAddItemsCommand<TResponseDto, TDataDto> :  ICommand<ItemsResponseDto<TResponseDto>>,
    IRequest<Result<ItemsResponseDto<TResponseDto>>> where TResponseDto : class
    where TDataDto : class, new()
{
    IEnumerable<TDataDto> List { get; init; }
}
