using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.Feedback.FeedbackEquivMef
{
    /// <summary>
    /// La fonction du FeedbackEquivMef_Factory retourne des objets. 
    /// </summary>
    public static class FeedbackEquivMef_Factory
    {
        /// <summary>
        /// Shared by every load method: the last load decides which adapter Save uses.
        /// </summary>
        private static DbDataAdapter oDaPlm;

        /// <summary>
        /// Récupère les informations de la table FeedbackEquivMef
        /// </summary>
        /// <returns>La fonction retourne la table FeedbackEquivMef_Table</returns>
        public static FeedbackEquivMef_Table GetAll()
        {
            return new FeedbackEquivMef_Table(ConnexionManager.PlmMain.GetSPAll("FeedbackEquivMef_S_AllDatabase", out oDaPlm));
        }

        /// <summary>
        /// Récupère les informations de la table FeedbackEquivMef en fonction de l'ID
        /// </summary>
        /// <param name="iIdFeedbackEquivMef">ID de la table FeedbackEquivMef</param>
        /// <returns>La fonction retourne la table FeedbackEquivMef_Table</returns>
        public static FeedbackEquivMef_Table GetById(int iIdFeedbackEquivMef)
        {
            // The id column is named explicitly here, unlike the FeedbackEquivPart factory.
            return new FeedbackEquivMef_Table(ConnexionManager.PlmMain.GetSPById("FeedbackEquivMef_S_AllDatabase", "FEM_ID", iIdFeedbackEquivMef, out oDaPlm, ""));
        }

        /// <summary>
        /// Returns the shared rows (COM_ID null) plus the given company's rows whose FEM_NAM
        /// matches a shared row; returns null on any failure.
        /// </summary>
        public static FeedbackEquivMef_Table GetByCpyId(int cpyId)
        {
            try
            {
                System.Data.Common.DbCommand cmd;
                FeedbackEquivMef_Table tbl;

                string strcmd = "";
                strcmd += "SELECT * FROM FeedbackEquivMef" + System.Environment.NewLine;
                strcmd += "WHERE COM_ID IS NULL" + System.Environment.NewLine;
                strcmd += "UNION" + System.Environment.NewLine;
                strcmd += "SElECT  * FROM FeedbackEquivMef" + System.Environment.NewLine;
                // The company is matched on CPY_ID, while the shared rows are found by testing
                // COM_ID for null.
                strcmd += "WHERE CPY_ID = @CPY_ID" + System.Environment.NewLine;
                strcmd += "AND FEM_NAM IN(SELECT FEM_NAM FROM FeedbackEquivMef WHERE COM_ID IS NULL)" + System.Environment.NewLine;

                SP_DataTable tempTable = null;
                cmd = ConnexionManager.PlmMain.GetCommand(strcmd);
                ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", System.Data.DbType.Int32, cpyId);
                // Replaces the shared adapter, so a later Save goes through this command's
                // adapter.
                oDaPlm = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out tempTable);
                tempTable.Columns["FEM_ID"].ReadOnly = false;
                tempTable.Columns["FEM_NAM"].ReadOnly = false;
                // FEM_NAM values longer than 32 characters are rejected by the DataTable after
                // this.
                tempTable.Columns["FEM_NAM"].MaxLength = 32;
                tbl = new FeedbackEquivMef_Table(tempTable);

                return tbl;
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Same selection as GetByCpyId, limited to five columns and sorted by FEM_LIB.
        /// </summary>
        public static FeedbackEquivMef_Table GetValidatedByCpyId(int cpyId)
        {
            try
            {
                System.Data.Common.DbCommand cmd;
                FeedbackEquivMef_Table tbl;

                string strcmd = "";
                // The column list leaves out FEM_CHOSEN, FEM_STA and CPY_ID, so rows loaded here
                // have no such columns.
                strcmd += "SELECT FEM_ID,FEM_NAM,FEM_LIB,FEM_DATV,MEF_ID FROM FeedbackEquivMef" + System.Environment.NewLine;
                strcmd += "WHERE COM_ID IS NULL" + System.Environment.NewLine;
                strcmd += "UNION" + System.Environment.NewLine;
                strcmd += "SElECT FEM_ID,FEM_NAM,FEM_LIB,FEM_DATV,MEF_ID FROM FeedbackEquivMef" + System.Environment.NewLine;
                strcmd += "WHERE CPY_ID = @CPY_ID" + System.Environment.NewLine;
                strcmd += "AND FEM_NAM IN(SELECT FEM_NAM FROM FeedbackEquivMef WHERE COM_ID IS NULL)" + System.Environment.NewLine;
                // ORDER BY applies to the combined UNION result.
                strcmd += "ORDER BY FEM_LIB";

                SP_DataTable tempTable = null;
                cmd = ConnexionManager.PlmMain.GetCommand(strcmd);
                ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", System.Data.DbType.Int32, cpyId);
                oDaPlm = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out tempTable);
                tempTable.Columns["FEM_ID"].ReadOnly = false;
                tempTable.Columns["FEM_NAM"].ReadOnly = false;
                tempTable.Columns["FEM_NAM"].MaxLength = 32;
                tbl = new FeedbackEquivMef_Table(tempTable);

                return tbl;
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Récupère toutes les informations de la table FeedbackEquivMef.
        /// </summary>
        /// <param name="tbl">Rappel de la table FeedbackEquivMef</param>
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("FeedbackEquivMef_S_AllDatabase", out oDaPlm));
        }

        /// <summary>
        /// Suppression de toutes les tables FeedbackEquivMef.
        /// <b>Attention il s'agit d'une suppression directe sans confirmation.</b>
        /// </summary>
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("FeedbackEquivMef_All");
        }

        /// <summary>
        /// Nombre d'enregistrement de la table FeedbackEquivMef.
        /// </summary>
        /// <returns>Retourne le nombre d'enregistrement de la table FeedbackEquivMef</returns>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("FeedbackEquivMef");
        }

        /// <summary>
        /// Sauvegarde de la table FeedbackEquivMef
        /// </summary>
        /// <param name="tblFeedbackEquivMef">Rappel de la table FeedbackEquivMef_Table</param>
        public static void Save(FeedbackEquivMef_Table tblFeedbackEquivMef)
        {
            // The adapter used is the one from the most recent load in this factory.
            ConnexionManager.PlmMain.SaveTable(oDaPlm, tblFeedbackEquivMef);
        }
    }
}
