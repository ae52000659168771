using AutoMapper;

using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.Delete;
using NormeLin.HttpServices.Units.Endpoints.Delete;
using NormeLin.Services.DataBase.Units;
using NormeLin.Services.DataBase.Links;

namespace NormeLin.Application.Units.Endpoints.Delete;

/// <summary>
/// Deletion is left entirely to the base handler, which works on UnitLink records.
/// </summary>
public class DeleteUnitHandler(
    ILogger<DeleteUnitHandler> logger,
    IMapper mapper,
    IDbUnitService dbService
)
    : IdDeleteCommandHandler<DeleteUnitCommandDto, IDbUnitService, UnitLink>(logger, mapper, dbService)
{
}
