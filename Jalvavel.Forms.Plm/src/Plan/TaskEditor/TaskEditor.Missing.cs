// The task editor control of the plan screens (FormPlanBase.Designer's taskEditor, in no part), written from its callers
// (FormPlanBaseManager): it holds the planning project and its task table as the task viewer beside it does; opening
// a task's edit form throws, as no piece shows how the editor's form is set up from a task row alone.
using System;
using ValvoNia.UI;
using NormeLin.Plm.Plan.PlanningProject;
using NormeLin.Plm.Plan.Task;

namespace Jalvavel.Forms.Plm.Plan.TaskEditor
{
    public class TaskEditor : SpUserControl
    {
        public PlanningProject_Row PlanningProjectRow { get; private set; }

        public Task_Table TaskTable { get; private set; }

        public void LoadPlanningProject(PlanningProject_Row planningProjectRow, Task_Table taskTable)
        {
            PlanningProjectRow = planningProjectRow;
            TaskTable = taskTable;
        }

        public void ShowEditForm(Task_Row row)
        {
            throw new NotImplementedException("TaskEditor.ShowEditForm: no piece shows how the task's edit form is opened from its row");
        }
    }
}
