namespace Jalvavel.Processes.Base.Telemetry
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The telemetry settings that Jalvavel.Processes.Plm's TelemetryProcess reads: the date table syncs start
    /// from and the tables to sync. No part holds this class; written from its caller.
    /// </summary>
    public partial class TelemetryConfig
    {
        /// <summary>Date the sync of each table starts from, unless its last recorded sync is later.</summary>
        public DateTime StartDate { get; set; }

        /// <summary>Names of the tables to sync.</summary>
        public List<string> Tables { get; set; }
    }
}
