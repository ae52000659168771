/*
 * Wraps one task-link DataRow, giving its two task ids, link mode and lag as properties, with a
 * default lag of 0.
 */
using System.Data;

namespace NormeLin.Plm.Plan.TaskLink
{
    public class TaskLink_Row : Row
    {

        /// <summary>
        /// Each property reads and writes the underlying column by name as object, so callers cast
        /// the value themselves.
        /// </summary>
        public object TSK_PID
        {
            get { return this["TSK_PID"]; }
            set { this["TSK_PID"] = value; }
        }

        public object TSK_NID
        {
            get { return this["TSK_NID"]; }
            set { this["TSK_NID"] = value; }
        }

        public object TAL_LNK_MOD
        {
            get { return this["TAL_LNK_MOD"]; }
            set { this["TAL_LNK_MOD"] = value; }
        }

        public object TAL_PRED_LAG
        {
            get { return this["TAL_PRED_LAG"]; }
            set { this["TAL_PRED_LAG"] = value; }
        }

        public TaskLink_Row(DataRow dtRow) : base(dtRow)
        { }

        public TaskLink_Row(DataTable dt):base(dt)
        { }

        /// <summary>
        /// Only the lag gets a default, 0. The task ids and link mode stay unset until the caller
        /// assigns them.
        /// </summary>
        public override void SetDefaultValue()
        {
            TAL_PRED_LAG = 0;
        }
    }
}
