/*
 * Turns a work-unit command into a queued work unit. A subclass supplies the builder from the
 * injected database service. The builder is then enqueued under the GUID held in the caller's
 * "active" claim, and the queued unit's identity is returned as a success result. A missing
 * builder yields a failure result and queues nothing. A token already cancelled on entry ends the
 * call in a cancelled task instead of a result.
 */
using System;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using MediatR;
using GarteVia.Core.Dto.WorkUnit;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.WorkUnit;
using ObvaTec.Process;
using ObvaTec.Errors;

namespace GarteVia.Core.Endpoints.WorkUnit;

/// <summary>
/// Abstract base class for handling work unit queue requests.
/// </summary>
/// <typeparam name="TWorkUnitCommandDto">The type of the work unit command DTO.</typeparam>
/// <typeparam name="TDbService">The type of the database service.</typeparam>
/// <param name="logger"></param>
/// <param name="mapper"></param>
/// <param name="taskQueue"></param>
/// <param name="dbService"></param>
/// <param name="httpContextAccessor"></param>
/// <exception cref="ArgumentNullException"></exception>
public abstract class WorkUnitCommandHandler<TWorkUnitCommandDto, TDbService>(
    ILogger<WorkUnitCommandHandler<TWorkUnitCommandDto, TDbService>> logger,
    IMapper mapper,
    IWorkUnitQueue taskQueue,
    TDbService dbService,
    IHttpContextAccessor httpContextAccessor
    ) : ICommandHandler<TWorkUnitCommandDto, WorkUnitIdentityDto>
    where TWorkUnitCommandDto : BaseWorkUnitCommandDto, IWorkUnitCommand
    where TDbService : IWorkUnitService
{
    /// <summary>
    /// Each injected dependency is checked when the handler is built, so a null one throws
    /// ArgumentNullException before any command is handled.
    /// </summary>
    private readonly IMapper _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
    private readonly ILogger<WorkUnitCommandHandler<TWorkUnitCommandDto, TDbService>> _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    private readonly IWorkUnitQueue _taskQueue = taskQueue ?? throw new ArgumentNullException(nameof(taskQueue));
    private readonly TDbService _dbService = dbService ?? throw new ArgumentNullException(nameof(dbService));
    private readonly IHttpContextAccessor _httpContextAccessor = httpContextAccessor ?? throw new ArgumentNullException(nameof(httpContextAccessor));

    /// <summary>
    /// Gets the work unit builder.
    /// </summary>
    /// <param name="dbService">The database service.</param>
    /// <param name="query">The work unit command query.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The work unit builder.</returns>
    protected abstract Task<IWorkUnitBuilder?> GetWorkUnitBuilder(TDbService dbService, TWorkUnitCommandDto query, CancellationToken cancellationToken);


    /// <inheritdoc/>
    public async Task<Result<WorkUnitIdentityDto>> Handle(TWorkUnitCommandDto query, CancellationToken cancellationToken)
    {
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("The request has been cancelled.");
            // Awaiting a task built by Task.FromCanceled throws a TaskCanceledException, so
            // callers get an exception here rather than a failed Result.
            return await Task.FromCanceled<Result<WorkUnitIdentityDto>>(cancellationToken);
        }
        var workUnitBuilder = await GetWorkUnitBuilder(_dbService, query, cancellationToken);
        if (workUnitBuilder == null)
        {
            return await Task.FromResult(Result.Failure<WorkUnitIdentityDto>(WorkUnitError.WorkUnitBuilderError()));
        }

        // Requires a current HTTP context whose user has an "active" claim holding GUID text; a
        // missing claim makes Guid.Parse throw, and text that is not a GUID throws
        // FormatException.
        var active = Guid.Parse(_httpContextAccessor.HttpContext!.User.FindFirstValue("active")!);
        var workUnitInfo = _taskQueue.Enqueue(workUnitBuilder, active);
        _logger.LogInformation("Created work unit with guid {guid}", workUnitInfo.Guid);

        // Copies the identity fields from the queue's WorkUnitInfo; the fifth and eighth
        // constructor arguments are always null here.
        return await Task.FromResult(Result.Create(new WorkUnitIdentityDto(workUnitInfo.Guid, workUnitInfo.TypeGuid, workUnitInfo.Progression, workUnitInfo.Notification, null, workUnitInfo.SupportCancellation, workUnitInfo.Label, null)));
    }
}
