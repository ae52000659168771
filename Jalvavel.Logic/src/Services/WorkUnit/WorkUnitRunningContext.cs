/*
 * Per-run state handed to a work unit body. It holds the unit's id and progress mode, collects log
 * lines in memory, stores a manual progress percentage and answers cancellation checks.
 * Cancellation can come from an optional external predicate or from Cancel, and either one makes
 * IsCancellationRequested true. Nothing here writes to storage; callers read PercentProgress and
 * GetLog afterwards.
 */
using Jalvavel.Logic.Objects.WorkUnit;
using System;
using System.Text;

namespace Jalvavel.Logic.Services.WorkUnit
{
    public class WorkUnitRunningContext : IWorkUnitRunningContext
    {
        private Guid guid = Guid.Empty;
        private WorkUnitProgressMode progressMode;
        /// <summary>
        /// Stays null until UpdateProgress succeeds, so null means no progress has been reported.
        /// </summary>
        private int? percentProgress;
        private Func<bool> isCancellationRequestedFunc;
        private bool isCancellationRequested;
        private StringBuilder sbLog = new StringBuilder();

        public Guid Guid { get { return guid; } }

        public WorkUnitProgressMode ProgressMode {
            get {
                return progressMode;
            }
        }

        public int? PercentProgress {
            get {
                return percentProgress;
            }
        }

        public bool IsCancellationRequested {
            get {
                if (isCancellationRequestedFunc != null) {
                    // The predicate is called again on each read, so an outside signal is seen
                    // without Cancel being called.
                    if (isCancellationRequestedFunc()) {
                        return true;
                    }
                }
                return isCancellationRequested;
            }
        }

        public WorkUnitRunningContext(Guid guid, WorkUnitProgressMode progressMode, Func<bool> isCancellationRequestedFunc = null)
        {
            if(guid == Guid.Empty) {
                throw new ArgumentNullException("guid must not be empty.");
            }
            this.guid = guid;
            this.progressMode = progressMode;
            this.isCancellationRequestedFunc = isCancellationRequestedFunc;
        }

        public void Cancel() {
            isCancellationRequested = true;
        }

        public void Log(string message) {
            sbLog.AppendLine(message);
        }

        public void UpdateProgress(int value) {
            // Only Manual mode accepts values. Any other mode throws InvalidOperationException
            // even for a valid value such as 50.
            if(progressMode == WorkUnitProgressMode.Manual) {
                if (value < 0) {
                    throw new ArgumentOutOfRangeException();
                }
                if (value > 100) {
                    throw new ArgumentOutOfRangeException();
                }
                this.percentProgress = value;
            } else {
                throw new InvalidOperationException();
            }
        }

        public string GetLog() {
            // Returns null, not an empty string, when nothing was logged.
            if(sbLog.Length > 0) {
                return sbLog.ToString();
            }
            return null;
        }
    }
}
