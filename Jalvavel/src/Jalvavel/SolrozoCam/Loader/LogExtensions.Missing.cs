using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.SolrozoCam.Loader
{
    /// <summary>
    /// The debug trace SolrozoCamRemoting writes its steps with ("...".LogDebug()), through ValvoNia.Base's log.
    /// </summary>
    internal static class LogExtensions
    {
        public static void LogDebug(this string message)
        {
            Log.WriteLog(LogEventType.Debug, message, "", "");
        }
    }
}
