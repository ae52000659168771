/*
 * Load state of a macro file reference; NoDataLoaded is 0, the default.
 */
namespace Jalvavel.Processes.Plm.Macro
{
    public enum MacroFileReferenceState
    {
        NoDataLoaded,
        WaitingManualParsingExecution,
        Ok,
        Error
    }
}
