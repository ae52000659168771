namespace ValvoNia.Base
{
    /// <summary>
    /// Names of the software settings in the user configuration file (SpConfiguration) that the
    /// licensing reads and writes. The commit does not hold their original values: each value is
    /// its own name.
    /// </summary>
    public static class SP_CFG_BASE
    {
        /// <summary>
        /// The software configuration chosen on this machine.
        /// </summary>
        public const string SOFTWARE_CONFIGURATION = "SOFTWARE_CONFIGURATION";

        /// <summary>
        /// The licence server ("local" or a server name) of the software configuration.
        /// </summary>
        public const string SOFTWARE_CONFIG_SERVER_KEY = "SOFTWARE_CONFIG_SERVER_KEY";
    }
}
