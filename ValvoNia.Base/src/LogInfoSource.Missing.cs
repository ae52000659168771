namespace ValvoNia.Base
{
    /// <summary>
    /// The log module names of another version that Jalvavel.Forms' UpdateHelper (120) passes to Log.WriteLog as its
    /// module; only the one it names, given as its own name (as the same file's other calls name theirs).
    /// </summary>
    public static class LogInfoSource
    {
        public const string VersionManagement = "VersionManagement";
    }
}
