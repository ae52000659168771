/*
 * Maps the T_GadgetRegroupDef_GRE definition table, keyed on k_idGRE, and provides a static
 * factory that loads, counts, deletes and saves it through stored procedures on
 * ConnexionManager.PlmMain. Like the filter and link factories, it keeps one static data adapter
 * that every load overwrites and Save reuses. A definition table is therefore saved through the
 * adapter of the last load made here.
 */
namespace NormeLin.Plm.Analysis.GadgetRegroupDef
{
    public class GadgetRegroupDef_Table : Table<GadgetRegroupDef_Row>
    {
        #region Constructeur
        public GadgetRegroupDef_Table(SP_DataTable dt) : base(dt)
        {

        }

        public GadgetRegroupDef_Table()
        {

        }
        #endregion

        #region Methodes abstraites
        protected override void SetDescription()
        {
            nomTable = "T_GadgetRegroupDef_GRE";
            CreateColumn("GRE_NAM", "GRE_TBL", "GRE_CLM_ID", "GRE_CLM_NAM");

            // k_idGRE is both the id field and the single key column; GadgetRegroup links join to
            // it through their GRE_ID.
            sChampId = "k_idGRE";

            CreateKey("k_idGRE");

        }

        protected override void GoFactorySave()
        {
            GadgetRegroupDef_Factory.Save(this);
        }
        #endregion
    }

    public static class GadgetRegroupDef_Factory
    {
        static System.Data.Common.DbDataAdapter da;

        #region Data access methods


        public static GadgetRegroupDef_Table GetAll()
        {
            return new GadgetRegroupDef_Table(ConnexionManager.PlmMain.GetSPAll("PriroBexPs_Analysis_GadgetRegroupDef_GetAll", out da));
        }


        public static GadgetRegroupDef_Table GetById(int iIdGadgetRegroupDef)
        {
            // The id is sent as @GRE_ID, the same parameter name that
            // GadgetRegroup_Factory.GetByRegroupId uses for links.
            return new GadgetRegroupDef_Table(ConnexionManager.PlmMain.GetSPById(
                "PriroBexPs_Analysis_GadgetRegroupDef_GetbyId", "@GRE_ID", iIdGadgetRegroupDef, out da, string.Empty));
        }

        public static void SetAll(SOLVEVAN_Table tbl)
        {
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("PriroBexPs_Analysis_GadgetRegroupDef_SetAll", out da));
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("PriroBexPs_Analysis_GadgetRegroupDef_DeleteAll");
        }

        /// <summary>
        /// fonction renvoie le nombre d'enregistrement de la table GadgetRegroupDef
        /// </summary>
        /// <returns>int</returns>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("PriroBexPs_Analysis_GadgetRegroupDef_HowManyRows");
        }

        /// <summary>
        /// Procedure stockée permettant de modifier une table GadgetRegroupDef
        /// </summary>
        /// <param name="tblGadgetRegroupDef"></param>
        public static void Save(GadgetRegroupDef_Table tblGadgetRegroupDef)
        {
            // Uses the adapter from the most recent GetAll, GetById or SetAll call in this
            // factory.
            ConnexionManager.PlmMain.SaveTable(da, tblGadgetRegroupDef);
        }
        #endregion
    }
}
