/*
 * A MediatR command that deletes the items listed in Ids; its handler answers with
 * Result<DeleteResponseDto>.
 */
using MediatR;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.Messaging;

namespace GarteVia.Core.SqlData.Endpoints.DeleteByIds
{
    public interface
        IIdsDeleteCommand :  ICommand<DeleteResponseDto>,
        IRequest<Result<DeleteResponseDto>>
    {
        IEnumerable<int> Ids { get; set; }
    }
}
