/*
 * Starts a queued work unit by its Guid and reports the outcome as a Result instead of letting
 * queue errors escape. Handle checks for cancellation first, asks the work-unit queue to run the
 * unit, then copies the returned unit's fields into an identity DTO. A missing key becomes a
 * not-found result, and any other exception becomes a failure carrying the exception's message,
 * which the endpoint later shapes into an HTTP response.
 */
using AutoMapper;
using GarteVia.Core.Dto.WorkUnit;
using GarteVia.Core.Messaging;
using ObvaTec.Process;
using ObvaTec.Errors;

namespace GarteVia.Core.Endpoints.WorkUnit.Run;

public abstract class RunWorkUnitCommandHandler : ICommandHandler<RunWorkUnitCommandDto, WorkUnitIdentityDto>
{
    private readonly ILogger<RunWorkUnitCommandHandler> _logger;
    private readonly IMapper _mapper;
    private readonly IWorkUnitQueue _taskQueue;

    public RunWorkUnitCommandHandler(ILogger<RunWorkUnitCommandHandler> logger, IMapper mapper, IWorkUnitQueue taskQueue)
    {
        // Each dependency is checked when the handler is built, so a missing one fails at
        // construction rather than on the first request.
        _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _taskQueue = taskQueue ?? throw new ArgumentNullException(nameof(taskQueue));
    }

    public async Task<Result<WorkUnitIdentityDto>> Handle(RunWorkUnitCommandDto query,
        CancellationToken cancellationToken)
    {
        // Checked before touching the queue so a request cancelled in advance never starts a unit.
        // Awaiting the cancelled task throws OperationCanceledException instead of returning a
        // Result.
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Request was cancelled.");
            return await Task.FromCanceled<Result<WorkUnitIdentityDto>>(cancellationToken);
        }

        try
        {
            // An unknown Guid surfaces here as KeyNotFoundException, which the first catch turns
            // into a not-found result.
            WorkUnitInfo workUnit = _taskQueue.Run(query.Guid);

            // The fifth and last constructor arguments are filled with default and null rather
            // than taken from the unit.
            return await Task.FromResult(Result.Success(new WorkUnitIdentityDto(
                workUnit.Guid,
                workUnit.TypeGuid,
                workUnit.Progression,
                workUnit.Notification,
                default,
                workUnit.SupportCancellation,
                workUnit.Label,
                null
            )));
        }
        catch (KeyNotFoundException)
        {
            _logger.LogInformation($"Cannot found WorkUnit with Guid = {query.Guid}");
            return await Task.FromResult(Result.NotFound<WorkUnitIdentityDto>(WorkUnitError.JobNotFound(query.Guid)));
        }
        catch (Exception e)
        {
            // Any other exception thrown while running the unit becomes a failure whose text is
            // the exception's message; the exception itself is not logged.
            return await Task.FromResult(Result.Failure<WorkUnitIdentityDto>(WorkUnitError.RunningError(query.Guid, e.Message)));
        }
    }
}
