/*
 * Answers the get-unit-by-id query through GetItemByIdQueryHandler, typed on the unit database
 * service, UnitLink and UnitDto.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using AutoMapper;

using NormeLin.HttpServices.Units.Dto;
using NormeLin.HttpServices.Units.Endpoints.GetById;
using NormeLin.Services.DataBase.Units;

namespace NormeLin.Application.Units.Endpoints.GetById;

public class GetUnitByIdHandler(
    ILogger<GetUnitByIdHandler> logger,
    IMapper mapper,
    IDbUnitService dbService
) : GetItemByIdQueryHandler<GetUnitByIdQueryDto, UnitDto, IDbUnitService, UnitLink>(logger, mapper, dbService)
{
    /// <summary>
    /// It hides the base Handle with new and only awaits it, so either call path yields the same
    /// Result.
    /// </summary>
    public new async Task<Result<UnitDto>> Handle(
        GetUnitByIdQueryDto query,
        CancellationToken cancellationToken
    )
    {
        return await base.Handle(query, cancellationToken);
    }
}
