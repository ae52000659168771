/*
 * A MediatR command applying a List of per-item UpdateIdDto entries; TDataDto must implement
 * IUpdateIdData and have a parameterless constructor.
 */
using MediatR;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;

namespace GarteVia.Core.SqlData.Endpoints.UpdateByIds
{
    public interface IIdsUpdateCommand<TResponseDto, TDataDto> :
        ICommand<ItemsResponseDto<TResponseDto>>,
        IRequest<Result<ItemsResponseDto<TResponseDto>>>
        where TDataDto : class, IUpdateIdData, new()
    {
        IEnumerable<UpdateIdDto<TDataDto>> List { get; set; }
    }
}
