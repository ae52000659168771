/*
 * Answers a status query for one queued work unit by looking its state up in the work-unit queue
 * and converting that state into a DTO wrapped in a messaging result. The query's optional log
 * level and log index become filters for the lookup, and AutoMapper then translates the status,
 * status history, logs and any error. A missing state yields a NotFound result, and a token
 * already cancelled on entry yields a cancelled task.
 */
namespace GarteVia.Core.Endpoints.WorkUnit;

using AutoMapper;
using AutoMapper.QueryableExtensions;
using Dto.WorkUnit;
using Messaging;
using Microsoft.Extensions.Logging;
using ObvaTec.Enums;
using ObvaTec.Errors;
using ObvaTec.Process;
using System.Threading;
using System.Threading.Tasks;

public abstract class
    WorkUnitStatusQueryHandler<TWorkUnitStatusQueryDto> :
    GarteVia.Core.Messaging.IQueryHandler<TWorkUnitStatusQueryDto, WorkUnitStatusResult<WorkUnitStatusDto>>
    where TWorkUnitStatusQueryDto : BaseWorkUnitStatusQueryDto, IWorkUnitStatusQuery
{
    private readonly Microsoft.Extensions.Logging.ILogger<WorkUnitStatusQueryHandler<TWorkUnitStatusQueryDto>> _logger;
    private readonly AutoMapper.IMapper _mapper;

    private readonly IWorkUnitQueue _taskQueue;

    /// <summary>
    /// Every dependency is required, so a null argument fails here with ArgumentNullException
    /// instead of later inside Handle.
    /// </summary>
    public WorkUnitStatusQueryHandler(
        Microsoft.Extensions.Logging.ILogger<WorkUnitStatusQueryHandler<TWorkUnitStatusQueryDto>> logger,
        AutoMapper.IMapper mapper,
        IWorkUnitQueue taskQueue)
    {
        this._mapper = mapper
                       ?? throw new System.ArgumentNullException(nameof(mapper));

        this._logger = logger
                     ?? throw new System.ArgumentNullException(nameof(logger));

        this._taskQueue = taskQueue
                          ?? throw new System.ArgumentNullException(nameof(taskQueue));
    }

    public async Task<GarteVia.Core.Messaging.Result<WorkUnitStatusResult<WorkUnitStatusDto>>> Handle(
    TWorkUnitStatusQueryDto query, CancellationToken cancellationToken)
    {
        // Cancellation is checked only on entry; awaiting the cancelled task throws, so the caller
        // never gets a Result.
        if (cancellationToken.IsCancellationRequested)
        {
            this._logger.LogWarning("HandleAsync cancelled");
            return await Task.FromCanceled<GarteVia.Core.Messaging.Result<WorkUnitStatusResult<WorkUnitStatusDto>>>(cancellationToken);
        }

        // A null level or index means no filter and falls back to None and 0, so a query with
        // neither asks for all logs.
        var minLogLevel = this._mapper.Map<ObvaTec.Process.WorkUnitLogLevel?>(query.MinimumLogLevel);
        var minLogIndex = query.MinimumLogIndex;
        var wasFound = this._taskQueue.TryGetState(query.Guid,
            out var wuState, minLogLevel ?? WorkUnitLogLevel.None, minLogIndex ?? 0);
        // A true return with a null state is still treated as not found.
        if (wasFound && wuState != null)
        {
            this._logger.LogInformation("HandleAsync found WorkUnit [{Guid}] with status [{Status}]", query.Guid, wuState.Status);

            // If two source statuses map to the same DTO value, Add throws ArgumentException.
            var statusChanges = new Dictionary<WorkUnitStatusValueDto, DateTime>();
            foreach (var entry in wuState.StatusChanged)
            {
                statusChanges.Add(this._mapper.Map<WorkUnitStatusValueDto>(entry.Key), entry.Value);
            }

            ObvaTec.Errors.Error? error = null;
            // Only a present result that is an Error is reported; any other result type becomes
            // null through the as cast.
            if (wuState.Result != null && wuState.Result.HaveResult)
            {
                error = wuState.Result.GetResult() as ObvaTec.Errors.Error;
            }

            IReadOnlyList<WorkUnitLogEntryDto>? logs = null;
            // Logs stay null rather than empty when the state has none.
            if (wuState.Logs != null)
            {
                logs = this._mapper.Map<IReadOnlyList<WorkUnitLogEntryDto>>(wuState.Logs);
            }

            return await Task.FromResult(GarteVia.Core.Messaging.Result.Success<WorkUnitStatusResult<WorkUnitStatusDto>>(
                                             WorkUnitStatusResult.FromValue(
                                                 new WorkUnitStatusDto(query.Guid,
                                                     this._mapper.Map<WorkUnitStatusValueDto>(wuState.Status),
                                                     statusChanges,
                                                     wuState.Info.Progression,
                                                     wuState.Percent,
                                                     logs
                                                     ),
                                                 error
                                                 )
                                             )
                                         );
        }

        // Reached when the lookup failed or returned no state.
        this._logger.LogInformation("HandleAsync cannot find a WorkUnit with [{Guid}]", query.Guid);
        return await Task.FromResult(Messaging.Result.NotFound<WorkUnitStatusResult<WorkUnitStatusDto>>(WorkUnitError.JobNotFound(query.Guid)));
    }
}
