/*
 * Reuses the shared list-all-work-units query handler unchanged, giving it a logger, an AutoMapper
 * mapper, the work-unit queue and the HTTP context accessor.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Endpoints.WorkUnit.GetAll;
using ObvaTec.Process;

namespace NormeLin.Application.WorkUnits.Endpoints.GetAll;

public class GetAllWorkUnitsHandler : GetAllWorkUnitsQueryHandler
{
    public GetAllWorkUnitsHandler(ILogger<GetAllWorkUnitsHandler> logger, IMapper mapper, IWorkUnitQueue taskQueue, IHttpContextAccessor httpContextAccessor
) : base(logger, mapper, taskQueue, httpContextAccessor) {
    }
}
