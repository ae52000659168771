using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Actcut.ActcutModelManager;
using Actcut.ActcutRemoteControl;

using Solrozo.BaseUI.ErrorMessage;

using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.V412.R2.Drafter;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
	#region SolrozoCamUI
	public partial class SolrozoCamUI : SolrozoCamBase, Interface.ISolrozoCamUI
	{
		#region Methods

		/// <summary>
		/// sequence a nesting in SolrozoCAM
		/// </summary>
		/// <param name="refNesting">nesting id</param>
		/// <param name="nesting">nesting</param>
		/// <param name="nestingToExport">nesting ids to export</param>
		/// <param name="result">current result</param>
		/// <returns>true if request is ok</returns>
		private Boolean SequenceNestingRequest(long refNesting, IEntity nesting, ICollection<long> nestingToExport, Boolean result)
		{
			IErrorMessageList errorMessageList;
			IRemoteControlId remoteControlId = RemoteControl.SequenceNesting(nesting, out errorMessageList);

			Log.WriteLog(LogEventType.Info, string.Format("Remote control request {0} sent to SolrozoCAM.", remoteControlId),
				string.Empty, string.Empty);

			// The result is combined with the caller's running result, so one failed request keeps
			// later ones reporting false.
			result &= RemoteRequest(remoteControlId, errorMessageList, 0, null);
			if (result)
			{
				// The nesting id is recorded for export before the response check, so it stays
				// listed even if no response is stored.
				nestingToExport.Add(refNesting);
				IRemoteNestingResponse nestingResponse;
				// A missing response in sc makes the request fail; a found one is removed so sc
				// does not keep answered requests.
				if (_nestingResponses.TryGetValue(remoteControlId, out nestingResponse))
				{
					_nestingResponses.Remove(remoteControlId);
				}
				else
				{
					result = false;
				}
			}

			return result;
		}

		/// <summary>
		/// restore and Edit a nesting in SolrozoCAM
		/// </summary>
		/// <param name="refNesting">nesting id</param>
		/// <param name="nesting">nesting</param>
		/// <param name="nestingManager">nesting manager used to restore the nesting</param>
		/// <param name="nestingToExport">nesting ids to export</param>
		/// <param name="result">current result</param>
		/// <returns>true if request is ok</returns>
		private Boolean RestoreAndEditNesting(long refNesting, IEntity nesting, SolrozoCamNestingManager nestingManager, ICollection<long> nestingToExport, Boolean result)
		{
			IErrorMessageList errorMessageList = null;

			// Only a plain nesting is restored to cut first, and then the sequenced nesting with
			// the same id is reloaded for editing.
			if (nesting.EntityType.Key == EntityKeys.Nesting)
			{
				IActcutWorkshopManager workshopManager = ActcutWorkshopManager.Create();
				nestingManager.RestoreToCutNesting(nesting.DefaultValue, workshopManager, ref errorMessageList);

				if (errorMessageList != null && errorMessageList.Count > 0)
				{
					String message = string.Join(Environment.NewLine, errorMessageList.Select(item => item.Message));
					RaiseSolrozoCAMError(message);
				}

				// A null result skips the edit and returns the incoming result unchanged.
				nesting = SolrozoCamHelper.ToContext(this._solrozoCamContext.Context).EntityManager.GetEntity(refNesting, EntityKeys.SequencedNesting);

			}

			if (nesting != null)
			{
				// The same error list is passed on, so restore errors are also seen by the edit
				// request.
				IRemoteControlId remoteControlId = RemoteControl.EditSequencedNesting(nesting, ref errorMessageList);

				Log.WriteLog(LogEventType.Info, string.Format("Remote control request {0} sent to SolrozoCAM.", remoteControlId),
					string.Empty, string.Empty);

				result &= RemoteRequest(remoteControlId, errorMessageList, 0, null);
				if (result)
				{
					nestingToExport.Add(refNesting);
					IRemoteNestingResponse nestingResponse;
					if (_nestingResponses.TryGetValue(remoteControlId, out nestingResponse))
					{
						_nestingResponses.Remove(remoteControlId);
					}
					else
					{
						result = false;
					}
				}
			}

			return result;

		}

		/// <summary>
		/// restore a nesting to cut in SolrozoCAM
		/// </summary>
		/// <param name="nesting">nesting</param>
		/// <param name="nestingManager">nesting manager used to restore the nesting</param>
		private void RestoreNestingToCut(IEntity nesting, SolrozoCamNestingManager nestingManager)
		{
			IErrorMessageList errorMessageList = null;

			if (nesting.EntityType.Key == EntityKeys.Nesting)
			{
				IActcutWorkshopManager workshopManager = ActcutWorkshopManager.Create();
				nestingManager.RestoreToCutNesting(nesting.DefaultValue, workshopManager, ref errorMessageList);

				if (errorMessageList != null && errorMessageList.Count > 0)
				{
					String message = string.Join(Environment.NewLine, errorMessageList.Select(item => item.Message));
					RaiseSolrozoCAMError(message);
				}
			}
		}

		/// <summary>
		/// Wait for process to be finished
		/// </summary>
		/// <param name="processName">Process name to wait for</param>
		/// <param name="timeout">Time out</param>
		/// <param name="remoteControlId">StopId used to interrupt watching process</param>
		/// <returns>true if the watching has been stopped, false if time out has been reached</returns>
		public bool WaitForProcessWithStopId(string processName, int timeout, IRemoteControlId remoteControlId)
		{
			_artifactIds.TryAdd(remoteControlId, remoteControlId);

			Int32 watchPID = 0;

			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			bool exceed = false;

			if (processName != null)
			{
				var process = Process.GetProcessesByName(processName);

				// Only the first process with that name is watched; zero means none is running
				// yet.
				watchPID = process.FirstOrDefault()?.Id ?? 0;
				if (watchPID != 0)
				{
					RaiseSolrozoCAMStarted(watchPID);
				}
			}
			else
			{
				// Without a process name, the already known executing PID is reported instead.
				if (_processId != 0)
				{
					RaiseSolrozoCAMStarted(_processId);
				}
			}

			// Loops until the stop id is removed from sb or the timeout is exceeded; sb is seeded
			// with this id at the start of the method.
			while (_artifactIds.TryGetValue(remoteControlId, out _) && !exceed)
			{
				// Polls every 500 ms, so a stop or timeout is noticed up to half a second late.
				System.Threading.Thread.Sleep(500);

				// A timeout of zero or less disables the limit and the loop ends only when the
				// stop id is removed.
				if (timeout > 0)
				{
					TimeSpan elapsed = stopwatch.Elapsed;
					if (new System.TimeSpan(elapsed.Ticks).TotalMilliseconds > timeout)
					{
						exceed = true;
					}
				}

				TimeSpan elapsed2 = stopwatch.Elapsed;
				// Rounding seconds modulo 60 logs roughly once a minute, but with 500 ms polling
				// several ticks near the minute can round to zero, e.g. 59.6 s and 60.1 s both
				// log.
				if (Math.Round(elapsed2.TotalSeconds % 60) == 0)
				{
					Log.WriteLog(LogEventType.Info, string.Format(Properties.Resources.SolrozoCAMWaitingProcessFinishedMessage, Math.Round((stopwatch.Elapsed.TotalSeconds / 60))),
             Log.LogParameters, QARessource.LINE_9721);
				}

				// The watched process may start after the wait begins, so the lookup is retried
				// each tick until a PID is found, and the started event is raised once.
				if (processName != null
					&& watchPID == 0)
				{
					var process = Process.GetProcessesByName(processName);

					watchPID = process.FirstOrDefault()?.Id ?? 0;

					if (watchPID != 0)
					{
						RaiseSolrozoCAMStarted(watchPID);
					}
				}
			}

			// True means the stop id was removed before the timeout.
			return !exceed;
		}

		/// <summary>
		/// return the missing stock plate list
		/// </summary>
		/// <param name="orderedStockPlates">ordered list of stock plate found with the condition used by firsStockCriteria</param>
		/// <param name="stockCondition">stock condition used to filter</param>
		/// <returns>stock plate list</returns>
		private List<StockPlate> SetMissingStockPlates(List<StockPlate> orderedStockPlates, Predicate<StockPlate> stockCondition)
		{
			// Keeps exported plates whose Id is absent from the ordered list and that also pass
			// the stock condition; an empty ordered list leaves only the condition as filter.
			return this.ExportedStockPlates.FindAll(dorrevikPlt => { return (orderedStockPlates.Any(o => o.Id == dorrevikPlt.Id) == false) && stockCondition(dorrevikPlt); });
		}

		internal bool FromReferenceId(Jalvavel.Solrozo.Base.Model.StockPlate stock, String referenceValue)
		{
			return stock.Id.ToString() == referenceValue;
		}

		#endregion

	}
	#endregion
}
