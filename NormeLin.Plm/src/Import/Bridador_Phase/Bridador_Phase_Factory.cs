using NormeLin.Base;
using System.Data.Common;

namespace NormeLin.Plm.Import.Bridador_Phase
{
    /// <summary>
    /// Fct static permettant de lire et écrire une table Bridador_Phase_Table
    /// </summary>
    public static class Bridador_Phase_Factory 
    {
        #region DataAdapter

        /// <summary>
        /// One adapter for the whole class; Save only works after GetByImportId has filled it.
        /// </summary>
        private static DbDataAdapter goDaAdapter;

        #endregion

        /// <summary>
        /// Fonction permettant de récuperer une ligne Bridador_Phase grace a son id d'import
        /// </summary>
        /// <param name="iIdImport"></param>
        /// <returns></returns>
        public static Bridador_Phase_Table GetByImportId(int iIdImport)
        {
            #region SQL code

            // The ref argument replaces the stored adapter, so the last import read is the one
            // Save writes back to.
            return new Bridador_Phase_Table(ConnexionManager.PlmMain.GetSPById("Import.SPI_BRIDADOR_PHASE", "LI_BRIDADOR_PHASE", (int)iIdImport, ref goDaAdapter));

            #endregion
        }

        /// <summary>
        /// Fct permettant de sauvegarder une table bridador_phausae
        /// </summary>
        /// <param name="tblBridadorPhase"> table de bridador_phase a enregitrer</param>
        public static void Save(Bridador_Phase_Table tblBridadorPhase)
        {
            // Only pending row changes are written back; a table that was not loaded through
            // GetByImportId has no matching adapter.
            ConnexionManager.PlmMain.SaveTable(goDaAdapter, tblBridadorPhase);
        }
    }
}
