// Stand-in for Microsoft.Owin.Logging.LoggerExtensions (Microsoft.Owin, not served): the one extension the
// back ends' test controllers call; it writes through the logger's WriteCore, as Katana's does.
using System.Diagnostics;

namespace Microsoft.Owin.Logging
{
    public static class LoggerExtensions
    {
        public static void WriteInformation(this ILogger logger, string message)
        {
            logger.WriteCore(TraceEventType.Information, 0, message, null, (state, ex) => (string)state);
        }
    }
}
