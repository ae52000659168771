/*
 * Reuses the shared work-unit status query handler unchanged. Its logger is typed on the base
 * handler rather than this class, so log entries carry the base handler's category.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Endpoints.WorkUnit.GetStatus;
using ObvaTec.Process;

namespace NormeLin.Application.WorkUnits.Endpoints.GetStatus;

public class GetWorkUnitStatusHandler : GetWorkUnitStatusQueryHandler
{
    public GetWorkUnitStatusHandler(ILogger<GetWorkUnitStatusQueryHandler> logger, IMapper mapper,
      IWorkUnitQueue taskQueue, IHttpContextAccessor httpContextAccessor
    ) : base(logger, mapper, taskQueue, httpContextAccessor) {
    }
}
