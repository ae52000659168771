/*
 * Answers replace-status queries by closing the generic work-unit status handler over
 * ReplaceProfileStatusQueryDto and giving it the logger, mapper and work-unit queue.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Endpoints.WorkUnit;
using ObvaTec.Process;
using NormeLin.HttpServices.Profiles.Endpoints.ReplaceProfileStatus;

namespace NormeLin.Application.Profiles.Endpoints.ReplaceProfileStatus
{
    public class ReplaceProfileStatusHandler:WorkUnitStatusQueryHandler<ReplaceProfileStatusQueryDto>
    {
        public ReplaceProfileStatusHandler(
            ILogger<ReplaceProfileStatusHandler> logger,
            IMapper mapper,
            IWorkUnitQueue taskQueue
        ) : base(logger, mapper, taskQueue)
        {

        }
    }
}
