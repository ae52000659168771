using System;
using NormeLin.Base;
using System.Data.Common;

namespace NormeLin.Plm.Import.Bridador_Project
{
    /// <summary>
    /// Fct static permettant de lire et d'écrire une table du type Bridador_ProjectTable
    /// </summary>
    public static class Bridador_Project_Factory 
    {
        #region DataAdapter
        /// <summary>
        /// The adapter is shared by every caller; Save writes through whichever adapter the last
        /// read set up, so a read and its Save must not be interleaved with another read of this
        /// factory.
        /// </summary>
        private static DbDataAdapter goDaAdapter;
        #endregion

        /// <summary>
        /// Fct permettant de sélectionner les lignes en fonction de l'id d'import
        /// </summary>
        /// <param name="iImport"> Id d'import s'il existe</param>
        /// <returns></returns>
        public static Bridador_Project_Table GetByImportId(int iImport)
        {
            // Fills goDaAdapter by ref, so Save after this call writes back to the staging rows of
            // this import.
            return new Bridador_Project_Table(ConnexionManager.PlmMain.GetSPById("Import.SPI_BRIDADOR_PROJECT", "LI_BRIDADOR_PROJECT", (int)iImport, ref goDaAdapter));
        }

        /// <summary>
        /// Fct permettant de sélectionner une table vid
        /// </summary>
        /// <returns></returns>
        public static Bridador_Project_Table GetTblEmpty()
        {
            SP_DataTable dt = null;
            // PRO_ID=0 is used to ask for the column layout with no rows.
            string sSql = "select * from V_PRO_TAB_PROJET where PRO_ID=0"+ Environment.NewLine;
            sSql += "" + Environment.NewLine;
            sSql += "" + Environment.NewLine;

            // The command fills dt with the column layout and replaces goDaAdapter, so a later
            // Save goes through this query.
            var cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            goDaAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false, false);
            return new Bridador_Project_Table(dt);
        }

        public static Bridador_Project_Table GetByImportIdWithComId(int iImport)
        {
            #region req sql

            SP_DataTable dt = null;
            var cmd = ConnexionManager.PlmMain.GetCommand("Import.SPI_BRIDADOR_PROJECT_COM_ID");
            ConnexionManager.PlmMain.AddIntParameter(cmd, "iIdImportPro", iImport);
            // The adapter comes from ConnexionManager.Default rather than PlmMain, and it replaces
            // goDaAdapter, so a later Save goes through this connection.
            goDaAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt, false, false);

            return new Bridador_Project_Table(dt);
            #endregion
        }

        /// <summary>
        /// Renvoie juste les éléments de reader sur l'id d'import
        /// </summary>
        /// <param name="iImport"></param>
        /// <returns></returns>
        public static DbDataReader drIdProjectImport(int iImport)
        {

            #region req sql

            string sql = "SELECT * FROM Bridador_Project " + Environment.NewLine;
            sql += "" + Environment.NewLine;
            sql += "" + Environment.NewLine;
            // iImport is an int, so its text holds only digits and an optional minus sign.
            sql += " WHERE LI_BRIDADOR_PROJECT = " + iImport.ToString();

            #endregion

            // The caller owns the returned reader and must close it before the connection is used
            // again.
            return ConnexionManager.PlmMain.GetReader(sql);
        }

        /// <summary>
        /// Fct permettant d'enregistrer des modifs d'une table Bridador_projectTable
        /// </summary>
        /// <param name="tblBridadorProject"> table des projet a enregistrer</param>
        public static void Save(Bridador_Project_Table tblBridadorProject)
        {
            // Needs a prior GetByImportId or GetByImportIdWithComId; otherwise goDaAdapter may be
            // null or belong to a different query.
            ConnexionManager.PlmMain.SaveTable(goDaAdapter, tblBridadorProject);
        }

    }
}
