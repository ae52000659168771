/*
 * Loads and saves FAB_ERROR rows through ConnexionManager.PlmMain, wrapping each result set in a
 * Fab_Error_Table. Every read either hands the single static data adapter to the connection layer
 * by reference or replaces it directly. Save then writes a table back through whatever adapter
 * that is, so a table should be saved before another read of FAB_ERROR runs. The reads call stored
 * procedures by name, except GetByMefId, which builds a parameterised query joining MEF to
 * FAB_ERROR on LMF_ID.
 */
using ValvoNia.Base;
using ValvoNia.Cn;
using NormeLin.Base;
using System;

namespace NormeLin.Plm.Fab_Error
{
    public static class Fab_Error_Factory
    {
        private static System.Data.Common.DbDataAdapter _dtAdapter;


        #region " Factory Function"
        /// <summary>Read in the database the table</summary>
        public static Fab_Error_Table GetAll()
        {
            return new Fab_Error_Table(ConnexionManager.PlmMain.GetSPAll("FAB_ERROR", ref _dtAdapter));
        }
        /// <summary>Read in the database (with the Id)</summary>
        public static Fab_Error_Table GetById(int ferId)
        {
            return new Fab_Error_Table(
                ConnexionManager.PlmMain.GetSPById("FAB_ERROR", "sp_Fab_Error_GetById", ferId, ref _dtAdapter));
        }
        /// <summary>by MEF</summary>
        public static Fab_Error_Table GetByMefId(int mefId)
        {
            // Declared before the try so that the catch can log the command text built up to the
            // point of failure.
            string strCmd = "";
            try
            {
                strCmd += "SELECT" + Environment.NewLine;
                strCmd += "	FE.FER_ID" + Environment.NewLine;
                strCmd += "	,MF.LMF_ID" + Environment.NewLine;
                strCmd += "	,FE.WS_ID" + Environment.NewLine;
                strCmd += "	,FE.FER_QTY" + Environment.NewLine;
                strCmd += "	,FE.FER_CMT" + Environment.NewLine;
                strCmd += "	,FE.FER_RAZ" + Environment.NewLine;
                strCmd += "	,FE.FFC_ID" + Environment.NewLine;
                strCmd += "	,FE.WS_ID_D" + Environment.NewLine;
                strCmd += "    ,[PCS_ID]" + Environment.NewLine;
                strCmd += "FROM MEF" + Environment.NewLine;
                strCmd += "INNER JOIN SP_WsActivity_MEF_GetByCode MF" + Environment.NewLine;
                strCmd += "	ON MF.LMF_ID = MEF.LMF_ID" + Environment.NewLine;
                strCmd += "INNER JOIN FAB_ERROR FE" + Environment.NewLine;
                strCmd += "	ON FE.LMF_ID = MEF.LMF_ID" + Environment.NewLine;
                // The MEF id is bound below as the Int32 parameter @Id rather than being
                // concatenated into the text.
                strCmd += "WHERE MEF.MEF_ID = @Id" + Environment.NewLine;

                var cmd = ConnexionManager.PlmMain.GetCommand(strCmd);
                ConnexionManager.PlmMain.AddParameter(cmd, "@Id", System.Data.DbType.Int32, mefId);

                SP_DataTable dtbl = null;
                // Runs the command, fills dtbl and keeps the returned adapter, so that a later
                // Save writes changes to these rows.
                _dtAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtbl);
                return new Fab_Error_Table(dtbl);
            }
            catch (Exception exp)
            {
                // On any failure the error is logged together with the SQL text, and the caller
                // gets null instead of an exception, unlike the other reads here.
                Log.WriteLog(exp, strCmd);
                return null;
            }
        }
        /// <summary>Delete all the row in the base</summary>
        public static void DeleteAll()
        {
            // Removes every FAB_ERROR row, with no filter.
            ConnexionManager.PlmMain.DeleteAll("FAB_ERROR");
        }

        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("Fab_Error");
        }
        #endregion

        #region "Accession DataBase"
        /// <summary>Save in the data base the table</summary>
        public static void Save(Fab_Error_Table table)
        {
            // Uses the adapter left by the most recent read, not one bound to this particular
            // table.
            ConnexionManager.PlmMain.SaveTable(_dtAdapter, table);
        }
        #endregion

        #region "SP"
        /// <summary>Get the rows with nest stockSurfFabId</summary>
        /// <param name="pcsId">Id of the nest stock</param>
        /// <returns>data table</returns>
        public static Fab_Error_Table GetByPcsId(int pcsId)
        {
            string spName = "sp_Fab_Error_GetByPcsId";
            return new Fab_Error_Table(
                ConnexionManager.PlmMain.GetSP(
                    ref _dtAdapter, spName,
                    "@PCS_ID", pcsId));
        }
        public static Fab_Error_Table GetByFfcId(int[] bradavanFFCId)
        {
            string spName = "SP_Fab_Error_GetByFFCId";
            return new Fab_Error_Table(
                ConnexionManager.PlmMain.GetSP(
                    ref _dtAdapter, spName,
                    "@bradavanFFCId", bradavanFFCId));
        }
        #endregion
    }
}
