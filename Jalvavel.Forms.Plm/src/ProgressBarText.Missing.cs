// Progress texts' translation keys of the bench reading (another version's ProgressBarText, in no part), written from
// their caller (FormSupervisorManager.ReadFileTask, which reports them and hands them to Traduction.TradWord): each its own name (chosen).
namespace Jalvavel.Forms.Plm
{
    internal static class ProgressBarText
    {
        public const string WaitReadConfiguration = "WaitReadConfiguration";
        public const string ReadingConfigurationBench = "ReadingConfigurationBench";
    }
}
