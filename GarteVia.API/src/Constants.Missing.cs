namespace GarteVia.API
{
    /// <summary>
    /// Names the test routes use that no piece of this version holds.
    /// </summary>
    internal static class Constants
    {
        /// <summary>The role a background task reports under when no signed-in contributor started it (value chosen: its name).</summary>
        internal const string SYSTEMUSERROLE = "SYSTEM";
    }
}
