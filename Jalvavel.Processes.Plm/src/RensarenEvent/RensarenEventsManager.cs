/*
 * Gathers event notifications from one RensarenEvents worker per configured machine and re-raises
 * them from a single manager object. The constructor creates a worker for each machine that has a
 * non-empty IpAddress and subscribes to its four events. The private Item_ handlers forward each
 * notification through the protected On methods, so subscribers see the manager as sender rather
 * than the worker. Start launches every worker and returns its task keyed by address, Stop waits
 * on all stop tasks, and Dispose unsubscribes, stops and releases the workers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Jalvavel.Processes.Plm.RensarenEvent {

	/// <summary>
	/// Carries the originating machine and a string value; both setters are private, so the values
	/// are fixed at construction.
	/// </summary>
	public class StringEventArgs : EventArgs {

		private RensarenEventsMachine _Machine;
		private string _Value;
		public RensarenEventsMachine Machine {
			get { return _Machine; }
			private set { _Machine = value; }
		}
		public string Value {
			get { return _Value; }
			private set { _Value = value; }
		}

		public StringEventArgs(RensarenEventsMachine machine, string value) {
			Machine = machine;
			Value = value;
		}
	}

	public class RensarenEventsManager : IDisposable {

		private List<RensarenEvents> _RensarenEventsList;

		public event StringEventHandler AvailableExecutionData;
		public event StringEventHandler AvailableWorkingArea;
		public event StatusEventEventHandler StatusEvent;
		public event HandlingPiecesEventHandler HandlingPiecesEvent;

		/// <summary>
		/// Machines with a null or empty IpAddress get no worker, so they raise no events and have
		/// no entry in Start's result.
		/// </summary>
		public RensarenEventsManager(IEnumerable<RensarenEventsMachine> list) {
			if (list == null) {
				throw new ArgumentNullException(nameof(list));
			}
			_RensarenEventsList = new List<RensarenEvents>();
			foreach (var machine in list) {
				if (!string.IsNullOrEmpty(machine.IpAddress)) {
					var item = new RensarenEvents(machine);
					item.AvailableExecutionData += Item_AvailableExecutionData;
					item.AvailableWorkingArea += Item_AvailableWorkingArea;
					item.StatusEvent += Item_StatusEvent;
					item.HandlingPieces += Item_HandlingPieces;
					_RensarenEventsList.Add(item);
				}
			}
		}

		protected virtual void OnAvailableExecutionData(StringEventArgs e) {
			if (AvailableExecutionData != null) {
				AvailableExecutionData(this, e);
			}
		}

		protected virtual void OnAvailableWorkingArea(StringEventArgs e) {
			if (AvailableWorkingArea != null) {
				AvailableWorkingArea(this, e);
			}
		}

		protected virtual void OnStatusEvent(StatusEventEventArgs e) {
			var handler = StatusEvent;
			if (handler == null) { return; }
			handler(this, e);
		}

		protected virtual void OnHandlingPieces(HandlingPiecesEventArgs e) {
			var handler = HandlingPiecesEvent;
			if (handler == null) { return; }
			handler(this, e);
		}

		private void Item_AvailableExecutionData(object sender, StringEventArgs e) {
			OnAvailableExecutionData(e);
		}

		private void Item_AvailableWorkingArea(object sender, StringEventArgs e) {
			OnAvailableWorkingArea(e);
		}

		private void Item_StatusEvent(object sender, StatusEventEventArgs e) {
			OnStatusEvent(e);
		}

		private void Item_HandlingPieces(object sender, HandlingPiecesEventArgs e) {
			OnHandlingPieces(e);
		}

		/// <summary>
		/// ToDictionary throws ArgumentException if two workers share an IpAddress; because Select
		/// is lazy, the workers before the duplicate have already been started by then.
		/// </summary>
		public IDictionary<string, Task> Start() {
			var items = _RensarenEventsList
				.Select(rensarenEvent => (rensarenEvent.Machine, rensarenEvent.Start()))
				.ToDictionary(kvp => kvp.Machine.IpAddress.ToString(), kvp => kvp.Item2);
			return items;
		}

		/// <summary>
		/// Blocks the caller until every worker's stop task completes; a faulted task surfaces as
		/// an AggregateException from WaitAll.
		/// </summary>
		public void Stop() {
			var list = new List<Task>();
			foreach (var item in _RensarenEventsList) {
				list.Add(item.Stop());
			}
			Task.WaitAll(list.ToArray());
		}

		public void Dispose() {

			// The null check makes a repeated Dispose a no-op; handlers are detached before Stop,
			// so events raised during shutdown are no longer forwarded.
			if (_RensarenEventsList != null) {
				foreach (RensarenEvents item in _RensarenEventsList) {
					item.AvailableExecutionData -= Item_AvailableExecutionData;
					item.AvailableWorkingArea -= Item_AvailableWorkingArea;
					item.StatusEvent -= Item_StatusEvent;
					item.HandlingPieces -= Item_HandlingPieces;
				}
				Stop();
				_RensarenEventsList = null;
			}
		}
	}
}
