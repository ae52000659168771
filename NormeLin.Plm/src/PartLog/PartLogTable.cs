/*
 * Describes the PART_LOG table and loads and saves its rows. PartLog_Table declares the columns, a
 * four-column key and a standard deletion column, and routes its own save to PartLog_Factory.Save.
 * The factory fills tables through the PLM connection: empty from PART_LOG, by part through
 * PART_LOG_V, or by project through PART_LOG_V2. It keeps the data adapter from the last such load
 * in one static field. Save writes a table back through that adapter and clears the table's
 * drawing-mode flag before writing, so it should follow the load that produced the table.
 */
using System;
using System.Linq;
using System.Data.Common;
using NormeLin;
using System.Xml.Serialization;
using ValvoNia.Base;

namespace NormeLin.Plm.PartLog
{
    public class PartLog_Table : Table<PartLog_Row>
    {
        /// <summary>
        /// The constants repeat the literal names used in SetDescription and the queries, so
        /// renaming a column means changing both places.
        /// </summary>
        internal const string tableName = "PART_LOG";

        internal const string colId = "PLG_ID";

		internal const string colIdx = "PLG_IDX";

		internal const string colTrigger= "PLG_TRG";

		internal const string colTriggeringStep = "PLG_TRG_STEP";

		internal const string colTriggeringUserAction = "PLG_TRG_USER_ACTION";

		internal const string colTriggeringUserComment = "PLG_TRG_USER_COMMENT";

		internal const string colTriggeringUser = "PLG_TRG_USER";

		internal const string colSourceStatus = "PLG_SRC_STATUS";

		internal const string colNewStatus = "PLG_NEW_STATUS";

		internal const string colChangeType = "PLG_TYP_CHANGE";

		internal const string colChanges = "PLG_CHANGES";


        /// <summary>
        /// Set only by EnterDrawingMode and cleared by ExitDrawingMode, which Save calls before
        /// writing.
        /// </summary>
        internal bool IsDrawingModeEnabled { get; private set; }


        public PartLog_Table()
            : base()
        {    }

        public PartLog_Table(SP_DataTable dt): base(dt)
        {}
        protected override void SetDescription()
        {

            nomTable = "PART_LOG";

            base.CreateColumn(
                "PLG_ID", "PLG_IDX", "PLG_TRG", "PLG_TRG_STEP", 
                "PLG_TRG_USER_ACTION", "PLG_TRG_USER_COMMENT", "PLG_TRG_USER", 
                "PLG_SRC_STATUS", "PLG_NEW_STATUS", "PLG_TYP_CHANGE", "PLG_CHANGES");


            this.sChampId="PLG_ID";

            // A log entry is identified by id, index, trigger and trigger step together, so two
            // rows may share PLG_ID as long as one of the other three differs.
            base.CreateKey("PLG_ID", "PLG_IDX", "PLG_TRG", "PLG_TRG_STEP");

            base.CreateStandardColumn("PLG_DELETED");


        }
            
        
        protected override void GoFactorySave()
        {
            PartLog_Factory.Save(this);
        }

        public void EnterDrawingMode()
        {
            this.IsDrawingModeEnabled = true;
        }
        internal void ExitDrawingMode()
        {
            this.IsDrawingModeEnabled = false;
        }
    }

    

    public static class PartLog_Factory
    {
        /// <summary>
        /// Shared by all loads: each Get call replaces it, and Save uses whatever the latest call
        /// left, so loading a second table before saving the first makes the first save go through
        /// the second query's adapter.
        /// </summary>
        static private DbDataAdapter dataAdapter;


        public static PartLog_Table GetEmpty()
        {
            string sOrd = "";
            DbCommand cmd = default(DbCommand);
            SP_DataTable dt = default(SP_DataTable);


            sOrd = "select * from PART_LOG ";
            cmd = ConnexionManager.PlmMain.GetCommand(sOrd);
            dataAdapter = ConnexionManager.Plm(false).GetSPTableEtDataAdapter(cmd, ref dt);
            PartLog_Table oBU = new PartLog_Table(dt);

            return oBU;

        }


        /// <summary>
        /// Loads the log of one part through PART_LOG_V.
        /// </summary>
        public static PartLog_Table GetPartLog(int pceId)
        {
            string sOrd = "";
            DbCommand cmd = default(DbCommand);
            SP_DataTable dt = default(SP_DataTable);


            sOrd = "Select * from PART_LOG_V(:PCE_ID)";
            cmd = ConnexionManager.PlmMain.GetCommand(sOrd);
            ConnexionManager.Default.AddIntParameter(cmd, "PCE_ID", pceId);
            dataAdapter = ConnexionManager.Plm(false).GetSPTableEtDataAdapter(cmd, ref dt);
            PartLog_Table oBU = new PartLog_Table(dt);

            return oBU;

        }

        public static PartLog_Table GetProjectPartLog(int comId)
        {
            string sOrd = "";
            DbCommand cmd = default(DbCommand);
            SP_DataTable dt = default(SP_DataTable);


            sOrd = "Select * from PART_LOG_V2(:COM_ID)";
            cmd = ConnexionManager.PlmMain.GetCommand(sOrd);
            ConnexionManager.Default.AddIntParameter(cmd, "COM_ID", comId);
            dataAdapter = ConnexionManager.Plm(false).GetSPTableEtDataAdapter(cmd, ref dt);
            PartLog_Table oBU = new PartLog_Table(dt);

            return oBU;

        }

        static public void Save(PartLog_Table partLogTable)
        {
            // With no connection object the table cannot be written, and the call throws instead
            // of doing nothing.
            if (partLogTable.ConnectionObject != null)
            {
                partLogTable.ExitDrawingMode();
                partLogTable.ConnectionObject.SaveTable(dataAdapter, partLogTable);

            }
            else
            {
                throw new NotImplementedException("shouldn't save the table in the current configuration");
            }
        }

    }

}
