/*
 * Handles deleting one record by its id. ExecuteCommand wraps the command's id in a one-element
 * array and passes it to the service's multi-id delete. The delete count in the service result is
 * then mapped into a DeleteResponseDto.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using NormeLin.Services.DataBase;

namespace NormeLin.Application;

public abstract class IdDeleteCommandHandler<TCommandDto, TDbService, TDomainLink> : BaseDbDomainCommandHandler<TCommandDto, DeleteResponseDto, TDbService>
    where TCommandDto : BaseIdDeleteCommandDto
    where TDbService : IDbIdDomainService<TDomainLink>
    where TDomainLink : class, IDomainLink
{
    protected IdDeleteCommandHandler(ILogger<IdDeleteCommandHandler<TCommandDto, TDbService, TDomainLink>> logger, IMapper mapper, TDbService dbService) : base(logger, mapper, dbService, "IdDelete command handler")
    {
    }

    protected override async Task<Result<DeleteResponseDto>> ExecuteCommand(TCommandDto command, CancellationToken cancellationToken)
    {
        // Reusing DeleteByIds sends single and bulk deletes through the same service method;
        // ToResult passes the returned count, as nbDeleted, into the response, e.g. one removed
        // record gives DeleteResponseDto(1).
        return (await DbService.DeleteByIds(new[] { command.Id }, cancellationToken))
            .ToResult(nbDeleted => new DeleteResponseDto(nbDeleted));
    }

}
