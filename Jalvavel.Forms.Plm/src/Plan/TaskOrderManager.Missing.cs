// TaskOrderManager (in no part), written from its caller BasePlanningManager, which sorts a planning project's tasks over
// the task and link tables once they are built: no piece shows the order it sorts by, so SortTask throws.
using System;
using NormeLin.Plm.Plan.Task;
using NormeLin.Plm.Plan.TaskLink;

namespace Jalvavel.Forms.Plm.Plan
{
    internal sealed class TaskOrderManager : IDisposable
    {
        private readonly Task_Table _taskTable;
        private readonly TaskLink_Table _taskLinkTable;

        public TaskOrderManager(Task_Table taskTable, TaskLink_Table taskLinkTable)
        {
            _taskTable = taskTable;
            _taskLinkTable = taskLinkTable;
        }

        public void SortTask()
        {
            throw new NotImplementedException("TaskOrderManager.SortTask: no piece shows the order the tasks are sorted by");
        }

        public void Dispose()
        {
        }
    }
}
