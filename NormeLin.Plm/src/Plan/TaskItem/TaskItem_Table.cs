/*
 * Gives the TASK_ITEM rows an in-memory table layout, with TSK_PID as the key. Saving goes through
 * TaskItem_Factory. When the base class builds insert and update commands, the begin and end date
 * parameters are switched to DateTime2. A separate progress-state DataTable can ride along with
 * the table without being one of its columns.
 */
using NormeLin.Plm.Production;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Plm.Plan.TaskItem
{
    public class TaskItem_Table : Table<TaskItem_Row>
    {
        /// <summary>
        /// Held apart from the row columns declared in SetDescription and reached only through
        /// ProgressStateDataTable, which reads and replaces it with no copying or checks.
        /// </summary>
        private DataTable _dtProgressState;
        public DataTable ProgressStateDataTable
        {
            get { return _dtProgressState; }
            set { _dtProgressState = value; }
        }
        /// <summary>
        /// A public string constant whose value is the same text as its name.
        /// </summary>
        public const string FK_TASK_ITEM_IT_RSC = "FK_TASK_ITEM_IT_RSC";

        public TaskItem_Table(SP_DataTable dt) : base(dt)
        { }

        public TaskItem_Table() : base()
        { }

        /// <summary>
        /// Declares the column layout the base Table class works with: the table name, the id
        /// field, each typed column, the standard columns and the key.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable =  "TASK_ITEM";
            // The id field is the same single column that CreateKey below makes the key, so id
            // lookups and key lookups agree.
            sChampId =  "TSK_PID";

            // Each type is passed as its CLR type name string, so the spelling must match exactly,
            // such as "System.Int32" or "System.Double".
            CreateColumn( "TSK_PID",  "System.Int32");
            CreateColumn( "TPL_PID",  "System.Int32");
            CreateColumn( "PSE_PID",  "System.Int32");
            CreateColumn( "TSK_LABEL",  "System.String");
            CreateColumn( "TSK_BEGIN",  "System.DateTime");
            CreateColumn( "TSK_END",  "System.DateTime");
            CreateColumn( "TSK_PROGRESS",  "System.Double");
            CreateColumn( "TSK_PROGRESS_STATE",  "System.String");
            CreateColumn( "TSK_DURATION",  "System.Int32");
            CreateColumn( "PSE_SNID",  "System.Int32");
            CreateColumn( "TAL_PSLINKMODE",  "System.String");
            CreateColumn( "TAL_CSLINKMODE",  "System.String");
            CreateColumn( "TSK_PSLAG",  "System.Int32");
            CreateColumn( "TSK_CSLAG",  "System.Int32");
            CreateColumn( "TSK_GROUP_TYPE",  "System.Int32");
            CreateColumn( "TSK_GROUP_ID",  "System.Int32");
            CreateColumn( "TSK_GROUP_VAL",  "System.String");
            CreateColumn( "TSK_CONSTRAINT",  "System.Int32");
            CreateColumn( "TSK_DEADLINE",  "System.DateTime");
            CreateColumn( "TSK_GROUP_RANK",  "System.Int32");
            CreateColumn( "TSK_IMPULSE",  "System.Int32");
            CreateColumn( "TSK_ILVL",  "System.Int32");
            CreateColumn( "TSK_CRITICAL",  "System.Int32");
            CreateColumn( "TSK_SOURCE",  "System.String");
            CreateColumn( "TSK_WEIGHT",  "System.Int32");
            CreateColumn( "TSK_BASELINE",  "System.Int32");
            CreateColumn( "TSK_BO_AFFECT",  "System.Int32");
            CreateColumn( "TSK_METHOD",  "System.String");
            CreateColumn( "TSK_MILESTONE",  "System.Int32");
            CreateColumn( "FSR_PID",  "System.Int32");
            CreateColumn( "TSK_FSR_AUTO",  "System.Int32");
            CreateColumn( "TSK_FSR_TYPE",  "System.Int32");
            CreateColumn( "TSK_PROD_AMOUNT",  "System.Double");
            CreateColumn( "TSK_PROD_REF",  "System.Int32");
            CreateColumn( "TSK_PROD_FIELD",  "System.String");
            CreateColumn( "TSK_PROD_TYPE",  "System.Int32");
            CreateColumn( "PSE_OLD_SID",  "System.Int32");
            CreateColumn("USR_DISP", "System.String");
            // Called after all task-specific columns, so the standard columns come after them in
            // the layout.
            CreateStandardColumn();

            CreateKey(new string[]{"TSK_PID"});
        }

        /// <summary>
        /// The base class calls this to persist the table, and it hands the whole table to
        /// TaskItem_Factory.Save.
        /// </summary>
        protected override void GoFactorySave()
        {
           TaskItem_Factory.Save(this);
        }

        /// <summary>
        /// Switches the date parameters to DateTime2 so the time keeps full precision instead of
        /// being rounded to the coarser DateTime type.
        /// </summary>
        protected override System.Data.Common.DbCommand BuildUpdateCommand(SP_DataRow row)
        {
            var dbc = base.BuildUpdateCommand(row);
            // When the base class returns no command, null is passed back unchanged and no
            // parameter is touched.
            if (dbc != null)
            {                
                // Each parameter is changed only if the base command actually contains it, so a
                // command built without one of the date columns is left as it is.
                if(dbc.Parameters.Contains("@TSK_BEGIN"))
                    dbc.Parameters["@TSK_BEGIN"].DbType = DbType.DateTime2;
                if (dbc.Parameters.Contains("@TSK_END"))
                    dbc.Parameters["@TSK_END"].DbType = DbType.DateTime2;
            }
            return dbc;
        }
        /// <summary>
        /// An insert sets the same date parameters to DateTime2. This assumes the base class
        /// always returns a command here.
        /// </summary>
        protected override System.Data.Common.DbCommand BuildInsertCommand(SP_DataRow row)
        {
            var dbc = base.BuildInsertCommand(row);
            if (dbc.Parameters.Contains("@TSK_BEGIN"))
                dbc.Parameters["@TSK_BEGIN"].DbType = DbType.DateTime2;
            if (dbc.Parameters.Contains("@TSK_END"))
                dbc.Parameters["@TSK_END"].DbType = DbType.DateTime2;
            return dbc;
        }
    }
}
