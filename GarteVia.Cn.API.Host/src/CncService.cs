/*
 * Runs a CNC processing job in a separate process domain on a recurring schedule. The constructor
 * loads local parameters, starts licensing (falling back to a local licence server when none is
 * configured) and registers a database source module; Initialize must then be called to build and
 * start the timer. Each timer tick calls PerformReccuringTask, which uses an interlocked flag so
 * only one run executes at a time, on a thread-pool task; overlapping calls return false. Dispose
 * stops the timer and detaches its handler.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Module;
using ValvoNia.Base.Remoting;
using ValvoNia.Base.ScheduleTimer;
using ValvoNia.Base.ScheduleTimer.ScheduledItems;
using NormeLin.Base;
using VelviLor;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Handling;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Cnc.Service;

namespace GarteVia.Cn.API
{

	public class CncService : ICncService, IDisposable
	{
		private LocalParams localParams;
		private ScheduleTimer recurringTaskTimer = null;
		/// <summary>
		/// Minutes between runs; ResetFrequence schedules nothing when this is zero or negative.
		/// </summary>
		private int recurrenceInterval = 1;

		private string ip;
		private ushort portNumber;

		/// <summary>
		/// Zero when idle, one while a run is in progress; set and cleared only through
		/// Interlocked.Exchange.
		/// </summary>
		private int performRecurringTaskLock = 0;

		//# ctor, init_

		public CncService(string ip, ushort portNumber)
		{
			this.ip = ip;

			this.localParams = LocalParams.ReadLocalParams();

			this.portNumber = portNumber;

			Log.WriteLog(LogEventType.Info, $"Config is:{localParams.ToDebugString()}");

			//# licensing
			Manager.InitLicensing(string.IsNullOrWhiteSpace(localParams.LicenceServer) ? RMSUnifiedHelper.LocalLS : localParams.LicenceServer);

			//# moduledll
			ISourceModule _datasourceModule = new DataBaseSourceModule();
			ModuleManager.Manager.SetSourceModule(_datasourceModule);
		}

		public ILocalParams GetLocalParams()
		{
			return localParams;
		}

		public bool Initialize()
		{
			//# init timer
			if (!ResetFrequence())
			{
				Log.WriteLog(LogEventType.Error, "Unable to Initialize Recurring Job Timer");
				return false;
			}

			Log.WriteLog(LogEventType.Info, "Service initialized");
			return true;
		}

		public bool PerformReccuringTask()
		{
			Log.WriteLog(LogEventType.Info, "Time to perform recurring tasks");

			// Exchange returns the previous value, so only the caller that flips 0 to 1 starts a
			// run; the others skip it and return false.
			if (Interlocked.Exchange(ref performRecurringTaskLock, 1) != 1)
			{
				Task.Run(() =>
				{
					Log.WriteLog(LogEventType.Info, "PerformReccuringTask - started");

					try
					{
						// throwEx false makes failures inside the domain come back without being
						// thrown here; the catch below only covers failures while setting up or
						// disposing the runner.
						// Another version's runner took throwEx and mode; this version's Run never throws (it logs and
						// returns null), as throwEx: false asks, and takes the mode as applicationContextMode.
						using (var process = new ProcessDomainRunner<CncServiceProcess>(
							applicationContextMode: Win32ApplicationContextMode.Dispatcher))
						{
							var args = new CncServiceProcessArgs();
							var result = (CncServiceProcessResult)process.Run(args);
						}
					}
					catch (Exception e)
					{
						Log.WriteLog(LogEventType.Error, e.ToString());
					}
					finally
					{
						Log.WriteLog(LogEventType.Info, "PerformReccuringTask - ended");
						// Cleared in finally so that a failed run does not block every later tick.
						Interlocked.Exchange(ref performRecurringTaskLock, 0);
					}
				});

				// True means a run was started, not that it finished; the work continues on the
				// task.
				return true;
			}

			Log.WriteLog(LogEventType.Info, "PerformReccuringTask - entry");

			return false;
		}

		public void Dispose()
		{
			// Does not wait for a run already started on a task; that run finishes on its own.
			StopRecurTimer();
		}

		//# timer interval elapsed event_

		#region Timer

		private void RecurringTaskTimeElapsed(object sender, ScheduledEventArgs e)
		{
			Log.WriteLog(LogEventType.Debug, "Recurring Timer Elapsed");
			PerformReccuringTask();
		}

		private bool ResetFrequence()
		{
			if (recurringTaskTimer == null)
			{
				recurringTaskTimer = new ScheduleTimer();
				recurringTaskTimer.Elapsed += RecurringTaskTimeElapsed;
			}

			// Stopping and clearing first keeps repeated calls from stacking duplicate jobs; with
			// the default interval of 1, the timer then fires every minute.
			recurringTaskTimer.Stop();

			//  Clear old jobs
			recurringTaskTimer.ClearJobs();

			if (recurrenceInterval <= 0)
			{
				return true;
			}

			SimpleInterval schedule = new SimpleInterval(TimeSpan.FromMinutes(this.recurrenceInterval));

			//  Add scheduled Job
			recurringTaskTimer.AddEvent(schedule);

			recurringTaskTimer.Start();

			return true;
		}

		private void StopRecurTimer()
		{
			if (recurringTaskTimer != null)
			{
				recurringTaskTimer.Stop();
				recurringTaskTimer.Elapsed -= RecurringTaskTimeElapsed;
			}
		}

		#endregion
	}
}
