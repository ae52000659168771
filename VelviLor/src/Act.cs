namespace VelviLor
{
    /// <summary>
    /// The licensing messages and log actions that the Feedback service (045) writes. No part holds their texts,
    /// so each is its own name (chosen).
    /// </summary>
    internal static class Act
    {
        internal const string SERVICE_ERROR_LICENSING = "SERVICE_ERROR_LICENSING";

        internal const string NOTICE_PROTECTION_INITIALIZED = "NOTICE_PROTECTION_INITIALIZED";

        internal const string NOTICE_PATH_NOT_EXIST = "NOTICE_PATH_NOT_EXIST";

        internal const string ERROR_GLOBAL = "ERROR_GLOBAL";

        internal const string ERROR_SENTINEL = "ERROR_SENTINEL";

        internal const string ACTION_RESET = "ACTION_RESET";
    }
}
