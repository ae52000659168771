/*
 * Keeps three SignalR connections to one machine, all on port 4000 of its IP address, and turns
 * the messages they push into this class's .NET events. The constructor builds the connections
 * with an escalating automatic-reconnect policy, hooks shared log handlers to their lifecycle
 * events and registers one typed listener per message name; nothing connects until Start. Start
 * runs a loop that starts every Disconnected hub and, on a fresh handling-hub start, asks for the
 * current handling pieces. Incoming payloads become text, are parsed with Json.NET where a typed
 * shape is needed, and are re-raised with the machine attached. Stop and Dispose share the
 * isDisconnectingFromHubs flag that ends that loop.
 */
namespace Jalvavel.Processes.Plm.RensarenEvent
{
	using System;
	using System.Collections.Concurrent;
	using System.Collections.Generic;
	using System.Threading;
	using System.Threading.Tasks;
	using System.Timers;

	using Microsoft.AspNetCore.SignalR.Client;

	using Newtonsoft.Json;

	using ValvoNia.Base;
	using ValvoNia.Base.Enums;
	using Jalvavel.Processes.Plm;

	public class RensarenEvents : IDisposable
	{
		public static class MachineHubs
		{
			public const int PortNumber = 4000;

			public static class MachineEventsHub
			{
				public const string Path = "events";

				public class Events
				{
					public const string StatusEvent = "StatusEvent";
				}
			}

			public static class MachineHandlingHub
			{
				public const string Path = "machine/synoptic/handlings";
				public class Events
				{
					/// <summary>
					/// Sent to the server rather than listened for: Start_Execute sends it right
					/// after the handling hub starts.
					/// </summary>
					public const string QueryHandlingPieces = "QueryHandlingPieces";

					public const string HandlingPieces = "HandlingPieces";
				}
			}

			public static class MachineProgramExecutionDataHub
			{
				public const string Path = "machine/programExecutionData";

				public class Events
				{
					public const string AvailableExecutionData = "AvailableExecutionData";

					public const string AvailableWorkingArea = "AvailableWorkingArea";
				}
			}
		}

		#region MyRegion
		private class SBMIRetryPolicy : IRetryPolicy
		{
			private readonly RensarenEventsMachine machine;

			public SBMIRetryPolicy(RensarenEventsMachine machine)
			{
				if (machine == null) { throw new ArgumentNullException(nameof(machine)); }

				this.machine = machine;
			}

			/// <summary>
			/// Picks the wait from how many reconnect attempts have already failed: 0 gives an
			/// immediate try, 1 gives 2 s, 2 gives 10 s, and 3 or more gives 30 s each time. A
			/// delay is always returned and never null, so the client keeps reconnecting without
			/// limit; only the first attempt is logged.
			/// </summary>
			public TimeSpan? NextRetryDelay(RetryContext retryContext)
			{
				var securityDelay = TimeSpan.Zero;

				switch (retryContext.PreviousRetryCount)
				{
					case 0:
						Log.WriteLog(LogEventType.Information, machine.Name + " - Retry 0 Security Delay 0 sec", "", "");
						securityDelay = TimeSpan.FromSeconds(0d);
						break;
					case 1:
						securityDelay = TimeSpan.FromSeconds(2d);
						break;
					case 2:
						securityDelay = TimeSpan.FromSeconds(10d);
						break;
					default:
						securityDelay = TimeSpan.FromSeconds(30d);
						break;
				}

				return securityDelay;
			}
		}
		#endregion


		#region Hub with aut reconnection
		private interface IEventRegistration : IDisposable
		{
		}

		private interface ITypedEventRegistration<T> : IEventRegistration
		{
			event EventHandler<T> Raised;
		}

		/// <summary>
		/// Wraps one connection.On subscription for one message name and re-raises each received
		/// payload as Raised, with this registration as sender.
		/// </summary>
		private class TypedEventRegistration<T> : ITypedEventRegistration<T>
		{
			private HubConnection connection;
			private String eventName;

			private IDisposable registration;

