namespace QSP
{
    /// <summary>
    ///     The texts and keys of another version that ConfigurationParamsReader reads (LocalTrad.*). No part holds
    ///     them: the key (a fragment of parameter names) is named after itself (chosen); the label text did not come
    ///     with the commit: its name in words (chosen).
    /// </summary>
    internal static class LocalTrad
    {
        public const string Param_DirDfltPathModify = "Param_DirDfltPathModify"; // chosen

        public static string Param_label_Identifier => "Configuration parameters";
    }
}
