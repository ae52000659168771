// Written from its caller (053's resource calendar, which heads each task appointment "<task code> <bank code> : <name>"):
// the task item's task and bank code columns, each read under its own name (chosen), as the row's other columns.
namespace NormeLin.Plm.Plan.TaskItem
{
  public partial class TaskItem_Row
  {
    public object TIT_CODE { get { return this["TIT_CODE"]; } set { this["TIT_CODE"] = value; } }

    public object BAN_CODE { get { return this["BAN_CODE"]; } set { this["BAN_CODE"] = value; } }
  }
}
