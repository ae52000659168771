/*
 * Handles deleting several records at once. ExecuteCommand passes the command's id collection
 * directly to the service's DeleteByIds and turns the returned delete count into a
 * DeleteResponseDto. It shares this path with the single-id delete handler, which wraps its one id
 * in an array.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.DeleteByIds;
using NormeLin.Services.DataBase;

namespace NormeLin.Application;

public abstract class IdsDeleteCommandHandler<TCommandDto, TDbService, TDomainLink> : BaseDbDomainCommandHandler<TCommandDto, DeleteResponseDto, TDbService>
    where TCommandDto : BaseIdsDeleteCommandDto
    where TDbService : IDbIdDomainService<TDomainLink>
    where TDomainLink : class, IDomainLink
{
    protected IdsDeleteCommandHandler(ILogger<IdsDeleteCommandHandler<TCommandDto, TDbService, TDomainLink>> logger, IMapper mapper, TDbService dbService) : base(logger, mapper, dbService, loggerDebugMessage: "IdsDelete command handler")
    {
    }

    protected override async Task<Result<DeleteResponseDto>> ExecuteCommand(TCommandDto command, CancellationToken cancellationToken)
    {
        // The ids are forwarded unchanged, with no check here for an empty or repeated collection.
        var result = await DbService.DeleteByIds(command.Ids, cancellationToken);
        // The returned count becomes nbDeleted, so deleting three records yields
        // DeleteResponseDto(3).
        return result.ToResult(nbDeleted => new DeleteResponseDto(nbDeleted));
    }

}
