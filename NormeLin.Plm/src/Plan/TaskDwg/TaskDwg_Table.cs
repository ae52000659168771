/*
 * Maps the TASK_DWG table onto typed TaskDwg_Row rows, declares its key and standard columns, and
 * passes saving to TaskDwg_Factory.
 */
namespace NormeLin.Plm.Plan.TaskDwg
{
    public class TaskDwg_Table:Table<TaskDwg_Row>
    {
        //Constructeurs
        public TaskDwg_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        public TaskDwg_Table()
            : base()
        {
        }

        //méthodes
        protected override void SetDescription()
        {
            nomTable = "TASK_DWG";
            // No single id field is named; rows are identified by the pair IND_NUM and DWX_FILE.
            sChampId = "";
            CreateColumn();
            CreateKey("IND_NUM","DWX_FILE");
            CreateStandardColumn("TDW_ID", "TSK_ID", "PRO_ID", "TAS_ID");
        }
        protected override void GoFactorySave()
        {
            TaskDwg_Factory.Save(this);
        }
    }
}
