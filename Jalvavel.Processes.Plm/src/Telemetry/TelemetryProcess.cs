/*
 * Loads the telemetry config and, for each configured table name, works out a sync date and
 * records it through Telemetry_Factory. OnRun must load _config before calling UpdateTables,
 * because the start date and table list come from it. UpdateTables fetches the stored table-sync
 * rows once, matches each table by key, keeps the later of the stored date and the configured
 * start date, logs the outcome, and writes that date back.
 */
namespace Jalvavel.Processes.Plm.Telemetry
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using NormeLin.Base;
    using Jalvavel.Processes.Base.Telemetry;

    internal class TelemetryProcessRunArgs
    {
        public TelemetryProcessRunArgs()
        {
        }
    }

    internal class TelemetryProcessResult
    {
        public bool Success { get; set; }

        public string Message { get; set; }
    }

    internal class TelemetryProcess : ApplicationProcess<TelemetryProcessRunArgs, TelemetryProcessResult>
    {
        private TelemetryConfig _config;

        /// <inheritdoc/>
        public override string Name => "Telemetry Process";

        /// <inheritdoc/>
        protected override void OnRun(RunParam<TelemetryProcessRunArgs, TelemetryProcessResult> param)
        {
            // The result starts as a failure, so the early return on a missing config reports
            // failure.
            param.Result = new TelemetryProcessResult { Success = false };

            _config = TelemetryConfig.Load();
            if (_config is null)
            {
                param.Result.Message = "Could not load telemetry config";
                return;
            }

            // If Tables is null, the comparison is false and nothing updates, yet the run still
            // reports success.
            if (_config.Tables?.Count > 0)
                UpdateTables(_config.StartDate, _config.Tables);

            param.Result.Success = true;
            param.Result.Message = "Found or Updated Tables";
        }

        /// <summary>
        /// Updates last sync date.
        /// </summary>
        /// <param name="from">From date.</param>
        /// <param name="tableNames">List of table names.</param>
        private void UpdateTables(DateTime from, List<string> tableNames)
        {
            DateTime fromDate;
            Telemetry_Row telemetryRow = null;
            // Stored rows are read once before the loop, so every table is matched against this
            // same snapshot.
            var lastSyncTables = Telemetry_Factory.GetLastDateByType(TelemetryType.TableSync, null);

            foreach (var tableName in tableNames)
            {
                // Reset for each table so one table's stored date doesn't carry into the next.
                fromDate = from;
                telemetryRow = lastSyncTables.FirstOrDefault(t => t.TLM_TYPE.ToInt32(0) == (int)TelemetryType.TableSync && t.TLM_KEY.ToString() == tableName);
                if (telemetryRow != null)
                {
                    var lastSyncDate = telemetryRow.TLM_DATE.ToDateTime(true);
                    // The configured start date acts as a floor: a stored date replaces it only
                    // when later.
                    if (lastSyncDate > fromDate)
                        fromDate = lastSyncDate;

                    ValvoNia.Base.Log.WriteLog(LogEventType.Information, $"Found Table: {tableName} on DateTime: {fromDate}", "", "");
                }
                else { ValvoNia.Base.Log.WriteLog(LogEventType.Information, $"Table Not Found: {tableName} on DateTime: {fromDate}", "", ""); }

                // Runs for every table, so one with no stored row is written with the configured
                // start date.
                Telemetry_Factory.UpdateTelemetry(TelemetryType.TableSync, tableName, fromDate);
            }
        }
    }
}
