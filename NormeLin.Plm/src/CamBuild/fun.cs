namespace NormeLin.Plm.Resource
{
    /// <summary>
    /// Column and header names that CamBuilder.PrintDr reads from the export rows and writes as CAM job header names. Nothing in the
    /// tree shows their text: each is named after itself (chosen).
    /// </summary>
    internal static class fun
    {
        public const string _41 = "_41";
        public const string _42 = "_42";
        public const string _43 = "_43";
        public const string _44 = "_44";
        public const string _45 = "_45";
        public const string _46 = "_46";
        public const string _47 = "_47";
        public const string _48 = "_48";
        public const string _52 = "_52";
        public const string _53 = "_53";
        public const string _55 = "_55";
        public const string _56 = "_56";
        public const string _58 = "_58";
        public const string _59 = "_59";
        public const string _60 = "_60";
        public const string _62 = "_62";
        public const string _63 = "_63";
        public const string _64 = "_64";
        public const string _65 = "_65";
        public const string _66 = "_66";
        public const string _67 = "_67";
        public const string _68 = "_68";
        public const string _69 = "_69";
        public const string _70 = "_70";
    }
}
