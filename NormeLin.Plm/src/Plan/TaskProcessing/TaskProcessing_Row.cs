/*
 * Typed row for a link between TSK_ID and PCS_ID, exposed as untyped column accessors; new rows
 * get no default values.
 */
using System.Data;

namespace NormeLin.Plm.Plan.TaskProcessing
{
    public class TaskProcessing_Row:Row
    {
        public object TSK_ID { get { return this["TSK_ID"]; } set { this["TSK_ID"] = value; } }
        public object PCS_ID { get { return this["PCS_ID"]; } set { this["PCS_ID"] = value; } }
        public TaskProcessing_Row(DataRow dtRow) : base(dtRow) { }
        public TaskProcessing_Row(DataTable dt) : base(dt) { }

        public override void SetDefaultValue()
        {
        }


    }
}
