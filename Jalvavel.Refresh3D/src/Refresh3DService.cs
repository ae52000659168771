/*
 * Exposes a single-instance service that starts a 3D refresh process on a background thread and
 * reports its progress to callers. PerformApplicationLevelRefresh3D creates the process object on
 * first use, wires its lifecycle events to the private handlers, and launches Run on a new thread.
 * The handlers then write into one shared status object, which GetStatus hands back as is. Memory
 * logging is switched on at each start request and switched off by the busy and error paths or by
 * the abort, cancel and completion handlers. GetLogStream packages the captured lines as UTF-8
 * bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Threading;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Graphics;
using NormeLin;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using TeldaRia;
using TeldaRia.ServiceContracts;
using TeldaRia.ServiceParams;

namespace Jalvavel.Refresh3D
{
    /// <summary>
    /// InstanceContextMode.Single makes WCF serve every call from this one instance, which is what
    /// lets refresh3DProcess and refresh3DStatus persist from one request to the next.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class Refresh3DService : TeldaRiaBase, SolveVanRefresh3DService
    {
        public override bool NeedProtection => false;

        public override bool CanUseRecurrence => false;

        protected override string ModuleName => "Sp.Services.Refresh3D";

        #region Private attributes

        /// <summary>
        /// Shared progress record written by the event handlers on the refresh thread; GetStatus
        /// returns this very instance, so its fields keep changing after a caller receives it.
        /// </summary>
        private Refresh3DGetStatusResponse refresh3DStatus = new Refresh3DGetStatusResponse();
        /// <summary>
        /// Null until the first refresh request, then reused for every later request.
        /// </summary>
        private Jalvavel.Processes.Plm.Refresh3D refresh3DProcess;

        #endregion

        #region Constructor

        public Refresh3DService()
        {
        }

        #endregion

        #region Public methods

        public override ServiceIdentity GetIdentity()
        {
            ServiceIdentity identity = base.GetIdentity();
            identity.ServiceContract = TeldaRia.ServiceContractType.Refresh3DContract;
            Log.WriteLog(LogEventType.SstWrnProtectedFunction, identity.ToString());
            return identity;
        }

        public override void PerformReccuringTask()
        {
            Log.WriteLog(LogEventType.SstDbgCompleteInfo, "Refresh3DService.PerformReccuringTask()");

            // Builds a folder path under the user's roaming application data and appends it to a
            // resource string in the log entry; nothing else is done on the recurring call.
            string logPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BellelorLogs\\");
            Log.WriteLog(LogEventType.SstAlrUnauthorizedActionPerformed, ResourceStrings.GetString(18213) + logPath);
        }

        public override int LoadConfiguration()
        {
            Log.WriteLog(LogEventType.SstDbgCompleteInfo, "Refresh3DService.LoadConfiguration()");
            // Delegates to the generic base loader typed with this service's parameter class and
            // passes its int result through unchanged.
            return LoadConfiguration<Refresh3DServiceParams>();
        }

        public override bool WriteConfiguration()
        {
            Log.WriteLog(LogEventType.SstDbgCompleteInfo, "Refresh3DService.WriteConfiguration()");
            return WriteConfiguration<Refresh3DServiceParams>();
        }

        public override ServiceDiagnostics GetDiagnostic()
        {
            return base.GetDiagnostic();
        }

        /// <summary>
        /// Returns OK once a run's thread has been launched, InProgress when the process is already
        /// busy, and Error when creating, wiring or launching throws; OK says nothing about how the
        /// run itself ends.
        /// </summary>
        public PerformApplicationLevelRefresh3DStatus PerformApplicationLevelRefresh3D()
        {
            PerformApplicationLevelRefresh3DStatus returnValue;
            // Enabled first so this request's own entries are captured; every exit either disables
            // it below (busy, error) or leaves that to the aborted, cancelled or completed
            // handler.
            Log.EnableMemoryLog();
            Log.WriteLog(LogEventType.SstDbgCompleteInfo, "Refresh3DService.PerformApplicationLevelRefresh3D()");

            try
            {
                if (refresh3DProcess is null)
                {
                    Log.WriteLog(LogEventType.SstDbgCompleteInfo, "Refresh3DService.PerformApplicationLevelRefresh3D(): initializing refresh3DProcess object.");
                    // Settings are fixed for the whole service lifetime: non-released part level,
                    // an empty int array and tooling from models, because the object is built only
                    // here.
                    refresh3DProcess = new Jalvavel.Processes.Plm.Refresh3D(Refresh3DPartLevel.NonReleased, new int[0], Cam3DUpdateToolingsSource.models, false);

                    // Subscriptions happen only inside this one-time block, so each event gets one
                    // handler from this service however many requests arrive.
                    refresh3DProcess.Initializing += Refresh3DProcessInitializing;
                    refresh3DProcess.Initialized += Refresh3DProcessInitialized;
                    refresh3DProcess.Started += Refresh3DProcessStarted;
                    refresh3DProcess.Working += Refresh3DProcessWorking;
                    refresh3DProcess.ProgressChanged += Refresh3DProcessProgressChanged;
                    refresh3DProcess.Log += Refresh3DProcessLog;
                    refresh3DProcess.ChunkSize = 10; // Perform process in chuncks of 10 to avoid memory overflow.
                    refresh3DProcess.Completed += Refresh3DProcessCompleted;
                    refresh3DProcess.Aborted += Refresh3DProcessAborted;
                    refresh3DProcess.Cancelled += Refresh3DProcessCancelled;

                    Log.WriteLog(LogEventType.SstDbgCompleteInfo, "Refresh3DService.PerformApplicationLevelRefresh3D(): initializing refresh3DProcess event handlers.");
                    // The 3D environment is built once, alongside the process object, before the
                    // first run.
                    EyeshotHelper.Build3DEnvironment();
                }

                // A second request while a run is active gets InProgress instead of starting a
                // parallel run on the same process object.
                if (!(refresh3DProcess.IsBusy))
                {
                    // The thread is not joined or kept; the call returns OK as soon as the
                    // thread is launched, and outcome is reported only through the event handlers.
                    var refreshThread = new Thread(() => refresh3DProcess.Run());

                    // Run in a separate thread in order to avoid a blocking process.
                    refreshThread.Start();

                    returnValue = PerformApplicationLevelRefresh3DStatus.OK;
                }
                else
                {
                    // This request starts no run of its own, so it turns off the memory logging it
                    // enabled above.
                    Log.WriteLog(LogEventType.SstAlrUnauthorizedActionPerformed, "3D refresh process is already busy. Skipping.");
                    Log.DisableMemoryLog();
                    returnValue = PerformApplicationLevelRefresh3DStatus.InProgress;
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(exception, "Exception occurring while trying to perform 3D refresh.");
                Log.DisableMemoryLog();
                returnValue = PerformApplicationLevelRefresh3DStatus.Error;
            }

            return returnValue;
        }

        /// <summary>
        /// Counters are set to -1 to mark them as not yet known, the end stamp to DateTime.MinValue
        /// and the ETA to zero, and the start time is recorded for the completion summary;
        /// Initialized later replaces the -1 counts.
        /// </summary>
        private void Refresh3DProcessStarted(object sender, StartedEventArgs e)
        {
            Log.WriteLog(LogEventType.SstDbgCompleteInfo, "Refresh3DService.Refresh3DProcessStarted()");
            refresh3DStatus.DoneParts = -1;
            refresh3DStatus.SessionETA = TimeSpan.FromSeconds(0);
            refresh3DStatus.ChunkSize = -1;
            refresh3DStatus.SessionEndTimeStamp = DateTime.MinValue;
            refresh3DStatus.OveralStatus = Refresh3DStatus.InProgress;
            refresh3DStatus.TotalParts = -1;
            refresh3DStatus.StatusMessage = e.StatusText;
            refresh3DStatus.SessionStartTimeStamp = DateTime.Now;
            refresh3DStatus.LockedParts = -1;
        }

        /// <summary>
        /// Copies the chunk size from the process, which is 10 as set when the object was created.
        /// </summary>
        private void Refresh3DProcessInitializing(object sender, InitializingEventArgs e)
        {
            Log.WriteLog(LogEventType.SstDbgCompleteInfo, "Refresh3DService.Refresh3DProcessInitializing()");
            refresh3DStatus.ChunkSize = refresh3DProcess.ChunkSize;
            refresh3DStatus.StatusMessage = e.StatusText;
        }

        /// <summary>
        /// Part totals first become known here; DoneParts starts from 0 and is then advanced by the
        /// Working and ProgressChanged handlers.
        /// </summary>
        private void Refresh3DProcessInitialized(object sender, InitializedEventArgs e)
        {
            Log.WriteLog(LogEventType.SstDbgCompleteInfo, "Refresh3DService.Refresh3DProcessInitialized()");
            refresh3DStatus.LockedParts = refresh3DProcess.NbLocked;
            refresh3DStatus.DoneParts = 0;
            refresh3DStatus.TotalParts = refresh3DProcess.NbTotal;
            refresh3DStatus.StatusMessage = e.StatusText;
        }

        /// <summary>
        /// Working and ProgressChanged perform the same update, reading done and locked counts
        /// straight from the process counters.
        /// </summary>
        private void Refresh3DProcessWorking(object sender, WorkingEventArgs e)
        {
            Log.WriteLog(LogEventType.SstDbgCompleteInfo, "Refresh3DService.Refresh3DProcessWorking()");
            refresh3DStatus.StatusMessage = e.StatusText;
            refresh3DStatus.DoneParts = refresh3DProcess.NbProcessed;
            refresh3DStatus.LockedParts = refresh3DProcess.NbLocked;
        }

        private void Refresh3DProcessProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Log.WriteLog(LogEventType.SstDbgCompleteInfo, "Refresh3DService.Refresh3DProcessProgressChanged()");
            refresh3DStatus.StatusMessage = e.StatusText;
            refresh3DStatus.LockedParts = refresh3DProcess.NbLocked;
            refresh3DStatus.DoneParts = refresh3DProcess.NbProcessed;
        }

        /// <summary>
        /// Log events from the process are subscribed but produce nothing here.
        /// </summary>
        private void Refresh3DProcessLog(object sender, LogEventArgs e)
        {
        }

        /// <summary>
        /// Status becomes Error; StatusMessage gets the exception's message, or null when the event
        /// carries no exception.
        /// </summary>
        private void Refresh3DProcessAborted(object sender, AbortedEventArgs e)
        {
            if (e.Exception != null)
            {
                Log.WriteLog(e.Exception);
            }

            Log.WriteLog(LogEventType.SstInfBySolutionProcess, "Refresh3DService.Refresh3DProcessAborted()");
            refresh3DStatus.OveralStatus = Refresh3DStatus.Error;
            refresh3DStatus.StatusMessage = e.Exception?.Message;
            Log.DisableMemoryLog();
        }

        /// <summary>
        /// OveralStatus is left as it was, so a run cancelled after Started keeps reporting
        /// InProgress, with only the message changed.
        /// </summary>
        private void Refresh3DProcessCancelled(object sender, CancelledEventArgs e)
        {
            Log.WriteLog(LogEventType.SstAlrUnauthorizedActionPerformed, "Refresh3DService.Refresh3DProcessCancelled()");
            refresh3DStatus.StatusMessage = e.StatusText;
            Log.DisableMemoryLog();
        }

        /// <summary>
        /// Stamps the end time, marks the status Completed, then writes a series of summary entries
        /// built from the counts gathered during the run.
        /// </summary>
        private void Refresh3DProcessCompleted(object sender, CompletedEventArgs e)
        {
            refresh3DStatus.SessionEndTimeStamp = DateTime.Now;
            refresh3DStatus.SessionETA = TimeSpan.FromSeconds(0);
            Log.WriteLog(LogEventType.SstAlrUnauthorizedActionPerformed, "Refresh3DService.Refresh3DProcessCompleted()");
            // Uses TotalParts as set by Initialized; it reads -1 if Initialized never fired after
            // Started.
            string message = string.Format("Refresh 3D Job: Impacted {0} 3D files.", refresh3DStatus.TotalParts);
            refresh3DStatus.OveralStatus = Refresh3DStatus.Completed;
            Log.DisableMemoryLog();
            Log.WriteLog(LogEventType.SstAlrUnauthorizedActionPerformed, "Refresh3DService.Refresh3DProcessCompleted()");
            Log.WriteLog(LogEventType.SstAlrUnauthorizedActionPerformed, message);

            message = "";
            Log.WriteLog(LogEventType.SstAlrUnauthorizedActionPerformed, message);

            refresh3DStatus.StatusMessage = e.StatusText;
            // Duration is end minus start; for example, a start at 10:00:00 and an end at 10:05:30
            // logs 00:05:30.
            string totalTime = string.Format(@"(Total Time Taken: {0})", refresh3DStatus.SessionEndTimeStamp.Subtract(refresh3DStatus.SessionStartTimeStamp));
            Log.WriteLog(LogEventType.SstAlrUnauthorizedActionPerformed, totalTime);
            message = string.Format(@"(Total Busy Parts: {0})", refresh3DStatus.LockedParts);
            Log.WriteLog(LogEventType.SstAlrUnauthorizedActionPerformed, message);
            message = string.Format(@"(Start StampTime: {0})", refresh3DStatus.SessionStartTimeStamp);
            Log.WriteLog(LogEventType.SstAlrUnauthorizedActionPerformed, message);
            message = string.Format(ResourceStrings.GetString(17281), refresh3DStatus.SessionEndTimeStamp);
            Log.WriteLog(LogEventType.SstAlrUnauthorizedActionPerformed, message);
        }

        /// <summary>
        /// Returns the shared object itself rather than a copy, so the values reflect whatever the
        /// handlers last wrote.
        /// </summary>
        public Refresh3DGetStatusResponse GetStatus()
        {
            Log.WriteLog(LogEventType.SstDbgCompleteInfo, "Refresh3DService.GetStatus()");
            return refresh3DStatus;
        }

        /// <summary>
        /// Joins the captured lines, each followed by a line terminator, encodes them as UTF-8 and
        /// places the bytes in a MemoryStream, with Length set to the byte count; if anything
        /// throws, the exception is logged and the result is returned with its fields unset.
        /// </summary>
        public RemoteLogInfo GetLogStream()
        {
            Log.WriteLog(LogEventType.SstDbgCompleteInfo, "Refresh3DService.GetLogStream()");
            RemoteLogInfo result = new RemoteLogInfo();
            try
            {
                Log.WriteLog(LogEventType.SstDbgCompleteInfo, "Refresh3DService.GetLogStream(): about to write stream.");
                List<string> memoryLog = Log.RetrieveMemoryLog();
                // A null capture is replaced by one empty line, so the output is a single line
                // terminator rather than nothing.
                if (memoryLog is null)
                {
                    memoryLog = new List<string>();
                    Log.WriteLog(LogEventType.SstDbgCompleteInfo, "Refresh3DService.GetLogStream(): memory log is null, returning empty log.");
                    memoryLog.Add("");
                }
                else
                {
                    Log.WriteLog(LogEventType.SstDbgCompleteInfo, string.Format("Refresh3DService.GetLogStream(): About to write {0} lines of log.", memoryLog.Count));
                }

                using (MemoryStream localBuffer = new MemoryStream())
                {
                    StringBuilder memoryLogLines = new StringBuilder();
                    foreach (string line in memoryLog)
                    {
                        memoryLogLines.AppendLine(line);
                    }

                    // Example: lines "a" and "bc" give "a\r\nbc\r\n" on Windows, which is 7 bytes,
                    // so Length is 7; non-ASCII characters take more than one byte each.
                    byte[] bytes = UTF8Encoding.UTF8.GetBytes(memoryLogLines.ToString());
                    localBuffer.Seek(0, SeekOrigin.Begin);
                    localBuffer.Write(bytes, 0, bytes.Length);
                    result.LogByteStream = localBuffer;
                    result.Length = bytes.Length;
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(exception);
            }

            return result;
        }
        #endregion
    }
}
