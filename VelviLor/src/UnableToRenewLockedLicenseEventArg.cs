namespace VelviLor
{
    /// <summary>
    /// Read only event args that represent the failed attempt to lock a feature.
    /// </summary>
    public class UnableToRenewLockedLicenseEventArg
    {
        /// <summary>
        /// Despite the read-only summary, RetryCount has a public setter.
        /// </summary>
        public int RetryCount { get; set; }
    }
}
