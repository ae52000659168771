/*
 * Runs every licensing call on one worker thread: each static Run method wraps a Manager call in a
 * delegate, Invoke queues it and polls until the worker has run it, and the loop started by the
 * constructor runs queued actions one at a time. The queue, the isOpen flag, the key and the start
 * flag are static, so all instances share them, and queued calls wait until a constructor has
 * started the worker. After StopContext or Dispose clear isOpen, the Run methods return their
 * failure value without queuing.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using VelviLor;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using TeldaRia;

namespace Jalvavel.Rest.FeedbackMobile.LicenceManagement
{
	public class LicenceContext: IDisposable
	{
		/// <summary>
		/// Carries the outcome of a lease request: whether a lease was obtained and its handle,
		/// which is null when none was.
		/// </summary>
		internal class LicenceState
		{
			internal bool LicenceLease { get; set; }
			internal LicenseLease LicenceHandle { get; set; }
			internal int LicenceLockId { get; set; }

			internal LicenceState(bool licenceLease, LicenseLease licenceHandle)
			{
				LicenceLease = licenceLease;
				LicenceHandle = licenceHandle;
			}
		}

		private static readonly ConcurrentQueue<Action> actions = new ConcurrentQueue<Action>();
		/// <summary>
		/// Written by StopContext and Dispose on other threads and read by the worker loop, hence
		/// volatile.
		/// </summary>
		private static volatile bool isOpen = true;
		/// <summary>
		/// Set by the worker once StartLicenceServer returns; until then GetLicenceServerStatus
		/// reports Error.
		/// </summary>
		private static bool licenceServerTryStart = false;
		/// <summary>
		/// Static, so each new instance overwrites the key for all of them.
		/// </summary>
		private static string protectionServerKey;
		private readonly string contextName;
		private readonly Thread thread;

		public LicenceContext(string contextName, string keyServer)
		{
			protectionServerKey = keyServer;
			this.contextName = contextName;
			thread = new Thread(RunContext);
			thread.Name = contextName;

			thread.Start();
			// Blocks the caller for 500 ms after starting the worker; nothing here waits for
			// initialisation to finish.
			Thread.Sleep(500);
		}

        private void RunContext(object obj)
        {
            // Initialisation runs on the worker thread, the same thread that later runs every
            // queued call.
            licenceServerTryStart = StartLicenceServer();

            long counter = 1;
			// The loop also ends once Manager is no longer initialised, even with actions still
			// queued.
			while (Manager.Initialized)
			{
                // Queued actions run before the close check, so the worker exits only when isOpen
                // is false and the queue is empty.
                if ( actions.TryDequeue( out Action action ) )
                {
                	// run Actions for licensing
                    try
                    {
                        action(); 
                    }
                    catch( Exception err )
                    {
                        // The exception is logged and the loop moves on to the next action.
                        Log.WriteLog( LogEventType.Error, err.Message, "", "" );
                    }
                }
                else if ( !isOpen && actions.IsEmpty )
                {
                    Log.WriteLog( LogEventType.Debug, $"LicenceContext forced close, CommandDispatcher counter: {counter}", "", "" );
                    return;
                }
                // Wrapping modulo long.MaxValue - 1 keeps the counter from overflowing; it only
                // appears in the close log.
                counter = ( counter + 1 ) % ( long.MaxValue - 1 );
                Thread.Sleep( 50 );
			}
        }

		private bool StartLicenceServer()
		{
			Variables.ModuleName = "FKE_FeedbackExternalService";
			try
			{
				// An empty or whitespace key falls back to the local licence server.
				Manager.InitLicensing( string.IsNullOrWhiteSpace(protectionServerKey) ? 
					RMSUnifiedHelper.LocalLS : 
					protectionServerKey);
			}
			catch
			{
				Log.WriteLog(LogEventType.Error, 
					$"Licence Server cannot start access to Shipping protection server", "", "");
			}
			// Returns true whether or not InitLicensing threw, so the start flag records an
			// attempt, not a success.
			return true;
		}

		public static ServiceDiagnostic GetLicenceServerStatus( string newProtectionServerKey )
		{
			var diagnostic = new ServiceDiagnostic();
			if ( licenceServerTryStart ) 
			{
				diagnostic.Status = ServiceDiagnosticStatus.Ok;
				diagnostic.Message = @"Ok";
				if (Manager.Initialized)
				{
					// A non-empty key that differs from the current serial number is reported as
					// Error without contacting the server.
					if ( !string.IsNullOrWhiteSpace(newProtectionServerKey) && Manager.SerialNumber != newProtectionServerKey )
					{
						Log.WriteLog(LogEventType.Launch, $"Licence Server not Initialized. Restart with new key ", "", "");
						diagnostic.Message = @"SentinelServerNotOk";
						diagnostic.Status = ServiceDiagnosticStatus.Error;
						return diagnostic;
					}

					// The reachability check goes through the worker queue, so this call blocks
					// until the worker runs it.
					if ( !RunCheckServerStatus() )
					{
						Log.WriteLog(LogEventType.Error, $"Sentinel server error check", $"", "");
						diagnostic.Message = @"SentinelServerNotOk";
						diagnostic.Status = ServiceDiagnosticStatus.Error;
						return diagnostic;
					}
					return diagnostic;
				}
				else if(!Manager.Initialized) 
				{
					diagnostic.Status = ServiceDiagnosticStatus.Warning;
					diagnostic.Message = @"NotConnected";
				}
			}
			else
			{
				diagnostic.Status = ServiceDiagnosticStatus.Error;
				diagnostic.Message = @"Licencemanager";
			}
			return diagnostic;
		}

		public static bool RunCheckServerStatus()
		{
			var result = false;
			if ( isOpen ) result = LicenceContext.Invoke(() => { return Manager.IsKeyServerReachable(); });
			return result;
		}

		internal static LicenceState RunGetLicence(Feature feature)
		{
			var state = new LicenceState(false, null);
			if ( !isOpen ) return state;
			LicenseLease fbkLicenceHandle = null;

			var f = new Func<bool>(() =>
			{
				Log.WriteLog(LogEventType.Debug, @"Try get Licence.", "", "");
				fbkLicenceHandle = Manager.GetLicenseLease(feature);
				return fbkLicenceHandle != null;
			});
			// The closure assigns the handle on the worker thread, and it is read only after
			// Invoke has returned.
			state.LicenceLease = LicenceContext.Invoke(f);
			state.LicenceHandle = fbkLicenceHandle;
			return state;
		}

		internal static bool RunReleaseLicence(Feature feature, LicenseLease handle)
		{
			bool result;
			if ( !isOpen ) return false;

			result = LicenceContext.Invoke(() =>
			{
				Log.WriteLog(LogEventType.Debug, @"try release Licence.", "", "");
				Manager.ReleaseLicenseLease(handle);
				return true;
			});
			return result;
		}

		internal static bool RunCheckLicence(Feature feature, LicenseLease handle)
		{
			bool result = false;
			if ( !isOpen ) return result;

			var f = new Func<bool>(() =>
			{
				VelviLor.Enforcers.Model.SessionInfo sessionInfo;
				Log.WriteLog(LogEventType.Debug, @"status check", "", "");
				sessionInfo = VelviLor.Manager.GetSessionInfo(handle);
				if (sessionInfo.lastErrorStatus > 0)
				{
					// After an error, the session counts as valid only up to three minutes past
					// expiry: -120 seconds left passes, -200 fails.
					return sessionInfo.keyTimeLeftInSecs >= -3 * 60;
				}
				return true;
			});
			result = LicenceContext.Invoke(f);
			return result;
		}

		public static bool RunHaveAutorisation(Feature feature)
		{
			bool result;
			if ( !isOpen ) return false;

			result = Invoke(() =>
			{
				Log.WriteLog(LogEventType.Debug, @"check autorisation for Licence. " + feature.Name, "", "");
				return Manager.HaveAutorisation(feature);
			});
			return result;
		}

		public static void StopContext()
		{
			isOpen = false;
			Log.WriteLog(LogEventType.Debug, @"Close Licence Context.", "", "");
			Log.WriteLog(LogEventType.Debug, Environment.StackTrace, "", "");
			
			// Waits until the worker has drained the queue, but not for the worker thread to exit.
			while ( !actions.IsEmpty ) 
			{
				Thread.Sleep( 50 );
			}
		}


		/// <summary>
		/// Queues a wrapper for the worker and polls every 50 ms until the wrapper sets ok, then
		/// returns the delegate's result.
		/// </summary>
		private static bool Invoke( Func<bool> deleg )
		{
			var ok = false;
			var result = false;                        
										
			var action = new Action(() => { result = deleg(); ok = true; });	
			actions.Enqueue(action);
			while (!ok)
			{
				Thread.Sleep(50);
			}													

			return result;
		}

		public void Dispose()
		{
			// Only clears the flag; it neither waits for the queue nor joins the thread.
			isOpen = false; // Close the task

			Log.WriteLog(LogEventType.Debug, "isOpen = false.", "", "");
			Log.WriteLog(LogEventType.Debug, Environment.StackTrace, "", "");
		}
	}
}
