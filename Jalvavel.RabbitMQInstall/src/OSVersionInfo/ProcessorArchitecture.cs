namespace Jalvavel.RabbitMQInstall.OSVersionInfo
{
    /// <summary>
    /// Enum ProcessorArchitecture
    /// </summary>
    public enum ProcessorArchitecture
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
        /// The x64
        /// </summary>
        X64,
        /// <summary>
        /// The itanium64
        /// </summary>
        Itanium64,
    }
}
