namespace VelviLor.ITF
{
    /// <summary>
    /// The decipher status
    /// </summary>
    public enum DecipherStatus
    {
        /// <summary>
        /// An enum constant representing the o k option.
        /// </summary>
        OK,
        /// <summary>
        /// An enum constant representing the off time result option.
        /// </summary>
        OffTimeResult,
        /// <summary>
        /// An enum constant representing the tampered result option.
        /// </summary>
        TamperedResult
    }
}
