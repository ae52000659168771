/*
 * Abstract base for Melbevan programs that provides logging, a folder check and a licence feature
 * check. Each DoLog call writes through Log.WriteLog and then raises LogEvent or LogException, so
 * subscribers see the entry too. Dispose clears both events. Subclasses must supply DebugFileName.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Plm.Melbevan
{
    /// <summary>
    /// Plm Base4 MelbevanProgram lib de la class de base des class MelbevanProgram
    /// </summary>
    public abstract class MelbevanProgram : IDisposable
    {
        protected abstract string DebugFileName { get; }

        public virtual void Dispose()
        {
            // Clearing both events drops the subscriber references, so later DoLog calls reach
            // only Log.WriteLog.
            LogEvent = null;
            LogException = null;
            GC.SuppressFinalize(this);
        }

        #region Field

        /// <summary>
        /// Throws DirectoryNotFoundException with the translated folder type name and the path. A
        /// null or empty path fails the existence check and is shown as the translated word
        /// "unknown".
        /// </summary>
        public static void CheckFolder(string folderPath, string folderTypeName)
        {
            if (!System.IO.Directory.Exists(folderPath))
            {
                string path = null;
                if (string.IsNullOrEmpty(folderPath))
                    path = Traduction.TradWord("unknown");
                else
                    path = folderPath;
                throw new DirectoryNotFoundException(string.Format("{0} [{1}]", RuntimeHelpers.GetObjectValue(Traduction.TradWord(folderTypeName)), RuntimeHelpers.GetObjectValue(path)));
            }
        }

        #endregion
        #region Event


        public delegate void LogEventHandler(LogEventType type = LogEventType.Information, string message = "", string moduleName = "", string value = "");

        public event LogEventHandler LogEvent;

        public delegate void LogExceptionHandler(Exception ex, string message = "", string moduleName = "", bool compact = false);

        public event LogExceptionHandler LogException;

        protected void DoLog(LogEventType type = LogEventType.Information, string message = "", string moduleName = "", string value = "")
        {
            Log.WriteLog(type, message, moduleName, value);
            // Every entry is written to the log, but Message and Critical entries are not
            // forwarded to LogEvent subscribers.
            if (type == LogEventType.Message || type == LogEventType.Critical)
                return;
            // Copying the delegate to a local keeps the null check and the call on the same value,
            // even if a handler is removed in between.
            var logEvent = LogEvent;
            if (logEvent == null)
                return;
            logEvent(type, message, moduleName, value);
        }

        protected void DoLog(Exception ex, string message = "", string moduleName = "", bool compact = false)
        {
            // Unlike the event overload, every exception is forwarded whatever its kind.
            Log.WriteLog(ex, message, moduleName, compact);
            var logException = LogException;
            if (logException == null)
                return;
            logException(ex, message, moduleName, compact);
        }

        #endregion
        #region Methode

        protected static void CheckProgramLicence()
        {
            VelviLor.Manager.HaveAutorisation(ValvoNia.Base.Features.TelsazoMtFeasability);
        }

        #endregion
    }
}
