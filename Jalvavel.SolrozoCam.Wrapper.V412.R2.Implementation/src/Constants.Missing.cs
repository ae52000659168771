namespace Jalvavel.SolrozoCam.Wrapper.V412.R2
{
    /// <summary>
    /// The sections of the engine's configuration file that SolrozoCamIniFile checks (no piece of 4.1.2 R2 holds this class):
    /// the common custom section and this install's custom section. No part gives their names: chosen.
    /// </summary>
    internal static class Constants
    {
        public const string WP_COMMON_CUSTOM_CONFIG_SECTION = "COMMON_CUSTOM_CONFIG";

        public const string WP_CUSTOM_CONFIG_SECTION = "CUSTOM_CONFIG";
    }
}
