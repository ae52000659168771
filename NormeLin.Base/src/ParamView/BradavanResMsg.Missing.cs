namespace _TSC.global.global.global
{
    /// <summary>
    /// Written here: no part held it. The names ParamView_Factory gives its first view (company 0, shown beside the
    /// companies' own views), whose resource did not come with the commit: each its own name in words (chosen).
    /// </summary>
    internal static class BradavanResMsg
    {
        internal static string GlobalCurrentConnection => "Global (current connection)";
        internal static string GlobalDefaultValue => "Global (default value)";
    }
}
