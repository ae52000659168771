/*
 * Reads and deletes the status history rows of nestings. Each row comes with its status label in
 * the current language and the name of the user in its USR_IDM column. The two GetBy methods build
 * a parameterized query, fill an SP_DataTable through ConnexionManager.PlmMain and keep the
 * resulting data adapter in the static dataFactTable field. Save, reached through the table's
 * GoFactorySave, writes changes back through that stored adapter, so it depends on an earlier
 * GetBy call and uses whichever call ran last. The delete methods only build commands, and the
 * caller runs them.
 */
using NormeLin;
using System.Data.Common;
using System.Data;
using System;
using ValvoNia.Base;

namespace NormeLin.Plm.Nesting_Status_Evol
{
    public class Nesting_Status_Evol_Table : Table<Nesting_Status_Evol_Row>
    {
        public Nesting_Status_Evol_Table(SP_DataTable dt) :
            base(dt)
        { }
        public Nesting_Status_Evol_Table() :
            base()
        { }
        /// <summary>
        /// Only the creation audit columns are registered. STA_LIB and USR_NAM are not columns of
        /// NESTING_STATUS_EVOL; the factory queries add them through their joins.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable               = "NESTING_STATUS_EVOL";
            base.CreateKey();
            base.CreateStandardColumn(new string[] { "USR_IDC", "DATC" });
            sChampId               = "";
            base.CreateColumn(new string[] { "STA_LIB", "USR_NAM" });
        }
        protected override void GoFactorySave()
        {
            Nesting_Status_Evol_Factory.Save(this);
        }
    }
} namespace NormeLin.Plm.Nesting_Status_Evol
{
    public class Nesting_Status_Evol_Factory
    {
        public static Nesting_Status_Evol_Table GetByNesId(int NestId)
        {
            string            sql = "";
            DbCommand          cmd;
            SP_DataTable dataTable = null;

            System.Diagnostics.Debug.Print(sql);
            sql  = "-- Loop in NESTING_STATUS_EVOL" + System.Environment.NewLine;
            sql  = sql + @"SELECT NESTING_STATUS_EVOL.* " + System.Environment.NewLine;
            sql  = sql + "  ,NESTING_STATUS.STA_LIB" + System.Environment.NewLine;
            sql  = sql + "  ,USERS.USR_NAM" + System.Environment.NewLine;
            sql  = sql + @"From (NESTING_STATUS_EVOL " + System.Environment.NewLine;
            // The inner join together with the LAN_ID filter keeps only history rows whose status
            // has a label in the current language. A status with no label for Variables.Langue
            // drops the row from the result.
            sql  = sql + @" INNER JOIN NESTING_STATUS ON NESTING_STATUS_EVOL.NES_STA = NESTING_STATUS.STA_ID)" + System.Environment.NewLine;
            // The left join keeps rows whose USR_IDM matches no user, and for those rows USR_NAM
            // is DBNull.
            sql  = sql + @" LEFT JOIN USERS ON NESTING_STATUS_EVOL.USR_IDM = USERS.USR_ID" + System.Environment.NewLine;
            sql  = sql + "where NESTING_STATUS.LAN_ID = @LAN_ID" + System.Environment.NewLine;
                   sql  = sql + "  and NESTING_STATUS_EVOL.NES_ID = @NES_ID" + System.Environment.NewLine;
            System.Diagnostics.Debug.Print(sql);

            cmd = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddParameter(cmd, "@NES_ID", DbType.Int32, NestId);
            // Variables.Langue is cast to int to match LAN_ID, so its numeric value must equal the
            // language ids stored in NESTING_STATUS.
            ConnexionManager.PlmMain.AddParameter(cmd, "@LAN_ID", DbType.Int32, (int)Variables.Langue);

            // The new adapter replaces the one from any earlier query, so a later Save targets the
            // query that ran most recently, from either method.
            dataFactTable = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable);
            return new Nesting_Status_Evol_Table(dataTable);
        }

        public static Nesting_Status_Evol_Table GetByMefId(int mefId)
        {
            string sql = "";
            System.Data.Common.DbCommand cmd;
            SP_DataTable dataTable = null;

            System.Diagnostics.Debug.Print(sql);
            sql = "-- Loop in NESTING_STATUS_EVOL" + System.Environment.NewLine;
            sql = sql + @"SELECT NESTING_STATUS_EVOL.*
,NESTING_STATUS.STA_LIB
,USERS.USR_NAM

From NESTING_STATUS_EVOL
INNER JOIN NESTING_STATUS ON NESTING_STATUS_EVOL.NES_STA = NESTING_STATUS.STA_ID
LEFT JOIN USERS ON NESTING_STATUS_EVOL.USR_IDM = USERS.USR_ID" + System.Environment.NewLine;
            sql = sql + "where NESTING_STATUS.LAN_ID = @LAN_ID" + System.Environment.NewLine;
            // Selects the history of every nesting listed for the given MEF_ID in
            // MAN_PALLET_EVOL_NEST. A MEF_ID with no listed nestings gives an empty table.
            sql = sql + "and NESTING_STATUS_EVOL.NES_ID IN (Select NES_ID From MAN_PALLET_EVOL_NEST Where MEF_ID = @MEF_ID)" + System.Environment.NewLine;
            System.Diagnostics.Debug.Print(sql);

            cmd = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddParameter(cmd, "@MEF_ID", DbType.Int32, mefId);
            ConnexionManager.PlmMain.AddParameter(cmd, "@LAN_ID", DbType.Int32, (int)Variables.Langue);

            dataFactTable = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, false);
            return new Nesting_Status_Evol_Table(dataTable);
        }

        /// <summary>
        /// Uses the adapter stored by the last GetBy call, so a GetBy call must come first.
        /// </summary>
        public static void Save(Nesting_Status_Evol_Table nestingStatusEvolTable)
        {
            ConnexionManager.PlmMain.SaveTable(dataFactTable, nestingStatusEvolTable);
        }

        /// <summary>
        /// Returns a command that deletes all history rows of one nesting, without executing it;
        /// the caller executes it.
        /// </summary>
        public static DbCommand GetCommandDeleteByNesId(int nesId)
        {
            string sql = "";

            sql = sql + "Delete" + System.Environment.NewLine;
            sql = sql + "  From NESTING_STATUS_EVOL" + System.Environment.NewLine;
            sql = sql + "  Where NES_ID = @NesId" + System.Environment.NewLine;

            var cmd = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddParameter(cmd, "@NesId", DbType.Int32, nesId);
            return cmd;
        }

        /// <summary>
        /// Works like the deletion by nesting, but for every nesting linked to the MEF_ID through
        /// MAN_PALLET_EVOL_NEST. It must run before those links are removed, or the subquery finds
        /// no NES_ID.
        /// </summary>
        public static DbCommand GetCommandDeleteByMefId(int mefId)
        {
            string sql = "";

            sql = sql + "Delete From NESTING_STATUS_EVOL" + System.Environment.NewLine;
            sql = sql + "  Where NES_ID IN" + System.Environment.NewLine;
            sql = sql + "   (Select NES_ID From MAN_PALLET_EVOL_NEST Where MEF_ID = @MEF_ID)" + System.Environment.NewLine;

            var cmd = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddParameter(cmd, "@MEF_ID", DbType.Int32, mefId);
            return cmd;
        }

        /// <summary>
        /// Static, so all callers share it; it holds the adapter of the latest GetBy call for Save.
        /// </summary>
        private static DbDataAdapter dataFactTable;
    }
}

namespace NormeLin.Plm.Nesting_Status_Evol
{
    public class Nesting_Status_Evol_Row : Row
    {

        public object NES_ID
        {
            set { this["NES_ID"] = value; }
            get { return this["NES_ID"]; }
        }


        public object NES_STA
        {
            set { this["NES_STA"] = value; }
            get { return this["NES_STA"]; }
        }


        /// <summary>
        /// Read-only, because STA_LIB comes from the joined NESTING_STATUS table rather than from
        /// NESTING_STATUS_EVOL itself.
        /// </summary>
        public object NES_STA_LIB
        {
            get { return this["STA_LIB"]; }
        }


        /// <summary>
        /// Read-only joined column; it is DBNull when the row's USR_IDM matched no user.
        /// </summary>
        public object USR_NAM
        {
            get { return this["USR_NAM"]; }
        }


        public Nesting_Status_Evol_Row(System.Data.DataRow dtRow) :
            base(dtRow)
        {
        }
        public Nesting_Status_Evol_Row(System.Data.DataTable dt) :
            base(dt)
        {
        }
    }
}
