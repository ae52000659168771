/*
 * Holds the outcome of an export: the set of exported processing ids and two flags, fixed by the
 * constructor, telling whether workstation and MEF export were enabled.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Production
{
    public class ExportToProductionResult
    {
        public bool WsExportEnabled { get; private set; }
        public bool MefExportEnabled { get; private set; }
        public HashSet<int> ExportedProcessings { get; set; }

        public ExportToProductionResult(HashSet<int> exportedProcessings, bool wsExportEnabled, bool mefExportEnabled)
        {
            ExportedProcessings = exportedProcessings;
            WsExportEnabled = wsExportEnabled;
            MefExportEnabled = mefExportEnabled;
        }

        /// <summary>
        /// Returns true when at least one flag is set and false when both are off, logging a debug
        /// message either way; ExportedProcessings is not consulted.
        /// </summary>
        public bool CheckExportState()
        {
            Log.WriteLog(LogEventType.Debug, nameof(CheckExportState));

            if (!WsExportEnabled && !MefExportEnabled)
            {
                Log.WriteLog(LogEventType.Debug, LocalResource._006_NO_DATA_TO_BE_SENT_TO_THE_MACHINES);

                return false;
            }

            Log.WriteLog(LogEventType.Debug, LocalResource._007_EXPORT_ENABLED);

            return true;
        }
    }
}
