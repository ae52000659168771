/*
 * Handles the unit add command by deferring entirely to AddCommandHandler, which receives the
 * logger, mapper and unit database service.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using AutoMapper;

using NormeLin.HttpServices.Units.Dto;
using NormeLin.HttpServices.Units.Endpoints.Add;
using NormeLin.Services.DataBase.Units;

namespace NormeLin.Application.Units.Endpoints.Add;

public partial class AddUnitHandler(
    ILogger<AddUnitHandler> logger,
    IMapper mapper,
    IDbUnitService dbService
) : AddCommandHandler<AddUnitCommandDto, UnitDto, IDbUnitService, DataUnitDto>(logger, mapper, dbService)
{
    /// <summary>
    /// Because this override only awaits the base, the result, success or failure, is exactly the
    /// base's.
    /// </summary>
    public override async Task<Result<UnitDto>> Handle(
        AddUnitCommandDto command,
        CancellationToken cancellationToken
    )
    {
        return await base.Handle(command, cancellationToken);
    }
}
