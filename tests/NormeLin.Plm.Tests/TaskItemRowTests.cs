using System.Data;
using NormeLin.Plm.Plan.TaskItem;
using ValvoNia.Base.Data;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class TaskItemRowTests
    {
        private static TaskItem_Row NewRow(bool planLocked)
        {
            var table = new DataTable("TASK_ITEM");
            table.Columns.Add("TSI_ID", typeof(int));
            table.Columns.Add("PLP_LOCK", typeof(bool));
            DataRow dataRow = table.Rows.Add(1, planLocked);
            return new TaskItem_Row(dataRow);
        }

        [Fact]
        public void A_task_item_can_be_deleted_only_while_its_plan_is_unlocked()
        {
            Assert.True(((IReadOnlyPropertyObject)NewRow(false)).CanDeleteObject());
            Assert.False(((IReadOnlyPropertyObject)NewRow(true)).CanDeleteObject());
        }
    }
}
