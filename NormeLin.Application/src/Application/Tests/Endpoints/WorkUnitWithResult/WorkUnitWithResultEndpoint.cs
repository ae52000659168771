/*
 * Declares the endpoint that takes a WorkUnitWithResultCommandDto and runs the inherited
 * WorkUnitEndpoint behaviour under the "Tests" entity and "WorkUnitWithResult" action names.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Endpoints.Standard;

namespace NormeLin.Application.Tests.Endpoints.WorkUnitWithResult;

public class WorkUnitWithResultEndpoint(IBackend backend, ILogger<WorkUnitWithResultEndpoint> logger,
    IHttpContextAccessor httpContextAccessor)
    : WorkUnitEndpoint<WorkUnitWithResultCommandDto>(backend, logger, httpContextAccessor)
{
    protected override string EntityName => "Tests";

    protected override string ActionName => "WorkUnitWithResult";
    /// <summary>
    /// Sealed, so the test-only flag stays true in any subclass.
    /// </summary>
    public sealed override bool IsTestOnly => true;
}
