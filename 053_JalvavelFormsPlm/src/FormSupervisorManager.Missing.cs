// Members of the supervisor's manager (FormSupervisorManager) that its pieces call and no piece holds, written from their
// callers: the bookmark grid's lock row (the row whose cells carry a lock file path; a right-click elsewhere offers no
// unlock menu) and the workstation refresh, which the bookmark timer and the opening start: the refresh button is
// disabled while it runs (StartRefresh) and OnRefreshCompleted, its continuation, enables it again.
using System.Threading;
using System.Threading.Tasks;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormSupervisorManager
    {
        /// <summary>The index of the bookmark grid's row whose cells hold the lock file paths (set when the rows are built).</summary>
        private int bci = -1;

        /// <summary>The refresh pass stops between workstations once cancelled; nothing in the pieces cancels it.</summary>
        private CancellationToken refreshCancellationToken;

        /// <summary>Reads the workstations' supervisor data in the background, the refresh button disabled until it ends.</summary>
        private void bgc()
        {
            StartRefresh();
            Task.Run(new System.Action(RefreshMonitorWorksataion), refreshCancellationToken).ContinueWith(OnRefreshCompleted);
        }
    }
}
