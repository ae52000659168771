/*
 * Reuses the shared cancel command handler unchanged, handing it this class's logger, an
 * AutoMapper mapper and the work-unit queue it acts on.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Endpoints.WorkUnit.Cancel;
using ObvaTec.Process;

namespace NormeLin.Application.WorkUnits.Endpoints.Cancel;

public class CancelWorkUnitHandler : CancelWorkUnitCommandHandler
{
    public CancelWorkUnitHandler(ILogger<CancelWorkUnitHandler> logger, IMapper mapper, IWorkUnitQueue taskQueue) :
      base(logger, mapper, taskQueue)
    {
    }
}
