/*
 * Ties the shared list-all-work-units endpoint into this application by forwarding the injected
 * backend, logger and HTTP context accessor to its base, with no other behaviour.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;

namespace NormeLin.Application.WorkUnits.Endpoints.GetAll;

public class GetAllWorkUnitsEndpoint : GarteVia.Core.Endpoints.WorkUnit.GetAll.GetAllWorkUnitsEndpoint
{
    public GetAllWorkUnitsEndpoint(IBackend backend, ILogger<GetAllWorkUnitsEndpoint> logger, IHttpContextAccessor httpContextAccessor) :
      base(backend, logger, httpContextAccessor)
    {
    }
}
