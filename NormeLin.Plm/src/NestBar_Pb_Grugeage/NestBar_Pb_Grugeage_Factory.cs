/*
 * Loads and saves rows of the NestBar_Pb_Grugeage table through the main connection. Each loader
 * builds a command, fills a table and keeps the data adapter it used in one static field, which
 * Save later uses to write changes back. So Save relies on the loader that ran last, and any later
 * load replaces the adapter. Rows can be fetched all at once, by nest through its bars, or by
 * pieces linked in PIECE_Det, ordered by bpg_ORD.
 */
using System.Data.Common;

namespace NormeLin.Plm.NestBar_Pb_Grugeage
{
    //************************************************
    public static class NestBar_Pb_Grugeage_Factory
    //************************************************
    {
        /// <summary>
        /// One adapter for all callers: each load overwrites it, and Save uses whichever adapter
        /// was stored last.
        /// </summary>
        static DbDataAdapter m_DbDataAdapter;
        //************************************************
        public static NestBar_Pb_Grugeage_Table GetAll()
        //************************************************
        {
            // Loads through a stored procedure and keeps its adapter for Save.
            return new NestBar_Pb_Grugeage_Table(ConnexionManager.PlmMain.GetSPAll("NestBar_Pb_Grugeage_GetAll", out m_DbDataAdapter));
        }
        //************************************************
        public static NestBar_Pb_Grugeage_Table GetByNesId(int nesId)
        //************************************************
        {
            string lSQLCommand = string.Empty;
            DbCommand cmd = null;

            lSQLCommand = lSQLCommand + "SELECT * " + System.Environment.NewLine;
            lSQLCommand = lSQLCommand + "FROM NestBar_Pb_Grugeage" + System.Environment.NewLine;
            // The single positional marker is bound by position, not by the parameter name added
            // below. The problems of every bar of the nest are selected through NESTBAR.
            lSQLCommand = lSQLCommand + "WHERE bar_id IN (SELECT bar_id FROM NESTBAR WHERE nes_id = ?)" + System.Environment.NewLine;
            // Ordering by bpg_ORD keeps the problems in their recorded sequence.
            lSQLCommand = lSQLCommand + "ORDER BY bpg_ORD" + System.Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(lSQLCommand);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "p_Nes_Id", nesId);
            SP_DataTable dtbl = null;
            // Fills dtbl and returns the adapter that Save will use for this table.
            m_DbDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dtbl);

           
            return new NestBar_Pb_Grugeage_Table(dtbl);
        }
        //************************************************
        public static NestBar_Pb_Grugeage_Table GetByMefId(int mefId)
        //************************************************
        {
            string lSQLCommand = string.Empty;
            DbCommand cmd = null;

            lSQLCommand = lSQLCommand + "SELECT * " + System.Environment.NewLine;
            lSQLCommand = lSQLCommand + "FROM NestBar_Pb_Grugeage" + System.Environment.NewLine;
            // Selects the problems of pieces referenced by pce_idsui in PIECE_Det for the given
            // mef_id; the single marker is again bound by position.
            lSQLCommand = lSQLCommand + "WHERE pce_id IN (SELECT pce_idsui FROM  PIECE_Det WHERE mef_id=?)" + System.Environment.NewLine;
            lSQLCommand = lSQLCommand + "ORDER BY bpg_ORD" + System.Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(lSQLCommand);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "p_mef_Id", mefId);
            SP_DataTable dtbl = null;
            m_DbDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dtbl);


            return new NestBar_Pb_Grugeage_Table(dtbl);
        }

        //************************************************
        public static void DeleteAll()
        //************************************************
        {
            // Clears the whole table regardless of nest or piece.
            ConnexionManager.PlmMain.DeleteAll("NestBar_Pb_Grugeage");
        }

        //************************************************
        public static int NbEnregistrement()
        //************************************************
        {
            // Counts every row in the table, not only loaded ones.
            return ConnexionManager.PlmMain.GetRowCount("NestBar_Pb_Grugeage");
        }

        //************************************************
        public static void Save(NestBar_Pb_Grugeage_Table table)
        //************************************************
        {
            // Writes the table's changes through the last stored adapter, so it should follow the
            // load that produced this table; before any load the field is null.
            ConnexionManager.PlmMain.SaveTable(m_DbDataAdapter, table);
        }

    }
}