			public event EventHandler<T> Raised;

			public TypedEventRegistration(HubConnection connection, String eventName)
			{
				this.connection = connection;
				this.eventName = eventName;

				// The returned handle is the only way to remove the handler from the connection,
				// so it is kept for Dispose.
				this.registration = connection.On<T>(eventName, (e) => OnRaised(e));
			}

			protected virtual void OnRaised(T e)
			{
				if (this.Raised != null) { this.Raised(this, e); }
			}

			public void Dispose()
			{
				// Nulling after disposal makes repeated Dispose calls do nothing.
				if (this.registration != null)
				{
					registration.Dispose();
					registration = null;
				}
			}
		}

		private class TypedEventRegistration : TypedEventRegistration<Object>
		{
			public TypedEventRegistration(HubConnection connection, String eventName)
				: base(connection, eventName)
			{
				// no code
			}
		}

		/// <summary>
		/// Owns every registration made through it against one connection, so disposing it removes
		/// all their handlers at once.
		/// </summary>
		private class EventRegistrationContainer : IDisposable
		{
			private HubConnection connection;
			private List<IEventRegistration> eventRegistrations = new List<IEventRegistration>();

			public EventRegistrationContainer(HubConnection connection)
			{
				this.connection = connection;
			}

			public ITypedEventRegistration<T> Add<T>(String eventName)
			{
				var eventRegistration = new TypedEventRegistration<T>(this.connection, eventName);
				this.eventRegistrations.Add(eventRegistration);
				return eventRegistration;
			}

			public ITypedEventRegistration<Object> Add(String eventName)
			{
				return this.Add<Object>(eventName);
			}

			public void Dispose()
			{
				this.connection = null;

				// After the first Dispose the list is null, so a second call returns without work.
				if (this.eventRegistrations != null)
				{
					foreach (var eventRegistration in this.eventRegistrations)
					{
						eventRegistration.Dispose();
					}

					this.eventRegistrations = null;
				}
			}
		}


		#endregion


		#region declaring the events
		public event StringEventHandler AvailableExecutionData;

		public event StringEventHandler AvailableWorkingArea;

		public event StatusEventEventHandler StatusEvent;

		public event HandlingPiecesEventHandler HandlingPieces;
		#endregion

		#region Fields
		private RensarenEventsMachine _RensarenEventsMachine;

		private string hubsRootUrl;

		private HubConnection PEsHubFromProgExecData;
		private HubConnection PEsHubHandlingPieces;
		private HubConnection PEsHubFromEvents;



		private EventRegistrationContainer PEsHubFromProgExecDataRegistry;
		private EventRegistrationContainer PEsHubHandlingPiecesRegistry;
		private EventRegistrationContainer PEsHubFromEventsRegistry;

		/// <summary>
		/// Set by Dispose and Stop_Execute and cleared again by Stop_Execute; the connect loop in
		/// Start_Execute runs only while it is false.
		/// </summary>
		private Boolean isDisconnectingFromHubs;
		#endregion

		#region Constructor

