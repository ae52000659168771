namespace NormeLin.Lib.Enums
{
    /// <summary>
    /// Tooling status.
    /// </summary>
    public enum ToolingStatus
    {
        /// <summary>
        /// Machining is allowed.
        /// </summary>
        AllowMachining = 0,
        /// <summary>
        /// Machining is modified.
        /// </summary>
        DisableMachining,
        /// <summary>
        /// Machining disabled (subcontracting).
        /// </summary>
        Subcontracting
    }
}
