/*
 * Answers a status query for a queued work unit by looking up its state in the work unit queue and
 * mapping it to a status DTO. The handler checks cancellation, converts the query's optional log
 * filters, asks the queue for the state and returns a not-found result when the lookup fails.
 * Otherwise it maps the status history, logs and any stored result, and a stored result that is an
 * Error goes alongside an empty payload.
 */
using AutoMapper;
using MediatR;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Dto.WorkUnit;
using GarteVia.Core.Messaging;
using ObvaTec.Errors;
using ObvaTec.Process;

namespace GarteVia.Core.Endpoints.WorkUnit;

/// <summary>
/// TResult must be a reference type, so the payload can be left as default when no result is
/// mapped.
/// </summary>
public abstract class WorkUnitStatusQueryHandler<TWorkUnitStatusQueryDto, TResult> :
	IQueryHandler<TWorkUnitStatusQueryDto,
		WorkUnitStatusResult<WorkUnitStatusDto<TResult>>>
	where TWorkUnitStatusQueryDto : BaseWorkUnitStatusQueryDto<TResult>, IWorkUnitStatusQuery<TResult>
	where TResult : class
{
	private readonly ILogger<WorkUnitStatusQueryHandler<TWorkUnitStatusQueryDto, TResult>> _logger;
	private readonly IMapper _mapper;
	private readonly IWorkUnitQueue _taskQueue;

	public WorkUnitStatusQueryHandler(ILogger<WorkUnitStatusQueryHandler<TWorkUnitStatusQueryDto, TResult>> logger,
								  IMapper mapper, IWorkUnitQueue taskQueue)
	{
		_mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
		_logger = logger ?? throw new ArgumentNullException(nameof(logger));
		_taskQueue = taskQueue ?? throw new ArgumentNullException(nameof(taskQueue));
	}

	public async Task<Result<WorkUnitStatusResult<WorkUnitStatusDto<TResult>>>> Handle(TWorkUnitStatusQueryDto query,
		CancellationToken cancellationToken)
	{
		// Cancellation is checked only here, before the lookup, and the token is not used again
		// afterwards.
		if (cancellationToken.IsCancellationRequested)
		{
			_logger.LogWarning("Cancellation requested for GetWorkUnitStatus query.");
			return await Task.FromCanceled<Result<WorkUnitStatusResult<WorkUnitStatusDto<TResult>>>>(
				cancellationToken);
		}

		// A null mapped level becomes WorkUnitLogLevel.None at the lookup, and a missing log index
		// becomes its type's default value.
		var minimumLogLevel = _mapper
				.Map<WorkUnitLogLevel?>(query.MinimumLogLevel);

			var minimumLogIndex = query
				.MinimumLogIndex
				.GetValueOrDefault();


		// A false return and a null state are both treated as not found.
		if (_taskQueue.TryGetState(query.Guid, out var generationState, minimumLogLevel.GetValueOrDefault(WorkUnitLogLevel.None), minimumLogIndex) is false || generationState is null)
		{
			_logger.LogInformation("WorkUnit not found: {Guid}", query.Guid);
			return Result.NotFound<WorkUnitStatusResult<WorkUnitStatusDto<TResult>>>(
				WorkUnitError.JobNotFound(query.Guid));
		}
		
		_logger.LogInformation("WorkUnit state found: {Guid} => {Status}", query.Guid, generationState.Status);
		
		var stateChanged =
			new Dictionary<WorkUnitStatusValueDto, DateTime>();
		
		// Add throws if two source statuses map to the same DTO value.
		foreach (var pair in generationState.StatusChanged)
			stateChanged.Add(_mapper.Map<WorkUnitStatusValueDto>(pair.Key), pair.Value);
		
		object? result = null;
		// The result is read only when the holder reports one, so it stays null for unfinished
		// work.
		if (generationState.Result is not null && generationState.Result.HaveResult)
			result = generationState.Result.GetResult();
		
		IReadOnlyList<WorkUnitLogEntryDto>? logEntries = null;
		if (generationState.Logs is not null)
			logEntries = _mapper.Map<IReadOnlyList<WorkUnitLogEntryDto>>(generationState.Logs);
		
		// An Error is not mapped to TResult: the payload is left default and the error is carried
		// as the second argument.
		if (result is Error error)
			return await Task.FromResult(Result.Create(WorkUnitStatusResult.FromValue(new WorkUnitStatusDto<TResult>(
				query.Guid,
				_mapper
					.Map<WorkUnitStatusValueDto>(generationState.Status),
				default,
				stateChanged,
				generationState.Info.Progression,
				generationState.Percent,
				logEntries), error)));

		return await Task.FromResult(Result.Create(WorkUnitStatusResult.FromValue(new WorkUnitStatusDto<TResult>(
			query.Guid,
			_mapper
				.Map<WorkUnitStatusValueDto>(generationState.Status),
			_mapper
				.Map<TResult?>(result),
			stateChanged,
			generationState.Info.Progression,
			generationState.Percent, logEntries), null)));
	}
}
