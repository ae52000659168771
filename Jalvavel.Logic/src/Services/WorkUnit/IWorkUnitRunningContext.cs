/*
 * Passed to IWorkUnit.Run as its progressContext. Running code uses it to report int progress,
 * write log messages and read them back, and to request or check cancellation.
 */
using System;
using Jalvavel.Logic.Objects.WorkUnit;

namespace Jalvavel.Logic.Services.WorkUnit
{
    public interface IWorkUnitRunningContext
    {
        #region Properties
        Guid Guid { get; }
        WorkUnitProgressMode ProgressMode { get; }
        /// <summary>
        /// Nullable, while UpdateProgress always takes a plain int.
        /// </summary>
        int? PercentProgress { get; }
        bool IsCancellationRequested { get; }
        #endregion Properties

        #region Methods
        void Cancel();
        void Log(string message);
        void UpdateProgress(int value);
        string GetLog();
        #endregion Methods
    }
}
