/*
 * A MediatR command that deletes the item with the given Id; its handler answers with
 * Result<DeleteResponseDto>.
 */
using MediatR;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.Messaging;

namespace GarteVia.Core.SqlData.Endpoints.DeleteById
{
    public interface
        IIdDeleteCommand :  ICommand<DeleteResponseDto>,
        IRequest<Result<DeleteResponseDto>>
    {
        int Id { get; init; }
    }
}
