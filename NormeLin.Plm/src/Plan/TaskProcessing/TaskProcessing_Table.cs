/*
 * Describes the typed table of TaskProcessing_Row rows, with a composite TSK_ID and PCS_ID key
 * plus standard columns, and passes saving to TaskProcessing_Factory.
 */
namespace NormeLin.Plm.Plan.TaskProcessing
{
    public class TaskProcessing_Table:Table<TaskProcessing_Row>
    {
        //Constructeurs
        public TaskProcessing_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        public TaskProcessing_Table()
            : base()
        {
        }

        //méthodes
        protected override void SetDescription()
        {
            nomTable = "TaskProcessing";
            sChampId = "";
            CreateColumn();
            CreateKey("TSK_ID", "PCS_ID");
            CreateStandardColumn("PGR_ID", "PLP_ID");
        }
        protected override void GoFactorySave()
        {
            // Uses the factory's shared adapter, meaning the adapter from the most recent factory
            // load.
            TaskProcessing_Factory.Save(this);
        }
    }
}
