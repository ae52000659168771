/*
 * Ties the shared cancel-work-unit endpoint into this application by passing the injected backend,
 * logger and HTTP context accessor to its base, adding nothing else.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;

namespace NormeLin.Application.WorkUnits.Endpoints.Cancel;

public class CancelWorkUnitEndpoint : GarteVia.Core.Endpoints.WorkUnit.Cancel.CancelWorkUnitEndpoint
{
    public CancelWorkUnitEndpoint(IBackend backend, ILogger<CancelWorkUnitEndpoint> logger,
      IHttpContextAccessor httpContextAccessor
) : base(backend, logger, httpContextAccessor) {
    }
}
