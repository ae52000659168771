namespace VelviLor.Enforcers
{
    /// <summary>
    /// a enum for different types of licensing
    /// </summary>
    public enum EnforcementType
    {
        /// <summary>
        /// Numeric values are explicit; keep them stable if stored or serialized.
        /// </summary>
        RMS = 0,
        LDK = 1,
    }
}
