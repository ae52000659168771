/*
 * Answers the list-all-units query through GetAllItemsQueryHandler, returning UnitDto items in
 * ItemsResponseDto.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using AutoMapper;

using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Units.Dto;
using NormeLin.HttpServices.Units.Endpoints.GetAll;
using NormeLin.Services.DataBase.Units;

namespace NormeLin.Application.Units.Endpoints.GetAll;

public class GetAllUnitHandler(
    ILogger<GetAllUnitHandler> logger,
    IMapper mapper,
    IDbUnitService dbService
) : GetAllItemsQueryHandler<GetAllUnitQueryDto, UnitDto, IDbUnitService, UnitLink>(logger, mapper, dbService)
{
    /// <summary>
    /// Declared new, it hides rather than overrides the base Handle: a call through the base type
    /// skips it, with the same result either way.
    /// </summary>
    public new async Task<Result<ItemsResponseDto<UnitDto>>> Handle(
        GetAllUnitQueryDto query,
        CancellationToken cancellationToken
    )
    {
        return await base.Handle(query, cancellationToken);
    }
}
