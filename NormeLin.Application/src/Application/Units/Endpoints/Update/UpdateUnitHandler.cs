/*
 * Handles the unit update command through IdUpdateCommandHandler, typed like the add handler on
 * the unit database service and DataUnitDto.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using AutoMapper;

using NormeLin.HttpServices.Units.Dto;
using NormeLin.HttpServices.Units.Endpoints.Update;
using NormeLin.Services.DataBase.Units;

namespace NormeLin.Application.Units.Endpoints.Update;

public partial class UpdateUnitHandler(
    ILogger<UpdateUnitHandler> logger,
    IMapper mapper,
    IDbUnitService dbService
) : IdUpdateCommandHandler<UpdateUnitCommandDto, UnitDto, IDbUnitService, DataUnitDto>(logger, mapper, dbService)
{
    /// <summary>
    /// Unlike the query handlers, this one overrides, so base-typed calls land here too; it only
    /// awaits the base.
    /// </summary>
    public override async Task<Result<UnitDto>> Handle(
        UpdateUnitCommandDto command,
        CancellationToken cancellationToken
    )
    {
        return await base.Handle(command, cancellationToken);
    }

}