		public RensarenEvents(RensarenEventsMachine machine)
		{
			if (machine == null) throw new ArgumentNullException(nameof(machine));

			_RensarenEventsMachine = machine;

			hubsRootUrl = String.Format("http://{0}:{1}/", machine.IpAddress, MachineHubs.PortNumber);

			// Each connection gets its own policy instance; the policy uses the machine only for
			// its Name in log lines.
			PEsHubFromProgExecData = new HubConnectionBuilder()
				.WithUrl(hubsRootUrl + MachineHubs.MachineProgramExecutionDataHub.Path)
				.WithAutomaticReconnect(new SBMIRetryPolicy(_RensarenEventsMachine))
				.Build();

			PEsHubHandlingPieces = new HubConnectionBuilder()
				.WithUrl(hubsRootUrl + MachineHubs.MachineHandlingHub.Path)
				.WithAutomaticReconnect(new SBMIRetryPolicy(_RensarenEventsMachine))
				.Build();

			PEsHubFromEvents = new HubConnectionBuilder()
				.WithUrl(hubsRootUrl + MachineHubs.MachineEventsHub.Path)
				.WithAutomaticReconnect(new SBMIRetryPolicy(_RensarenEventsMachine))
				.Build();

			// The same three lifecycle handlers are attached to every connection, so their log
			// lines don't say which hub raised them.
			PEsHubFromProgExecData.Closed += HandleCloseConnectionHubs;
			PEsHubFromProgExecData.Reconnecting += HandleConnectionReconnectingHubs;
			PEsHubFromProgExecData.Reconnected += HandleConnectionReconnectedHubs;

			// "AvailableExecutionData",
			PEsHubFromProgExecDataRegistry = new EventRegistrationContainer(PEsHubFromProgExecData);
			// Payloads are registered as Object and converted to text or typed data in the
			// handlers below.
			PEsHubFromProgExecDataRegistry.Add("AvailableExecutionData").Raised += HandlePEsHubFromProgExecDataEvent;
			// "AvailableWorkingArea"
			PEsHubFromProgExecDataRegistry.Add(MachineHubs.MachineProgramExecutionDataHub.Events.AvailableWorkingArea).Raised += HandlePEsHubToProgExecDataEvent;

			// Events Hub connection.

			PEsHubFromEvents.Closed += HandleCloseConnectionHubs;
			PEsHubFromEvents.Reconnecting += HandleConnectionReconnectingHubs;
			PEsHubFromEvents.Reconnected += HandleConnectionReconnectedHubs;

			PEsHubFromEventsRegistry = new EventRegistrationContainer(PEsHubFromEvents);
			PEsHubFromEventsRegistry.Add(MachineHubs.MachineEventsHub.Events.StatusEvent).Raised += HandlePEsHubFromEventsEvent;

			// Machine Synoptic Handling Hub connection.
			PEsHubHandlingPieces.Closed += HandleCloseConnectionHubs;
			PEsHubHandlingPieces.Reconnecting += HandleConnectionReconnectingHubs;
			PEsHubHandlingPieces.Reconnected += HandleConnectionReconnectedHubs;


			PEsHubHandlingPiecesRegistry = new EventRegistrationContainer(PEsHubHandlingPieces);
			PEsHubHandlingPiecesRegistry.Add(MachineHubs.MachineHandlingHub.Events.HandlingPieces).Raised += HandlePEsHubToHandlingPiecesEvent;
		}

		#endregion

		#region Auto Reconnect Events handlers
		private void HandlePEsHubFromProgExecDataEvent(Object sender, object e)
		{
			this.OnAvailableExecutionData(e.ToString());
		}

		private void HandlePEsHubToProgExecDataEvent(Object sender, object e)
		{
			this.OnAvailableWorkingArea(e.ToString());
		}


		private void HandlePEsHubFromEventsEvent(Object sender, Object e)
		{
			// The payload is turned into text with ToString and parsed by Json.NET into the status
			// shape; a null payload would throw here before any subscriber is reached.
			this.OnStatusEvent(JsonConvert.DeserializeObject<StatusEventEventArgs.StatusEvent>(e.ToString()));
		}

		private void HandlePEsHubToHandlingPiecesEvent(Object sender, object e)
		{
			this.OnHandlingPiecesEvent(JsonConvert.DeserializeObject<HandlingPiecesEventArgs.HandlingPieceChanges>(e.ToString()));
		}

		/// <summary>
		/// Raised after the retry policy reconnects a hub; it only logs, so the handling-pieces
		/// query is not resent on this path.
		/// </summary>
		private async Task HandleConnectionReconnectedHubs(String connectionId)
		{
			await Task.Factory.StartNew(() => Log.WriteLog(LogEventType.Debug, _RensarenEventsMachine.Name + " - Reconnected to underlaying data transport with id:" + connectionId, "", ""));
		}

