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
        /// <summary>
        /// Types that the licensing assistant (008) tells apart; no helper in this version reports them.
        /// </summary>
        TimeLimited = 2,
        Desktop = 3,
    }
}
