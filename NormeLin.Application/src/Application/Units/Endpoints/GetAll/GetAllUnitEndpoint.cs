/*
 * Exposes listing all units by closing GetAllItemsEndpoint over the unit query and UnitDto; only
 * the entity name is set here.
 */
using Microsoft.AspNetCore.Http;

using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Units.Dto;
using NormeLin.HttpServices.Units.Endpoints.GetAll;

namespace NormeLin.Application.Units.Endpoints.GetAll;

public class GetAllUnitEndpoint(
    IBackend backend,
    ILogger<GetAllUnitEndpoint> logger,
    IHttpContextAccessor httpContextAccessor
) : GetAllItemsEndpoint<GetAllUnitQueryDto, UnitDto>(backend, logger, httpContextAccessor)
{
    protected override string EntityName => UnitEndpoints.EntityName;
}
