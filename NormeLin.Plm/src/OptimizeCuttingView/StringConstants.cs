namespace NormeLin.Plm.OptimizeCuttingView
{
    /// <summary>
    /// Haunch macro names and parameter names that OptimizeCuttingItem compares and reads; nothing in the tree shows
    /// their values, so each is named after itself (chosen).
    /// </summary>
    internal static class StringConstants
    {
        public const string HaunchCompMac = "HaunchCompMac"; // chosen
        public const string HaunchGussetMac = "HaunchGussetMac"; // chosen
        public const string HaunchFlangeWebMac = "HaunchFlangeWebMac"; // chosen
        public const string HAUNCH_H = "HAUNCH_H"; // chosen
        public const string HAUNCH_H1 = "HAUNCH_H1"; // chosen
    }
}
