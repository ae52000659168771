namespace GarteVia.Core.Endpoints.WorkUnit.GetStatus;

using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;

using AutoMapper;

using Dto.WorkUnit;

using Messaging;

using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

using ObvaTec.Errors;
using ObvaTec.Process;

/// <summary>
/// Reads the state of a queued, running or finished work unit: status, status history, progression and log entries.
/// Returns not found when the work unit is unknown.
/// </summary>
/// <param name="logger">Injected logger.</param>
/// <param name="mapper">Mapper.</param>
/// <param name="taskQueue">Task queue.</param>
/// <param name="httpContextAccessor">Http context accessor.</param>
public abstract class GetWorkUnitStatusQueryHandler(ILogger<GetWorkUnitStatusQueryHandler> logger
											  , IMapper mapper
											  , IWorkUnitQueue taskQueue
											  , IHttpContextAccessor httpContextAccessor)
	: IQueryHandler<GetWorkUnitStatusQueryDto, WorkUnitStatusDto>
{
	private readonly ILogger<GetWorkUnitStatusQueryHandler> logger = logger
														  ?? throw new ArgumentNullException(nameof(logger));

	private readonly IMapper mapper = mapper
							   ?? throw new ArgumentNullException(nameof(mapper));

	private readonly IWorkUnitQueue jobQueue = taskQueue
										?? throw new ArgumentNullException(nameof(taskQueue));

	private readonly IHttpContextAccessor httpContextAccessor = httpContextAccessor
														 ?? throw new ArgumentNullException(nameof(httpContextAccessor));

	/// <inheritdoc />
	public async Task<Result<WorkUnitStatusDto>> Handle(GetWorkUnitStatusQueryDto query
													, CancellationToken cancellationToken)
	{
		if (cancellationToken.IsCancellationRequested)
		{
			this.logger.LogWarning("Request cancelled.");

			return await Task.FromCanceled<Result<WorkUnitStatusDto>>(cancellationToken);
		}

		// Validate that current user id is readable.
		// get id of logged user.
		_ = Guid.Parse(this.httpContextAccessor.HttpContext!.User.FindFirstValue("uuid")!);

		var minLevel = this.mapper.Map<WorkUnitLogLevel?>(query.MinimumLogLevel);
		var minIndex = query.MinimumLogIndex;

		var minLogLevel = minLevel ?? WorkUnitLogLevel.None;
		var minLogIndex = minIndex ?? 0;

		if (this.jobQueue.TryGetState(query.Guid, out var state, minLogLevel, minLogIndex)
			&& state is not null)
		{
			this.logger.LogInformation("Getting job for guid: '{Id}'. Job was found. Job status is '{JobStatus}'."
									 , query.Guid
									 , state.Status);

			var changedDic = new Dictionary<WorkUnitStatusValueDto, DateTime>();

			foreach (var entry in state.StatusChanged)
			{
				changedDic.Add(this.mapper.Map<WorkUnitStatusValueDto>(entry.Key)
							 , entry.Value);
			}

			// throws if error
			if (state.Result is not null
				&& state.Result.HaveResult)
			{
				state.Result.GetResult();
			}

			// must materialize to list, else will enumerate al lazy values to build a new collection (= slow, big allocations, can be 6 times slower)
			IReadOnlyList<WorkUnitLogEntryDto>? logsReadOnly = null;
			if (state.Logs is not null)
			{
				logsReadOnly = this.mapper.Map<IReadOnlyList<WorkUnitLogEntryDto>>(state.Logs);
			}

			var statusDto = new WorkUnitStatusDto(query.Guid
												, this.mapper.Map<WorkUnitStatusValueDto>(state.Status)
												, changedDic
												, state.Info.Progression
												, state.Percent
												, logsReadOnly);

			return Result.Success(statusDto);
		}

		this.logger.LogInformation("Getting job for guid: '{id}'. Job not found."
								 , query.Guid);

		return Result.NotFound<WorkUnitStatusDto>(WorkUnitError.JobNotFound(query.Guid));
	}
}
