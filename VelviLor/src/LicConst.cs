namespace VelviLor
{
    internal static class LicConst
    {
        /// <summary>
        /// A licence whose vendor information holds this text (upper case) is a debug licence.
        /// </summary>
        internal const string DEBUG_LICENSE_MARKER = "DEBUG";
    }
}
