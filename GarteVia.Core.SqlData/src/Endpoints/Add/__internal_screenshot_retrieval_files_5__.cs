/*
 * A MediatR command carrying one Data object to add; its handler answers with
 * Result<TResponseDto>.
 */
using MediatR;
using GarteVia.Core.Messaging;

namespace GarteVia.Core.SqlData.Endpoints.Add
{
    public interface
        IAddCommand<TResponseDto, TDataDto> :
        ICommand<TResponseDto>, IRequest<Result<TResponseDto>>
        where TDataDto : class
    {
        TDataDto Data { get; set; }
    }
}
