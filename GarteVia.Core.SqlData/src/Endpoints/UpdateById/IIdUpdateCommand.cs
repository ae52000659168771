/*
 * A MediatR command that updates the item with the given Id from Data; its handler answers with
 * Result<TResponseDto>.
 */
using MediatR;
using GarteVia.Core.Messaging;

namespace GarteVia.Core.SqlData.Endpoints.UpdateById
{
    public interface
        IIdUpdateCommand<TResponseDto, TDataDto> :  ICommand<TResponseDto>,
        IRequest<Result<TResponseDto>>
        where TResponseDto : class
    {
        int Id { get; set; }
        TDataDto Data { get; set; }
    }
}