		/// <summary>
		/// Raised when a connection closes; if the Start_Execute loop is still running, it sees the
		/// Disconnected state and starts the hub again on a later pass.
		/// </summary>
		private async Task HandleCloseConnectionHubs(Exception exception = null)
		{
			await Task.Factory.StartNew(Log_RensarenEvents);
		}

		private async Task HandleConnectionReconnectingHubs(Exception exception)
		{
			// The exception can be null, hence the null-conditional Message.
			await Task.Factory.StartNew(() => Log.WriteLog(LogEventType.Information, _RensarenEventsMachine.Name + " - Reconnecting to underlaying data transport..." + exception?.Message, "", ""));
		}
		#endregion

		#region Handle events by the PEsMachine.
		protected virtual void OnAvailableExecutionData(string value)
		{
			// Copying the delegate first means an unsubscribe between the check and the call can't
			// leave it null.
			var handler = AvailableExecutionData;
			if (handler == null) return;
			handler(this, new StringEventArgs(_RensarenEventsMachine, value));
		}

		protected virtual void OnAvailableWorkingArea(string value)
		{
			var handler = AvailableWorkingArea;
			if (handler == null) return;
			handler(this, new StringEventArgs(_RensarenEventsMachine, value));
		}

		protected virtual void OnStatusEvent(StatusEventEventArgs.StatusEvent value)
		{
			var handler = StatusEvent;
			if (handler == null) return;
			handler(this, new StatusEventEventArgs(_RensarenEventsMachine, value));
		}

		protected virtual void OnHandlingPiecesEvent(HandlingPiecesEventArgs.HandlingPieceChanges value)
		{
			var handler = HandlingPieces;
			if (handler == null) return;
			handler(this, new HandlingPiecesEventArgs(_RensarenEventsMachine, value));
		}

		#endregion

		#region IDisposable Implementation
		public void Dispose()
		{
			// Set first so the Start_Execute loop exits instead of restarting hubs that are being
			// stopped.
			isDisconnectingFromHubs = true;

			if (PEsHubFromProgExecDataRegistry != null)
			{
				// Handlers are removed before the hub stops, so no event is raised during or after
				// the stop; the null checks make a second Dispose a no-op.
				PEsHubFromProgExecDataRegistry.Dispose();
				PEsHubFromProgExecDataRegistry = null;

				// Wait blocks the caller until this hub has stopped before the next one is
				// handled.
				this.PEsHubFromProgExecData.StopAsync().Wait();
			}

			if (PEsHubFromEventsRegistry != null)
			{
				PEsHubFromEventsRegistry.Dispose();
				PEsHubFromEventsRegistry = null;

				this.PEsHubFromEvents.StopAsync().Wait();
			}

			if (PEsHubHandlingPiecesRegistry != null)
			{
				PEsHubHandlingPiecesRegistry.Dispose();
				PEsHubHandlingPiecesRegistry = null;

				this.PEsHubHandlingPieces.StopAsync().Wait();
			}
		}

		public Task Start()
		{
			// StartNew wraps the async method, so the returned task finishes when Start_Execute
			// reaches its first await, not when the connect loop ends.
			return Task.Factory.StartNew(() => Start_Execute());
		}

		/// <summary>
		/// As with Start, the returned task does not wait for the hubs to finish stopping.
		/// </summary>
		public Task Stop()
		{
			return Task.Factory.StartNew(() => Stop_Execute());
		}


		/// <summary>
		/// Serves as the body of the Closed handler and logs at Warning level.
		/// </summary>
		private void Log_RensarenEvents()
		{
			Log.WriteLog(LogEventType.Warning, _RensarenEventsMachine.Name + " - Reconnected to underlaying data transport...", "", "");
		}
		#endregion

		public RensarenEventsMachine Machine
		{
			get { return _RensarenEventsMachine; }
		}

