/*
 * Handles a delete command for many ids. ExecuteCommand hands the command's whole Ids collection
 * to the database service's DeleteByIds in one call and turns the returned deleted count into a
 * DeleteResponseDto. The logger, mapper and description string go only to the base handler.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.DeleteByIds;
using Jalvavel.Stock.Services.DataBase;

namespace Jalvavel.Stock.Application;

public abstract class IdsDeleteCommandHandler<TCommandDto, TDbService, TDomainLink>(
    ILogger<IdsDeleteCommandHandler<TCommandDto, TDbService, TDomainLink>> logger,
    IMapper mapper, 
    TDbService dbService) : BaseDbDomainCommandHandler<TCommandDto, DeleteResponseDto, TDbService>(logger, mapper, dbService, "Delete command dto")
    where TCommandDto : BaseIdsDeleteCommandDto where TDbService : IDbIdDomainService<TDomainLink> where TDomainLink : class, IDomainLink
{
    protected override async Task<Result<DeleteResponseDto>> ExecuteCommand(TCommandDto command, CancellationToken cancellationToken)
    {
        // Ids is passed as it is, with no check here for an empty list or duplicate ids.
        var dbResult = await DbService.DeleteByIds(command.Ids, cancellationToken);
        return dbResult.ToResult(nbDeleted => new DeleteResponseDto(nbDeleted));
    }
}
