// The supervisor's workload grid (the form's supervisorGridControl1), whose type no part holds: written from its two
// callers in FormSupervisorManager (.ReadFileTask): once no workstation stays bookmarked it removes the bookmark (without the
// workload view) or closes all its tasks (with it). No piece shows what the grid holds: both throw.
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    public class SupervisorGridControl : UserControl
    {
        public void RemoveBookMark()
        {
            throw new NotImplementedException("SupervisorGridControl.RemoveBookMark: no piece shows the grid's bookmark");
        }

        public void CloseAllTask()
        {
            throw new NotImplementedException("SupervisorGridControl.CloseAllTask: no piece shows the grid's tasks");
        }
    }
}
