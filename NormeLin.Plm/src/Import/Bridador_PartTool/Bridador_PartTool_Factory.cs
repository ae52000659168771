using System;
using NormeLin.Base;
using System.Data.Common;

namespace NormeLin.Plm.Import.Bridador_PartTool
{
    /// <summary>
    /// Factory de Bridador_PartTool
    /// </summary>
    public static class Bridador_PartTool_Factory 
    {
        #region DataAdapter

        private static DbDataAdapter goDaAdapter;

        #endregion

        /// <summary>
        /// Fct permettant de récuperé les partTools en fonction de l'id d'import
        /// </summary>
        /// <param name="iIdImport"></param>
        /// <returns></returns>
        public static Bridador_PartTool_Table GetByImportId(int iIdImport)
        {
            #region sql code

            return new Bridador_PartTool_Table(ConnexionManager.PlmMain.GetSPById("Import.SPI_BRIDADOR_PARTTOOL", "LI_BRIDADOR_PARTTOOL", (int)iIdImport, ref goDaAdapter));

            #endregion
        }

        /// <summary>
        /// Fct permettant de récuperer une table void laissant juste la possibilité de d'ajouter des lignes
        /// </summary>
        /// <returns></returns>
        public static Bridador_PartTool_Table GetTblEmpty()
        {
            #region sql code

            SP_DataTable dt = null;
            // The procedure name and @pBRIDADOR_ID_PAR = 0 are sent together as one text command, so 0
            // serves to get the columns with no rows.
            string sSql = "SP_ID_GetBridadorPaToTable_byBridadorIdPieId" + Environment.NewLine;
            sSql += "@pBRIDADOR_ID_PAR = 0" + Environment.NewLine;
            sSql += "" + Environment.NewLine;
            DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(sSql);
            // Replaces goDaAdapter, so rows added to the empty table are saved through this
            // procedure's adapter.
            goDaAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dt, false, false);

            return new  Bridador_PartTool_Table(dt);

            #endregion
        }

        /// <summary>
        /// Fct permettant de sauvegarder une table PartTool
        /// </summary>
        /// <param name="tblPartTool"></param>
        public static void Save(Bridador_PartTool_Table tblPartTool)
        {
            // Writes through whichever adapter GetTblEmpty or GetByImportId set up most recently.
            ConnexionManager.PlmMain.SaveTable(goDaAdapter, tblPartTool);
        }
    }
}
