/*
 * Fixes the query and response types of the inherited status handler and passes it the logger,
 * mapper and work-unit queue it uses.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Endpoints.WorkUnit;
using ObvaTec.Process;

namespace NormeLin.Application.Tests.Endpoints.WorkUnitWithResultStatus;

public class WorkUnitWithResultStatusHandler(
    ILogger<WorkUnitWithResultStatusHandler> logger,
    IMapper mapper,
    IWorkUnitQueue taskQueue)
    : WorkUnitStatusQueryHandler<WorkUnitWithResultStatusQueryDto, WorkUnitWithResultStatusResponseDto>(logger, mapper, taskQueue);
