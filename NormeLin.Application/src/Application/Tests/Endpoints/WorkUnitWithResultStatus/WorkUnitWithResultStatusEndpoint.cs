/*
 * Declares the status endpoint that goes with the work-unit command: it takes a
 * WorkUnitWithResultStatusQueryDto and answers with a WorkUnitWithResultStatusResponseDto, and its
 * behaviour comes from WorkUnitStatusEndpoint.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Endpoints.WorkUnit;

namespace NormeLin.Application.Tests.Endpoints.WorkUnitWithResultStatus;

public class WorkUnitWithResultStatusEndpoint(
    IBackend backend, 
    ILogger<WorkUnitWithResultStatusEndpoint> logger,
    IHttpContextAccessor httpContextAccessor)
    : WorkUnitStatusEndpoint<WorkUnitWithResultStatusQueryDto, WorkUnitWithResultStatusResponseDto>(backend, logger, httpContextAccessor)
{
    protected override string EntityName => "Tests";

    protected override string ActionName => "WorkUnitWithResultStatus";
    /// <summary>
    /// Sealed, so the test-only flag stays true in any subclass.
    /// </summary>
    public sealed override bool IsTestOnly => true;
}
