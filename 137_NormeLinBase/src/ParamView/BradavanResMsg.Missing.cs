using System;

namespace _TSC.global.global.global
{
    /// <summary>
    /// Written here: no part held it. The message texts ParamView_Factory names its first view with;
    /// the resource did not come with the commit: reading a text throws.
    /// </summary>
    internal static class BradavanResMsg
    {
        internal static string GlobalCurrentConnection => throw new NotSupportedException("BradavanResMsg.GlobalCurrentConnection: its body did not come with the commit");
        internal static string GlobalDefaultValue => throw new NotSupportedException("BradavanResMsg.GlobalDefaultValue: its body did not come with the commit");
    }
}
