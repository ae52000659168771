/*
 * Defines the BRIDADOR_ASSEMBLY_WELD import table and its static factory. SetDescription declares
 * four standard item columns, a three-column key and a long list of weld columns, and
 * GoFactorySave routes saving back to the factory. The factory fills a table in one of two ways:
 * GetSPById loads the rows of one import, and GetTblEmpty loads only the column layout through a
 * SELECT filtered on BRIDADOR_ID = 0. Each load stores its data adapter in the static adpt, which
 * Save reuses, so a table must be loaded before it is saved and the latest load decides which
 * adapter is used.
 */
using System.Data.Common;

namespace NormeLin.Plm.Import.Bridador_Assembly_Weld

{
    /// <summary>
    /// Description of Bridador_Assembly_Weld_Table
    /// </summary>
    public class Bridador_Assembly_Weld_Table : Table<Bridador_Assembly_Weld_Row>
    {
        public Bridador_Assembly_Weld_Table(SP_DataTable dt) : base(dt) { }

        protected override void SetDescription()
        {nomTable = "BRIDADOR_ASSEMBLY_WELD";
            // ITM_REM is a standard column but is left out of the key below.
            CreateStandardColumn(StandardColumnNames.ITM_ID, StandardColumnNames.ITM_TIT, StandardColumnNames.ITM_LNG_TIT, StandardColumnNames.ITM_REM);
            
            // No single id field is named, so rows are identified only through the composite key.
            sChampId = "";
            CreateKey(StandardColumnNames.ITM_ID, StandardColumnNames.ITM_TIT, StandardColumnNames.ITM_LNG_TIT);
            // These names are plain strings, not constants. BRIDADOR_ID must stay in the list
            // because GetTblEmpty filters on it.
            CreateColumn("BRIDADOR_ID", "COM_NAM", "ASS_NAM","ABT_ORD", "PCE_ID1", "KEYRI_ID1", "PCE_NAM1", "KEYRI_TYP1", "KEYRI_MAT1", "KEYRI_LEN1",  "PCE_ID2", "KEYRI_ID2", "PCE_NAM2", "KEYRI_TYP2", "KEYRI_MAT2", "KEYRI_LEN2", "KEYSI_ID", "KEYSI_MAT", "KEYSI_LEN", "KEYRG_ID", "KEYRG_GUID", "KEYRG_RAD", "KEYRG_LEN",  "KEYDI_ID", "KEYDI_MAT", "KEYDI_LEN", "KEYDG_GUID", "KEYDG_RAD", "KEYDG_LEN", "KEYDP_LOA", "KEYDP_LOT", "KEYDP_LOL", "KEYDP_GAP", "KEYDP_RAD", "KEYDP_ROT", "KEYDP_BEV", "OPVD_ID", "OPVD_NAM", "OPVD_LEV", "JSSDSEG_ID", "JSSDSEG_LEV", "JSSDSEG_LEN", "JSSDSEG_TYP", "JSSDSEG_GEN", "JSSDSEG_WIR", "JSSDSEG_WIN", "JSSDSEG_SHI", "JSSDSEG_WIE", "JSSDSEG_WIL", "JSSDSEG_WIS", "JSSDSEG_WIQ", "JSSDSEG_THI", "JSSDSEG_THO", "JSSDSEG_DST", "JSSDPRG_ID", "JSSDPRG_GAS", "JSSDPRG_GAS_PRE", "JSSDPRG_GAS_FLO", "JSSDPRG_FIL", "JSSDPRG_FIL_PRE", "JSSDPRG_FIL_FLO", "JSSDPRG_MOD", "JSSDPRG_DES", "JSSDPRG_POW", "JSSDPRG_TAN", "JSSDPRG_TAT", "JSSDPRG_LIG", "JSSDPRG_CAN", "JSSDPRG_VOL", "JSSDPRG_SPE", "JSSDPRG_ANG", "JSSDPRG_AMP", "JSSDPRG_VIT", "JSSDSSS_ID", "JSSDSSS_GAS1", "JSSDSSS_GAS1_PRE", "JSSDSSS_GAS1_FLO", "JSSDSSS_GAS2", "JSSDSSS_GAS2_PRE", "JSSDSSS_GAS2_FLO", "JSSDSSS_FIL", "JSSDSSS_FIL_PRE", "JSSDSSS_FIL_FLO", "JSSDSSS_MOD", "JSSDSSS_DES", "JSSDSSS_POW", "JSSDSSS_TAN", "JSSDSSS_TAT", "JSSDSSS_LIG", "JSSDSSS_CAN", "JSSDSSS_VOL", "JSSDSSS_SPE", "JSSDSSS_ANG", "JSSDSSS_AMP", "JSSDSSS_VIT", "JSSDOPC_ID", "JSSDOPC_OVTIM", "JSSDOPC_WEIBS", "JSSDOPC_WEIBE", "JSSDOPC_WEITS", "JSSDOPC_WEITE", "JSSDOPC_WEIBL", "JSSDOPC_WEIEL", "JSSDOPC_ROV", "ABT_ID", "BOO_ADD");
        }

        protected override void GoFactorySave()
        {
            Bridador_Assembly_Weld_Factory.Save(this);
        }
    }

    static public class Bridador_Assembly_Weld_Factory
    {
        /// <summary>
        /// Chargement des données correspondant au fichier importé dont l'Id est passé en paramètre.
        /// </summary>
        /// <param name="iIdImport">Id du fichier importé dont il faut charger les données.</param>
        /// <returns>Données importées contenu dans le fichier.</returns>
        public static Bridador_Assembly_Weld_Table GetByImportId(int iIdImport)
        {
            // The ref argument replaces adpt with the adapter built for this load.
            return new Bridador_Assembly_Weld_Table(ConnexionManager.PlmMain.GetSPById("PriroBex.BRIDADOR_ASSEMBLY_WELD_ID", "PriroBex.IMPORT_ID",
                                                           iIdImport, ref adpt, ""));
        }

        /// <summary>
        /// Shared by both loaders and by Save. For example, after GetTblEmpty and then
        /// GetByImportId(5), saving the empty table goes through the adapter from the import-5
        /// load.
        /// </summary>
        static private DbDataAdapter adpt;
        public static Bridador_Assembly_Weld_Table GetTblEmpty()
            {
                try
            {
                // The query returns every column, and the filter on BRIDADOR_ID = 0 below leaves only
                // the layout.
                string reqSql = "SELECT * FROM PRIROBEX.BRIDADOR_ASSEMBLY_WELD" + System.Environment.NewLine;
                reqSql += " WHERE BRIDADOR_ID = 0 " + System.Environment.NewLine;
                var cmd = ConnexionManager.PlmMain.GetCommand(reqSql);
                
                    SP_DataTable dtAss=null;
                    // dtAss starts as null and is filled through the ref argument. The cast throws
                    // InvalidCastException if the returned object is not a DbDataAdapter.
                    adpt = (DbDataAdapter)ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtAss, false, false);
                return new Bridador_Assembly_Weld_Table(dtAss);
            }
            catch 
            {
                // The catch only rethrows, so a failure from the command or the fill reaches the
                // caller unchanged.
                throw;
            }
        }


        /// <summary>
        /// Sauvegarde des données en Base de données.
        /// </summary>
        /// <param name="tblAssemblyWeld">Données à sauvegarder.</param>
        public static void Save(Bridador_Assembly_Weld_Table tblAssemblyWeld)
        {
            ConnexionManager.PlmMain.SaveTable(adpt, tblAssemblyWeld);
        }
    }
}
