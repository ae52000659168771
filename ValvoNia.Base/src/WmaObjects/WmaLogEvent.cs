using ValvoNia.Base.Enums;

namespace ValvoNia.Base.WmaObjects
{
    /// <summary>
    /// The log kinds of the backup process (156's BackupToSteelProcess) under their other-version names, as the log kinds
    /// ApplicationProcess.OnLog takes. The class did not come with the commit.
    /// </summary>
    public static class WmaLogEvent
    {
        public const LogEventType EVENT_PROCESS = LogEventType.Information;
        public const LogEventType EVENT_WARNING = LogEventType.Warning;
        public const LogEventType EVENT_ERROR = LogEventType.Error;
    }
}
