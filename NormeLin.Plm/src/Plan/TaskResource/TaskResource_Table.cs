/*
 * Binds the typed task-resource table to PriroBex_Tsk_Rsc_L. Its description fixes the columns and
 * key, and saving is passed on to TaskResource_Factory.
 */
namespace NormeLin.Plm.Plan.TaskResource
{
    public class TaskResource_Table : Table<TaskResource_Row>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dt">Le champ DataTable.</param>
        public TaskResource_Table(SP_DataTable dt)
        : base(dt)
        {}

        /// <summary>
        /// Constructor.
        /// </summary>
        public TaskResource_Table() : base()
        {}

        /// <summary>
        /// Set the description of the table.
        /// </summary>
        protected override void SetDescription()
        {
            this.nomTable = "PriroBex_Tsk_Rsc_L";
			
            this.sChampId = "TSK_ID";
			
            this.CreateColumn();

            this.CreateStandardColumn(new string[] { "RSC_ID"  ,"RSC_TYP"  ,"LEVEL_ID"  ,"ASSIGN_COEF" });
            // The key on TSK_ID and RSC_ID lets a task hold several resources, but each resource
            // only once.
            this.CreateKey(new string[] { "TSK_ID"  ,"RSC_ID" });
        }

        protected override void GoFactorySave()
        {
            TaskResource_Factory.Save(this);
        }
    }
}
