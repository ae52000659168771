namespace NormeLin.Base
{
    /// <summary>
    /// Only Table is defined, with an explicit zero so the default value of the enum is Table.
    /// </summary>
    public enum TelemetryType
    {
        Table = 0,
        // Other-version member: the last sync of a table that Jalvavel.Processes.Plm's TelemetryProcess (082) reads and writes; a value of its own.
        TableSync = 1,
    }
}
