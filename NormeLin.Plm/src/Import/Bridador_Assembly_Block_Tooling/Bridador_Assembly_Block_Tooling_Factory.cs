using System.Data.Common;
using NormeLin.Plm.AssemblyBlockTooling;

namespace NormeLin.Plm.Import.Bridador_Assembly_Block_Tooling

{

    /// <summary>
    /// Description of Bridador_Assembly_Block_Tooling_Table
    /// </summary>
    public class Bridador_Assembly_Block_Tooling_Table : Table<Bridador_Assembly_Block_Tooling_Row>
    {
        /// <summary>
        /// Wraps a data table filled by the factory below; the base constructor receives it as is.
        /// </summary>
        public Bridador_Assembly_Block_Tooling_Table(SP_DataTable dt) : base(dt) { }

        protected override void SetDescription()
        {nomTable = "BRIDADOR_ASSEMBLY_BLOCK_TOOLING";
            // The four standard columns are declared before the key so the key can name three of
            // them.
            CreateStandardColumn(StandardColumnNames.ITM_ID, StandardColumnNames.ITM_TIT, StandardColumnNames.ITM_LNG_TIT, StandardColumnNames.ITM_REM);
            
            // An empty id field name means no single column acts as the row id for this table.
            sChampId = "";
            // The key is composite: id, title and long title together identify a row.
            CreateKey(StandardColumnNames.ITM_ID, StandardColumnNames.ITM_TIT, StandardColumnNames.ITM_LNG_TIT);
            CreateColumn("BRIDADOR_ID", "COM_NAM", "ASS_NAM","ABT_ORD","BOO_ADD");
        }



        /// <summary>
        /// Saving goes through the factory so that the adapter kept there is used for the update.
        /// </summary>
        protected override void GoFactorySave()
        {
            Bridador_Assembly_Block_Tooling_Factory.Save(this);
        }
    }

    /// <summary>
    /// Holds one adapter shared by every table this factory returns; each load replaces it.
    /// </summary>
    static public class Bridador_Assembly_Block_Tooling_Factory
    {
        /// <summary>
        /// Chargement des données correspondant au fichier importé dont l'Id est passé en paramètre.
        /// </summary>
        /// <param name="iIdImport">Id du fichier importé dont il faut charger les données.</param>
        /// <returns>Données importées contenu dans le fichier.</returns>
        public static Bridador_Assembly_Block_Tooling_Table GetByImportId(int iIdImport)
        {
            // The load stores its adapter in the shared field, so a later Save uses the adapter of
            // the most recent load.
            return new Bridador_Assembly_Block_Tooling_Table(ConnexionManager.PlmMain.GetSPById("PriroBex.BRIDADOR_ASSEMBLY_BLOCK_TOOLING_ID", "PriroBex.IMPORT_ID",
                                                           iIdImport, ref adpt, ""));
        }

        static private DbDataAdapter adpt;
        public static Bridador_Assembly_Block_Tooling_Table GetTblEmpty()
            {
                try
            {
                // Reads the assembly block tooling table; the result is wrapped as block tooling
                // rows.
                string reqSql = "SELECT * FROM PRIROBEX.BRIDADOR_ASSEMBLY_BLOCK_TOOLING" + System.Environment.NewLine;
                // The filter on BRIDADOR_ID = 0 is used to obtain the column layout with no rows.
                reqSql += " WHERE BRIDADOR_ID = 0 " + System.Environment.NewLine;
                var cmd = ConnexionManager.PlmMain.GetCommand(reqSql);
                
                    SP_DataTable dtAss=null;
                    // Replaces the shared adapter; saving a table loaded earlier then goes through
                    // this one.
                    adpt = (DbDataAdapter)ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtAss, false, false);
                return new Bridador_Assembly_Block_Tooling_Table(dtAss);
            }
            catch 
            {
                throw;
            }
        }


        /// <summary>
        /// Sauvegarde des données en Base de données.
        /// </summary>
        /// <param name="tblAssemblyBlockTooling">Données à sauvegarder.</param>
        public static void Save(Bridador_Assembly_Block_Tooling_Table tblAssemblyBlockTooling)
        {
            // Uses whichever adapter was stored last by GetByImportId or GetTblEmpty; before
            // either call it is null.
            ConnexionManager.PlmMain.SaveTable(adpt, tblAssemblyBlockTooling);
        }
    }
}
