using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Dto.WorkUnit;
using GarteVia.Core.Endpoints.WorkUnit;
using NormeLin.Services.DataBase.Tests;
using ObvaTec.Process;

namespace NormeLin.Application.Tests.Endpoints.WorkUnitWithResult;

/// <summary>
/// Builds the test work unit through IDbTestService and leaves queueing to the base handler, using
/// the base's queue.
/// </summary>
public class WorkUnitWithResultHandler(
    ILogger<WorkUnitWithResultHandler> logger,
    IMapper mapper,
    IWorkUnitQueue taskQueue,
    IDbTestService dbService,
    IHttpContextAccessor httpContextAccessor)
    : WorkUnitCommandHandler<WorkUnitWithResultCommandDto, IDbTestService>(logger, mapper, taskQueue, dbService,
        httpContextAccessor)
{
    /// <summary>
    /// The service builds the work unit of the command's two ids; what runs in the background is its work.
    /// </summary>
    protected override async Task<IWorkUnitBuilder?> GetWorkUnitBuilder(IDbTestService dbService,
        WorkUnitWithResultCommandDto query,
        CancellationToken cancellationToken)
    {
        return await dbService.GetWorkUnitWithResult(query.Id, query.NewId, cancellationToken).ConfigureAwait(false);
    }
}
