// LogStreams: the log stream names the plate nesting manager (FormPlateNestingManager.TimeEmulation) writes its launcher traces under.
// In no part; written from its callers: the one stream it names, under its own name (chosen).
namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class LogStreams
    {
        public const string DEBUG = "DEBUG";
    }
}
