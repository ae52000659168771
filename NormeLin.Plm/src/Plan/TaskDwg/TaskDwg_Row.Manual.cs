/*
 * Wraps one TASK_DWG row and exposes its TSK_ID and DWG_ID columns as untyped values through the
 * base Row indexer.
 */
namespace NormeLin.Plm.Plan.TaskDwg
{
    public class TaskDwg_Row : Row
    {
        #region Constructor
        public TaskDwg_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public TaskDwg_Row(System.Data.DataTable dt) : base(dt) { }
        #endregion Constructor

        #region Field access properties
        public object TSK_ID { get => base["TSK_ID"]; set => base["TSK_ID"] = value; }
        public object DWG_ID { get => base["DWG_ID"]; set => base["DWG_ID"] = value; }
        #endregion Field access properties

        /// <summary>
        /// Sets no values, so this class adds no defaults for new rows.
        /// </summary>
        public override void SetDefaultValue()
        {

        }
    }
}
