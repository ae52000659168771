/*
 * Handles the unit delete command with no code of its own: IdDeleteCommandHandler does the work,
 * typed on the unit database service and UnitLink.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using AutoMapper;

using GarteVia.Core;
using NormeLin.HttpServices.Units.Endpoints.Delete;
using NormeLin.Services.DataBase.Units;

namespace NormeLin.Application.Units.Endpoints.Delete;

public class DeleteUnitHandler(
    ILogger<DeleteUnitHandler> logger,
    IMapper mapper,
    IDbUnitService dbService
)
    : IdDeleteCommandHandler<DeleteUnitCommandDto, IDbUnitService, UnitLink>(logger, mapper, dbService)
{
}
