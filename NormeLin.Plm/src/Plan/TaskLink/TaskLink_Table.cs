/*
 * Declares the in-memory layout of task links: two task ids, a link mode, a lag and the standard
 * columns, keyed on the pair of ids. Saving is delegated to TaskLink_Factory.Save.
 */
using NormeLin.Plm.Production;
using System;
using System.Data.Common;

namespace NormeLin.Plm.Plan.TaskLink
{
    public class TaskLink_Table : Table<TaskLink_Row>
    {
        public TaskLink_Table(SP_DataTable dt) : base(dt)
        { }

        public TaskLink_Table() : base()
        { }

        protected override void SetDescription()
        {
            nomTable =  "TaskLink";
            sChampId =  "TSK_PID";

            CreateColumn( "TSK_PID",  "System.Int32");
            CreateColumn( "TSK_NID",  "System.Int32");
            CreateColumn( "TAL_LNK_MOD",  "System.String");
            CreateColumn( "TAL_PRED_LAG",  "System.Int32");
            CreateStandardColumn();

            // The key is the ordered pair, so a task can appear as TSK_PID in many rows, but the
            // pair (TSK_PID, TSK_NID) identifies a single link.
            CreateKey(new string[]{"TSK_PID","TSK_NID"});
        }

        /// <summary>
        /// Delegates to TaskLink_Factory.Save, which uses the factory's most recently stored
        /// adapter.
        /// </summary>
        protected override void GoFactorySave()
        {
           TaskLink_Factory.Save(this);
        }
    }
}
