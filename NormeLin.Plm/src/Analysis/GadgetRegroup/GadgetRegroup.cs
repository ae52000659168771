/*
 * Maps T_GadgetRegroup_GRP, whose rows link a gadget (GAD_ID) to a regroup definition (GRE_ID),
 * and provides a static factory that loads, counts, deletes and saves those links. Most loaders
 * call stored procedures. GetAllWithDef instead builds its own SQL, joining each link with its
 * definition and with the name of the field it groups on. As in the other factories here, every
 * load stores its adapter in one static field, and Save writes through the most recent one.
 */
using System;


namespace NormeLin.Plm.Analysis.GadgetRegroup
{
    public class GadgetRegroup_Table : Table<GadgetRegroup_Row>
    {
        #region Constructeur
        public GadgetRegroup_Table(SP_DataTable dt) : base(dt)
        {

        }

        public GadgetRegroup_Table()
        {

        }
        #endregion

        #region Methodes abstraites
        protected override void SetDescription()
        {
            nomTable = "T_GadgetRegroup_GRP";
            CreateColumn();
            // Only GRE_NAM and GRE_CLM_ID are passed as standard columns; no id field is set, and
            // the key spans the two columns k_idGRP and k_idGRE.
            CreateStandardColumn("GRE_NAM", "GRE_CLM_ID");

            sChampId = "";

            CreateKey("k_idGRP", "k_idGRE");

        }

        protected override void GoFactorySave()
        {
            GadgetRegroup_Factory.Save(this);
        }
        #endregion
    }

    public static class GadgetRegroup_Factory
    {
        static System.Data.Common.DbDataAdapter da;

        #region Data access methods


        public static GadgetRegroup_Table GetAll()
        {
            return new GadgetRegroup_Table(ConnexionManager.PlmMain.GetSPAll("PriroBexPs_Analysis_GadgetRegroup_GetAll", out da));
        }

        /// <summary>
        /// With gadId null every link is returned; with gadId 12 the query ends in "where
        /// grp.GAD_ID = 12". Inner joins drop links whose definition or field row is missing.
        /// GRE_CLM_NAM is the name taken from V_DataGridView_Fields where its id equals GRE_CLM_ID.
        /// </summary>
        public static GadgetRegroup_Table GetAllWithDef(int? gadId = null)
        {
            string query = string.Empty;
            query = query + "select grp.k_idGRP, grp.GAD_ID, grp.GRE_ID, tg.GRE_NAM, tg.GRE_TBL, tg.GRE_CLM_ID, gdf.field_name  GRE_CLM_NAM" + Environment.NewLine;
            query = query + "from T_GadgetRegroup_GRP AS grp" + Environment.NewLine;
            query = query + "inner join T_GadgetRegroupDef_GRE AS tg on tg.k_idGRE = grp.GRE_ID" + Environment.NewLine;
            query = query + "inner join ( " + Environment.NewLine;
            query = query + "	select id gfl_clm_id, gfl_table gfl_table, name AS [Field_name] from V_DataGridView_Fields" + Environment.NewLine;
            query = query + "	) gdf on gdf.gfl_clm_id = tg.GRE_CLM_ID" + Environment.NewLine;
            if (gadId.HasValue == true)
            {
                query = query + "where grp.GAD_ID = " + gadId.ToString() + Environment.NewLine;
            }
            // Any failure while building or running the command is caught and turned into a null
            // result, so callers must test for null; the stored adapter is replaced only when the
            // fetch call itself returns.
            try
            {
                System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
                SP_DataTable table;
                da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out table);
                var tr = new GadgetRegroup_Table(table);
                // Keys the result on k_idGRP and GAD_ID rather than on the k_idGRP/k_idGRE pair
                // that SetDescription declares.
                tr.SetPrimaryKey("k_idGRP", "GAD_ID");
                return tr;
            }
            catch
            {
                return null;
            }
        }

        public static GadgetRegroup_Table GetByGadgetId(int iIdGadgetRegroup)
        {
            return new GadgetRegroup_Table(ConnexionManager.PlmMain.GetSPById(
                "PriroBexPs_Analysis_GadgetRegroup_GetById", "@GAD_ID", iIdGadgetRegroup, out da, string.Empty));
        }

        public static GadgetRegroup_Table GetByRegroupId(int iIdGadgetRegroup)
        {
            return new GadgetRegroup_Table(ConnexionManager.PlmMain.GetSPById(
                "PriroBexPs_Analysis_GadgetRegroup_GetByRefId", "@GRE_ID", iIdGadgetRegroup, out da, string.Empty));
        }

        public static void SetAll(SOLVEVAN_Table tbl)
        {
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("PriroBexPs_Analysis_GadgetRegroup_SetAll", out da));
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("PriroBexPs_Analysis_GadgetRegroup_DeleteAll");
        }

        /// <summary>
        /// fonction renvoie le nombre d'enregistrement de la table GadgetRegroup
        /// </summary>
        /// <returns>int</returns>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("PriroBexPs_Analysis_GadgetRegroup_HowManyRows");
        }

        /// <summary>
        /// Procedure stockée permettant de modifier une table GadgetRegroup
        /// </summary>
        /// <param name="tblGadgetRegroup"></param>
        public static void Save(GadgetRegroup_Table tblGadgetRegroup)
        {
            ConnexionManager.PlmMain.SaveTable(da, tblGadgetRegroup);
        }
        #endregion
    }
}
