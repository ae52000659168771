/*
 * Holds the process options: AdvancedLogs is false by default, cannot change after construction
 * and decides whether extra detail is logged.
 */
namespace Jalvavel.Processes.Plm.Macro
{
    public class InitializeMacrosFromWorkstationsProcessArgs
    {
        #region Members

        private bool advancedLogs;

        #endregion

        #region Ctor

        public InitializeMacrosFromWorkstationsProcessArgs(bool advancedLogs = false)
        {
            this.advancedLogs = advancedLogs;
        }

        #endregion

        #region Props

        public bool AdvancedLogs { get => advancedLogs; }

        #endregion
    }
}
