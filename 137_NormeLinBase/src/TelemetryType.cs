namespace NormeLin.Base
{
    /// <summary>
    /// Only Table is defined, with an explicit zero so the default value of the enum is Table.
    /// </summary>
    public enum TelemetryType
    {
        Table = 0,
    }
}
