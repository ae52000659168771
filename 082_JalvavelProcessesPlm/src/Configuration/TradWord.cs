namespace Jalvavel.Processes.Plm.Configuration
{
    using System;

    /// <summary>
    ///     The status texts of another version (ValvoNia.Base.Traduction.TradWord.*, a class there, a method here) that
    ///     ConfigurationParamsReader shows. No part holds them: they throw NotSupportedException when read.
    /// </summary>
    internal static class TradWord
    {
        public static string CONFIG_PARAMS => throw new NotSupportedException("TradWord.CONFIG_PARAMS: its text did not come with the commit");

        public static string DONE => throw new NotSupportedException("TradWord.DONE: its text did not come with the commit");
    }
}
