namespace Jalvavel.Processes.Base.Telemetry
{
    using System;

    public partial class TelemetryConfig
    {
        /// <summary>Loads the telemetry settings; null when they cannot be loaded (TelemetryProcess reports that).</summary>
        public static TelemetryConfig Load()
        {
            throw new NotSupportedException("TelemetryConfig.Load: its body did not come with the commit");
        }
    }
}
