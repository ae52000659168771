/*
 * Exposes deleting a unit by id through the shared DeleteByIdEndpoint; unlike add and update, it
 * takes only the command type, with no data or result DTO.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using Microsoft.AspNetCore.Http;

using GarteVia.Core.SqlData.Endpoints.DeleteById;
using NormeLin.HttpServices.Units.Endpoints.Delete;

namespace NormeLin.Application.Units.Endpoints.Delete;

public class DeleteUnitEndpoint(
    IBackend backend,
    ILogger<DeleteUnitEndpoint> logger,
    IHttpContextAccessor httpContextAccessor
) : DeleteByIdEndpoint<DeleteUnitCommandDto>(backend, logger, httpContextAccessor)
{
    protected override string EntityName => UnitEndpoints.EntityName;
}
