namespace VelviLor.Enforcers
{
    /// <summary>
    /// The licence update status
    /// </summary>
    public enum LicenceUpdateStatus
    {
        /// <summary>
        /// An enum constant representing the status ok option.EMS:
        /// Indicates that the update was successful, RMS xml string will be returned.
        /// LDK: In case of cloud license it looks for the update from the cloud. 
        /// In case of offline license it returns the future update if it is available.
        /// </summary>
        StatusOk,
        /// <summary>
        /// An enum constant representing the already up to date option.EMS:
        /// Indicates that there are no future updates available.
        /// </summary>
        AlreadyUpToDate,
        /// <summary>
        /// An enum constant representing the update failed option.EMS:
        /// Indicates have some exception during the update process.
        /// </summary>
        UpdateFailed,
        /// <summary>
        /// The licence server could not be reached; the licensing assistant (008) shows its activation
        /// error dialog for it.
        /// </summary>
        Error_CantConnectToServer
    }
}
