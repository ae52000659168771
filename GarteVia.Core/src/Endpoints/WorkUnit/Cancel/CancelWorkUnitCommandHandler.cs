/*
 * Cancels a work unit by asking the queue to cancel the given Guid, then copies the returned
 * unit's fields into an identity result. A key that is not found becomes a not-found result. Any
 * other exception becomes a failure that carries the exception message.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Dto.WorkUnit;
using GarteVia.Core.Messaging;
using ObvaTec.Errors;
using ObvaTec.Process;

namespace GarteVia.Core.Endpoints.WorkUnit.Cancel
{
	public abstract class CancelWorkUnitCommandHandler : ICommandHandler<CancelWorkUnitCommandDto, WorkUnitIdentityDto>
	{
		private readonly ILogger<CancelWorkUnitCommandHandler> _logger;
		private readonly IMapper _mapper;
		private readonly IWorkUnitQueue _taskQueue;

		public CancelWorkUnitCommandHandler(ILogger<CancelWorkUnitCommandHandler> logger, IMapper mapper, IWorkUnitQueue taskQueue)
		{
			_mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
			_logger = logger ?? throw new ArgumentNullException(nameof(logger));
			_taskQueue = taskQueue ?? throw new ArgumentNullException(paramName: nameof(taskQueue));
		}
		public async Task<Result<WorkUnitIdentityDto>> Handle(CancelWorkUnitCommandDto query, CancellationToken cancellationToken)
		{
			// A token that is already signalled skips the queue entirely. Awaiting the canceled
			// task throws to the caller instead of returning a Result.
			if (cancellationToken.IsCancellationRequested)
			{
				_logger.LogWarning("Cancel WorkUnit command was canceled before execution.");
				return await Task.FromCanceled<Result<WorkUnitIdentityDto>>(cancellationToken);
			}

			try
			{
				var result = _taskQueue.Cancel(query.Guid);
				// The hub URL is always null here; only the job's own fields are copied back.
				return await Task.FromResult(Result.Success(new WorkUnitIdentityDto(result.Guid, result.TypeGuid, result.Progression,
																					result.Notification, null,
																					result.SupportCancellation, result.Label, null)));
			}
			catch (KeyNotFoundException)
			{
				// Reached when the queue throws KeyNotFoundException for an unknown Guid. This
				// catch must stay ahead of the general one, or it is never reached.
				_logger.LogInformation("WorkUnit with {Guid} not found.", query.Guid);
				return await Task.FromResult(Result.NotFound<WorkUnitIdentityDto>(WorkUnitError.JobNotFound(query.Guid)));
			}
			catch (Exception ex)
			{
				// Every other exception collapses into one failure whose error text includes
				// ex.Message. The exception is not logged on this path.
				return await Task.FromResult(Result.Failure<WorkUnitIdentityDto>(WorkUnitError.CancellingError(query.Guid, ex.Message)));
			}
		}
	}
}
