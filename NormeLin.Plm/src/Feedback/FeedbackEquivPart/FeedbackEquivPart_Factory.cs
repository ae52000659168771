using System;
using System.Linq;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.Feedback.FeedbackEquivPart
{
    /// <summary>
    /// La fonction du FeedbackEquivPart_Factory retourne des objets. 
    /// </summary>
    public static class FeedbackEquivPart_Factory
    {
        /// <summary>
        /// Shared by every load method: each load replaces it, and Save uses whichever adapter was
        /// set last, so loading another table before saving changes what Save writes against.
        /// </summary>
        private static DbDataAdapter oDaPlm;

        /// <summary>
        /// Récupère les informations de la table FeedbackEquivPart
        /// </summary>
        /// <returns>La fonction retourne la table FeedbackEquivPart_Table</returns>
        public static FeedbackEquivPart_Table GetAll()
        {
            // Replaces the shared adapter, so a later Save goes through the adapter created by
            // this load.
            return new FeedbackEquivPart_Table(ConnexionManager.PlmMain.GetSPAll("FeedbackEquivPart_S_AllDatabase", out oDaPlm));
        }

        /// <summary>
        /// Récupère les informations de la table FeedbackEquivPart en fonction de l'ID
        /// </summary>
        /// <param name="iIdFeedbackEquivPart">ID de la table FeedbackEquivPart</param>
        /// <returns>La fonction retourne la table FeedbackEquivPart_Table</returns>
        public static FeedbackEquivPart_Table GetById(int iIdFeedbackEquivPart)
        {
            // The column name passed here is empty, unlike the FeedbackEquivMef factory, which
            // passes its id column.
            return new FeedbackEquivPart_Table(ConnexionManager.PlmMain.GetSPById("FeedbackEquivPart_S_AllDatabase", "", iIdFeedbackEquivPart, out oDaPlm, ""));
        }

        /// <summary>
        /// Récupère les informations de la table FeedbackEquivPart en fonction du fournisseur ID
        /// Retourne les informations universelles et spécifique au fournisseur.
        /// </summary>
        /// <param name="CpyID">ID de la société</param>
        /// <returns>La fonction retourne la table FeedbackEquivPart_Table</returns>
        public static FeedbackEquivPart_Table GetByCpyID(int CpyID)
        {
            // Any failure while building or running the query returns null instead of throwing, so
            // callers must check for null.
            try
            {
                DbCommand Command;
                FeedbackEquivPart_Table TableI;

                string sCommand = "";
                // The first branch returns the shared rows, those with no company.
                sCommand += "Select * from FeedbackEquivPart where COM_ID is Null" + System.Environment.NewLine;
                // UNION removes rows that are identical in every selected column.
                sCommand += "UNION" + System.Environment.NewLine;
                // The second branch adds only those rows of the given company whose FEP_NAM also
                // exists among the shared rows; company rows with any other name are left out.
                sCommand += "select * from FeedbackEquivPart where FEP_NAM in" + System.Environment.NewLine;
                sCommand += "	(Select FEP_NAM from FeedbackEquivPart where COM_ID is null)" + System.Environment.NewLine;
                sCommand += "	and COM_ID = @CPY_ID" + System.Environment.NewLine;

                SP_DataTable TableTmp = null;
                Command = ConnexionManager.PlmMain.GetCommand(sCommand);
                ConnexionManager.PlmMain.AddParameter(Command, "@CPY_ID", System.Data.DbType.Int32, CpyID);
                oDaPlm = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(Command, out TableTmp);
                // The loaded columns are made writable again so that rows can be edited or added
                // before Save.
                TableTmp.Columns["FEP_ID"].ReadOnly = false;
                TableTmp.Columns["FEP_NAM"].ReadOnly = false;
                // Values in FEP_NAM longer than 32 characters are rejected by the DataTable once
                // this limit is set.
                TableTmp.Columns["FEP_NAM"].MaxLength = 32;
                TableI = new FeedbackEquivPart_Table(TableTmp);

                return TableI;
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex);
                return null;
            }
        }


        /// <summary>
        /// Same shared-plus-company selection as GetByCpyID, limited to the listed columns and
        /// sorted by FEP_LIB; it also returns null on any failure.
        /// </summary>
        public static FeedbackEquivPart_Table GetValidatedByCpyId(int CpyID)
        {
            try
            {
                DbCommand Command;
                FeedbackEquivPart_Table TableI;

                string sCommand = "";
                sCommand += "Select FEP_ID,FEP_NAM,COM_ID,PCE_ID,FEP_LIB,FEP_CHOSEN,FEP_STA,FEP_DATV from FeedbackEquivPart where COM_ID is Null" + System.Environment.NewLine;
                sCommand += "UNION"+System.Environment.NewLine;
                sCommand += "select FEP_ID,FEP_NAM,COM_ID,PCE_ID,FEP_LIB,FEP_CHOSEN,FEP_STA,FEP_DATV from FeedbackEquivPart where FEP_NAM in" + System.Environment.NewLine;
                sCommand += "	(Select FEP_NAM from FeedbackEquivPart where COM_ID is null)" + System.Environment.NewLine;
                sCommand += "	and COM_ID = @CPY_ID"+System.Environment.NewLine;
                // ORDER BY applies to the whole UNION result, not just the second branch.
                sCommand += "ORDER BY FEP_LIB";

                SP_DataTable TableTmp = null;
                Command = ConnexionManager.PlmMain.GetCommand(sCommand);
                ConnexionManager.PlmMain.AddParameter(Command, "@CPY_ID", System.Data.DbType.Int32, CpyID);
                // This also replaces the shared adapter, so a later Save works against this
                // narrower column list.
                oDaPlm = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(Command, out TableTmp);
                TableTmp.Columns["FEP_ID"].ReadOnly = false;
                TableTmp.Columns["FEP_NAM"].ReadOnly = false;
                TableTmp.Columns["FEP_NAM"].MaxLength = 32;
                TableI = new FeedbackEquivPart_Table(TableTmp);

                return TableI;
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Récupère toutes les informations de la table FeedbackEquivPart.
        /// </summary>
        /// <param name="tbl">Rappel de la table FeedbackEquivPart</param>
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            // Fills the given table instead of returning a new one, and replaces the shared
            // adapter like GetAll.
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("FeedbackEquivPart_S_AllDatabase", out oDaPlm));
        }

        /// <summary>
        /// Suppression de toutes les tables FeedbackEquivPart.
        /// <b>Attention il s'agit d'une suppression directe sans confirmation.</b>
        /// </summary>
        public static void DeleteAll()
        {
            // The name passed here differs from the one GetAll uses.
            ConnexionManager.PlmMain.DeleteAll("FeedbackEquivPart_All");
        }

        /// <summary>
        /// Nombre d'enregistrement de la table FeedbackEquivPart.
        /// </summary>
        /// <returns>Retourne le nombre d'enregistrement de la table FeedbackEquivPart</returns>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("FeedbackEquivPart");
        }

        /// <summary>
        /// Sauvegarde de la table FeedbackEquivPart
        /// </summary>
        /// <param name="tblFeedbackEquivPart">Rappel de la table FeedbackEquivPart_Table</param>
        public static void Save(FeedbackEquivPart_Table tblFeedbackEquivPart)
        {
            // Requires an earlier load in this factory; the adapter from the most recent load is
            // the one used.
            ConnexionManager.PlmMain.SaveTable(oDaPlm, tblFeedbackEquivPart);
        }
    }
}
