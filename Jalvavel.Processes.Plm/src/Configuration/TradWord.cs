namespace Jalvavel.Processes.Plm.Configuration
{
    /// <summary>
    ///     The status texts of another version (ValvoNia.Base.Traduction.TradWord.*, a class there, a method here) that
    ///     ConfigurationParamsReader shows. No part holds them: each its own name in words (chosen).
    /// </summary>
    internal static class TradWord
    {
        public static string CONFIG_PARAMS => "Reading the configuration parameters";

        public static string DONE => "Done";
    }
}
