namespace Jalvavel.SolrozoCam.Wrapper
{
    /// <summary>
    /// Registry names and implementation file-name pieces that SolrozoCamManager reads as Constants.X; no part holds this class.
    /// Values are chosen from the code around them (noted on each).
    /// </summary>
    internal static class Constants
    {
        // The engine's key under the local machine hive; GetRegSolrozoCAM reads its "Path" value (chosen).
        public const string RegistryPathSolrozoCamSetting = @"SOFTWARE\Solrozo\SolrozoCAM";
        // The lookup keys GetRegSolrozoCAM fills: "CurrentVersion" and "Path" (shown there).
        public const string RegistrySolrozoCamVersion = "CurrentVersion";
        public const string RegistrySolrozoCamPath = "Path";
        // The implementation file is AssemblyStart + "V" + version text without dots + "." + fix + AssemblyEnd, which gives
        // the implementation parts' assembly names, e.g. Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation.dll.
        public const string AssemblyStart = "Jalvavel.SolrozoCam.Wrapper.";
        public const string AssemblyVersionStart = "V";
        public const string SeparatorToken = ".";
        public const string SeparatorDetail = ".";
        public const string AssemblyEnd = ".Implementation.dll";
    }
}
