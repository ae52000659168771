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
        TamperedResult,
        // Other-version member: the licence or customer file that Jalvavel.Run (150) is handed does not exist; chosen.
        FileDoesNotExist
    }
}
