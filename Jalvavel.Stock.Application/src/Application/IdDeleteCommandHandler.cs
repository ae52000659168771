/*
 * Handles a delete command for a single id. The base handler calls ExecuteCommand, which passes
 * the id to the database service's DeleteByIds and turns the returned deleted count into a
 * DeleteResponseDto.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using Jalvavel.Stock.Services.DataBase;

namespace Jalvavel.Stock.Application;

public abstract class IdDeleteCommandHandler<TCommandDto, TDbService, TDomainLink>(
    ILogger<IdDeleteCommandHandler<TCommandDto, TDbService, TDomainLink>> logger,
    IMapper mapper, 
    TDbService dbService) : BaseDbDomainCommandHandler<TCommandDto, DeleteResponseDto, TDbService>(logger, mapper, dbService, "Delete command dto")
    where TCommandDto : BaseIdDeleteCommandDto where TDbService : IDbIdDomainService<TDomainLink> where TDomainLink : class, IDomainLink
{
    protected override async Task<Result<DeleteResponseDto>> ExecuteCommand(TCommandDto command, CancellationToken cancellationToken)
    {
        // The single Id is wrapped in a one-element collection so the same batch DeleteByIds
        // serves both the single-id and the many-id delete handlers.
        var dbResult = await DbService.DeleteByIds([command.Id], cancellationToken);
        return dbResult.ToResult(nbDeleted => new DeleteResponseDto(nbDeleted));
    }
}