		/// <summary>
		/// Loops until isDisconnectingFromHubs is set, starting each hub whose state is
		/// Disconnected. A hub that the retry policy is reconnecting is in Reconnecting state and
		/// is left alone; one that closes later is started again on a subsequent pass.
		/// </summary>
		private async Task Start_Execute()
		{
			var cancellationTokenSource = default(CancellationTokenSource);
			var retries = 0;

			while (isDisconnectingFromHubs == false)
			{
				try
				{
					// A fresh 10-second token per pass bounds all StartAsync calls in that pass
					// together; on timeout StartAsync throws and the catch below handles it.
					cancellationTokenSource = new CancellationTokenSource(TimeSpan.FromSeconds(10d));

					// Counts passes, successful ones included, so the logged retry number is the
					// pass count: a third pass that fails logs Retry 3.
					retries++;
					if (PEsHubFromProgExecData.State == HubConnectionState.Disconnected)
					{
						await PEsHubFromProgExecData.StartAsync(cancellationTokenSource.Token);
						Log.WriteLog(LogEventType.Debug, _RensarenEventsMachine.Name + " - Reconnected/Connected to underlaying pes. - " + PEsHubFromProgExecData.ConnectionId, "", "");
					}

					if (PEsHubFromEvents.State == HubConnectionState.Disconnected)
					{
						await PEsHubFromEvents.StartAsync(cancellationTokenSource.Token);
						Log.WriteLog(LogEventType.Debug, _RensarenEventsMachine.Name + " - Reconnected/Connected to underlaying pes. - " + PEsHubFromEvents.ConnectionId, "", "");
					}

					if (PEsHubHandlingPieces.State == HubConnectionState.Disconnected)
					{
						await PEsHubHandlingPieces.StartAsync(cancellationTokenSource.Token);
						Log.WriteLog(LogEventType.Debug, _RensarenEventsMachine.Name + " - Reconnected/Connected to underlaying pes. - " + PEsHubHandlingPieces.ConnectionId, "", "");

						// The current handling pieces are requested only when this loop starts the
						// hub; reconnects made by the retry policy skip this step.
						await PEsHubHandlingPieces.SendAsync(MachineHubs.MachineHandlingHub.Events.QueryHandlingPieces);
					}
				}
				catch (Exception)
				{
					// An exception from any hub skips the remaining hubs for this pass; the hubs
					// still Disconnected are tried on the next pass.
					if (isDisconnectingFromHubs)
					{
						Log.WriteLog(LogEventType.Information, _RensarenEventsMachine.Name + " - Cannot connect to underlaying events.", "", "");
						break;
					}
					else
					{
						// Thread.Sleep blocks the pool thread for the 5-second pause before the
						// next pass.
						Log.WriteLog(LogEventType.Information, string.Format("{0} - Cannot connect to underlaying events. - Retry {1}", _RensarenEventsMachine.Name, retries), "", "");

						// try to plan a quick retry to connect while connected to server
						Thread.Sleep(5000);
					}
				}
				finally
				{
					// Each pass disposes its own token, so the timer behind it does not outlive
					// the pass.
					if (cancellationTokenSource != null)
					{
						cancellationTokenSource.Dispose();
					}

					cancellationTokenSource = null;
				}
			}
		}

		private async Task Stop_Execute()
		{
			// Set before stopping so the Start_Execute loop stops trying to reconnect hubs that
			// are closing.
			isDisconnectingFromHubs = true;

			// One 10-second token covers all three StopAsync calls together.
			var cancellationTokenSource = new CancellationTokenSource(TimeSpan.FromSeconds(10d));
			try
			{
				// Hubs stop one after another; if one StopAsync throws, the later hubs are not
				// stopped and the exception faults the inner task.
				await PEsHubFromProgExecData.StopAsync(cancellationTokenSource.Token);

				await PEsHubFromEvents.StopAsync(cancellationTokenSource.Token);

				await PEsHubHandlingPieces.StopAsync(cancellationTokenSource.Token);
			}
			finally
			{
				if (cancellationTokenSource != null)
				{
					cancellationTokenSource.Dispose();
				}

				// Cleared even if a StopAsync throws, so a later Start can enter its connect loop.
				isDisconnectingFromHubs = false;
			}

			cancellationTokenSource = null;
		}
	}
}
