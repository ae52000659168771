/*
 * A MediatR query that fetches one item by Id; its handler answers with Result<TResponseDto>.
 */
using MediatR;
using GarteVia.Core.Messaging;

namespace GarteVia.Core.SqlData.Endpoints.GetItemById
{
    public interface
        IGetByIdQuery<TResponseDto> :  IQuery<TResponseDto>,
        IRequest<Result<TResponseDto>>
        where TResponseDto : class
    {
        int Id { get; init; }
    }
}
