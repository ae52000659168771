/*
 * Two small event-argument classes, each wrapping one object given to its constructor and exposed
 * read-only under the name Task. TaskEventArgs carries a DlhSoft task, and
 * NetworkDiagramItemEventArgs carries a PERT network-diagram item.
 */
using System;
using System.Threading.Tasks;

namespace ElnoRa.Data.Alridex.Plan
{
    public class TaskEventArgs:EventArgs
    {
        public DlhSoft.Windows.Data.Task Task { get { return mTask; } }
        private DlhSoft.Windows.Data.Task mTask;

        public TaskEventArgs(DlhSoft.Windows.Data.Task task)
        {
            mTask = task;
        }
    }

    public class NetworkDiagramItemEventArgs:EventArgs
    {
        public DlhSoft.Windows.Controls.Pert.NetworkDiagramItem Task { get { return mTask; } }
        private DlhSoft.Windows.Controls.Pert.NetworkDiagramItem mTask;

        public NetworkDiagramItemEventArgs(DlhSoft.Windows.Controls.Pert.NetworkDiagramItem task)
        {
            mTask = task;
        }
    }
}
