/*
 * Runs one queued work unit, wrapped in a database transaction when the unit's info asks for one,
 * and reports the outcome to the queue. The transaction is begun before the run. The run's result,
 * or a thrown exception, then decides between commit and rollback, and the queue marks the unit
 * completed, failed or canceled.
 */
using MediatR;
using GarteVia.Core.Services.WorkUnit;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using ObvaTec;
using ObvaTec.Enums;
using ObvaTec.Exceptions;
using ObvaTec.Model;
using ObvaTec.Process;
using ZalneBex.Core;

namespace GarteVia.Core.SqlData.Services.WorkUnit;

/// <summary>
/// Only Process is overridden; the queue, scope factory and logger go straight to the base
/// constructor.
/// </summary>
public class DatabaseWorkUnitService(
	IWorkUnitQueue taskQueue, 
	IServiceScopeFactory scopeFactory, 
	ILogger<WorkUnitService> logger
	) : WorkUnitService(taskQueue, scopeFactory, logger)
{
	protected override async Task Process((Guid id, IWorkUnitBuilder task, CancellationToken cancellationToken) task, ProgressReporter progressReporter)
	{
		ITransaction? transaction = default;
		if (task.task.Info != null && task.task.Info.UseTransaction)
		{
			logger.LogInformation($"{task.id} :Start Transaction");
			logger.LogInformation($"{task.id} :Beginning Transaction");
			// The transaction is begun on the IUnitOfWork resolved from the unit's own scope, not
			// from a new scope.
			transaction = await task.task.Info.Scope.ServiceProvider.GetRequiredService<IUnitOfWork>().BeginTransactionAsync(task.cancellationToken);
			logger.LogInformation($"{task.id} :Transaction Started");
		}
		logger.LogInformation($"{task.id} :Starting Job");
		// If cancellation was requested before the run, the unit never runs: the fresh transaction
		// is rolled back and the unit is marked canceled.
		if(task.cancellationToken.IsCancellationRequested) 
		{
			logger.LogInformation($"{task.id} :Was Canceled");
			if(transaction != null)
			{
				logger.LogInformation($"{task.id} :Start Rollback of Transaction");
				await transaction.RollbackAsync();
				logger.LogInformation($"{task.id} :Complete Rollback of Transaction");
				await transaction.DisposeAsync();
			}
			taskQueue.SetCanceled(task.task);
			return;
		}
		try
		{
			var result = await task.task.Run(progressReporter, task.cancellationToken);
			logger.LogInformation($"{task.id} :Completed Job");
			if(result.Type == WorkUnitResultType.Error)
			{
				logger.LogInformation($"{task.id} :Failed");
				if(transaction != null)
				{
					logger.LogInformation($"{task.id} :Start Rollback of Transaction");
					await transaction.RollbackAsync();
					logger.LogInformation($"{task.id} :Complete Rollback of Transaction");
					await transaction.DisposeAsync();
				}
				taskQueue.SetFailed(task.task, result);
			}
			else if(result.Type == WorkUnitResultType.Cancelled || task.cancellationToken.IsCancellationRequested)
			{
				logger.LogInformation($"{task.id} :Was Canceled");
				if(transaction != null)
				{
					logger.LogInformation($"{task.id} :Start Rollback of Transaction");
					await transaction.RollbackAsync();
					logger.LogInformation($"{task.id} :Complete Rollback of Transaction");
					await transaction.DisposeAsync();
				}
				taskQueue.SetCanceled(task.task);
			}
			else
			{
				logger.LogInformation($"{task.id} :Completed");
				if(transaction != null)
				{
					logger.LogInformation($"{task.id} :Start Commit of Transaction");
					await transaction.CommitAsync(task.cancellationToken);
					logger.LogInformation($"{task.id} :Complete Commit of Transaction");
					await transaction.DisposeAsync();
				}
				taskQueue.SetCompleted(task.task, result);
			}
		}
		catch (Exception ex)
		{
			if(transaction != null)
			{
				logger.LogInformation($"{task.id} :Start Rollback of Transaction");
				await transaction.RollbackAsync();
				logger.LogInformation($"{task.id} :Complete Rollback of Transaction");
				await transaction.DisposeAsync();
			}
			// After the rollback, an OperationCanceledException ends as a canceled unit. Any other
			// exception is rethrown, and this method sets no queue status for it.
			if(ex is OperationCanceledException)
			{
				taskQueue.SetCanceled(task.task);
				return;
			}
			throw;
		}
	}
}
