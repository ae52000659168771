using System.Collections.Concurrent;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using ObvaTec.Enums;
using ObvaTec.Process;

namespace GarteVia.Core.Services.WorkUnit;

/// <summary>
/// Service responsible for background execution of queued work units
/// Implements a background service that processes tasks from a thread - safe queue
/// </summary>
public class WorkUnitService : BackgroundService
{
	/// <summary>
	/// Executes the background work loop
	/// Continuously waits for available tasks, dequeues them, and processes them asynchronously
	/// </summary>
	protected override async Task ExecuteAsync(CancellationToken stoppingToken)
	{
		logger.LogInformation("Work Unit Service started");

		while (!stoppingToken.IsCancellationRequested)
		{
			// The stopping token is passed to the queue, so a dequeue can end early when the host
			// shuts down.
			if (taskQueue.TryDequeue(stoppingToken, out var currentTask))
			{
				logger.LogInformation($"Dispatching work unit {currentTask.Item1}");

				try
				{
					var work = Work;

					// The task is started without being awaited, so the loop moves on at once and
					// several units can run at the same time. An exception thrown inside the task
					// does not reach the catch below.
					_ = Task.Run(async () =>
					{
						try
						{
							await work(currentTask);
						}
						catch (OperationCanceledException) when (currentTask.Item3.IsCancellationRequested)
						{
							logger.LogInformation($"Task Cancelled: {currentTask.Item1}");
							taskQueue.SetCanceled(currentTask.Item2);
						}
						catch (Exception ex)
						{
							logger.LogError(ex, $"Work unit {currentTask.Item1} failed");
							taskQueue.SetFailed(currentTask.Item2, null);
						}
					});
				}
				catch (Exception ex)
				{
					logger.LogError(ex, $"Work unit {currentTask.Item1} failed");
					taskQueue.SetFailed(currentTask.Item2, null);
				}

			}
			else
			{
				// Prevent busy looping when no tasks are available.
				await Task.Delay(1000, stoppingToken);
			}
		}

		logger.LogInformation("Work Unit Service stopped");
	}
	/// <summary>
	/// Wraps the queue's log and progress reporting around one unit, then runs it.
	/// </summary>
	private async Task Work((Guid id, 
		IWorkUnitBuilder task, 
		CancellationToken cancellationToken) task)
	{
		Action<string, WorkUnitLogLevel> logger = (logMessage, logLevel) =>
		{
			taskQueue.ReportLog(task.task, logMessage, logLevel);
		};

		var percentValue = -1;
		var lastStatusMessage = "";
		var lastUpdate = DateTime.Now;

		ProgressReporter progressReporter =
			new ProgressReporter((status) =>
			{
				// A report counts as significant when the first 0% arrives, when the percent first
				// reaches 100, or when the status text changes; such reports skip the one-second
				// throttle.
				var significantChange =
					(percentValue == -1 && status.Percent == 0) ||
					(percentValue < 100 && status.Percent >= 100) ||
					lastStatusMessage != status.Status;

				var timeDiff = DateTime.Now - lastUpdate;

				// Other reports go through at most once a second. For example, updates at 10%, 11%
				// and 12% within 400 ms pass only the first one on.
				if (timeDiff.TotalMilliseconds >= 1000 || significantChange)
				{
					lastUpdate = DateTime.Now;
					// The last-sent values are updated only when a report is passed on, so dropped
					// reports never change the baseline.
					percentValue = status.Percent;
					taskQueue.ReportProgress(task.task, status.Percent, status.Status);
					lastStatusMessage = status.Status;
				}
			}, logger);


		await RunWorkUnit(task, progressReporter);
	}

	private async Task RunWorkUnit((Guid id,
		IWorkUnitBuilder task,
		CancellationToken cancellationToken) task,
		ProgressReporter progressReporter)
	{
		logger.LogInformation($"Running Task: {task.id}");
		var result = await task.task.Run(progressReporter, task.cancellationToken);

		logger.LogInformation($"Task Completed: {task.id} (OK)");

		switch (result)
		{
			// A failed result is recorded as failed even when cancellation was requested.
			case { Type: WorkUnitResultType.Failed }:
				logger.LogInformation($"Task Failed: {task.id} (FAILED)");
				taskQueue.SetFailed(task.task, result);
				return;
		}


		// A unit that finished normally still counts as canceled if its token was triggered.
		if (result.Type == WorkUnitResultType.Canceled || task.cancellationToken.IsCancellationRequested)
		{
			logger.LogInformation($"Task Cancelled: {task.id}");
			taskQueue.SetCanceled(task.task);
			return;
		}

		logger.LogInformation($"Task Success: {task.id}");
		taskQueue.SetCompleted(task.task, result);
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="WorkUnitService"/> class.
	/// </summary>
	/// <param name="logger">Logger instance used for diagnostics and tracing.</param>
	/// <param name="processQueue">Thread -safe queue providing work units to process.</param>
	/// <param name="scopeFactory">Factory for creating async service scopes per task execution.</param>
	public WorkUnitService(
		ILogger<WorkUnitService> logger,
		IWorkUnitQueue processQueue,
		IServiceScopeFactory scopeFactory)
	{
		this.logger = logger;
		taskQueue = processQueue;
		this.scopeFactory = scopeFactory;
	}

	/// <summary>
	/// Logger instance used to record service lifecycle, execution flow, and diagnostics.
	/// </summary>
	protected readonly ILogger<WorkUnitService> logger;

	/// <summary>
	/// Factory used to create isolated <see cref="AsyncServiceScope"/> instances
	/// for each background task execution.
	/// </summary>
	protected readonly IServiceScopeFactory scopeFactory;

	/// <summary>
	/// Thread-safe queue responsible for storing and providing pending work units.
	/// </summary>
	protected readonly IWorkUnitQueue taskQueue;
}
