namespace Jalvavel.RabbitMQInstall.OSVersionInfo
{
    /// <summary>
    /// Enum SoftwareArchitecture
    /// </summary>
    public enum SoftwareArchitecture
    {
        /// <summary>
        /// The unknown
        /// </summary>
        Unknown,
        /// <summary>
        /// The x86
        /// </summary>
        X86,
        /// <summary>
        /// The X64
        /// </summary>
        X64
    }
}
