/*
 * Maps the T_GadgetFilterDef_GFL table to a typed table and gives a static factory that loads,
 * counts, deletes and saves it through named stored procedures on ConnexionManager.PlmMain. It
 * also has two helpers that turn a table name into SQL fragments. Each loading method stores the
 * data adapter it gets back in the factory's one static field, and Save writes through that
 * adapter. So a table should be saved after the fetch that produced it and before another fetch of
 * this factory replaces the adapter; the table's GoFactorySave routes to Save.
 */
using System;
using Core = ValvoNia;

namespace NormeLin.Plm.Analysis.GadgetFilterDef
{
    public class GadgetFilterDef_Table : Table<GadgetFilterDef_Row>
    {
        #region Constructeur
        public GadgetFilterDef_Table(SP_DataTable dt) : base(dt)
        {

        }

        public GadgetFilterDef_Table()
        {

        }
        #endregion

        #region Methodes abstraites
        protected override void SetDescription()
        {
            nomTable = "T_GadgetFilterDef_GFL";
            CreateColumn("GFL_NAM", "GFL_TBL", "GFL_CLM", "GFL_CLM2", "GFL_RQT", "GFL_TYP");

            // GFL_NAM is used as both the id field and the sole key column; GFL_ID is not among
            // the created columns.
            sChampId = "GFL_NAM";

            CreateKey("GFL_NAM");
        }

        protected override void GoFactorySave()
        {
            GadgetFilterDef_Factory.Save(this);
        }
        #endregion
    }

    public static class GadgetFilterDef_Factory
    {
        /// <summary>
        /// Every method below shares this field: each fetch overwrites it with its own adapter,
        /// Save reuses whatever is stored, and it stays null until the first fetch or SetAll call.
        /// </summary>
        static System.Data.Common.DbDataAdapter da;

        #region Data access methods


        public static GadgetFilterDef_Table GetAll()
        {          
            return new GadgetFilterDef_Table(ConnexionManager.PlmMain.GetSPAll("PriroBexPs_Analysis_GadgetFilterDef_GetAll", out da));
        }




        public static GadgetFilterDef_Table GetById(int gflId)
        {
            return new GadgetFilterDef_Table(ConnexionManager.PlmMain.GetSPById(
                "PriroBexPs_Analysis_GadgetFilterDef_GetbyId", "@GFL_ID", gflId, out da, string.Empty));
        }

        public static void SetAll(SOLVEVAN_Table tbl)
        {
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("PriroBexPs_Analysis_GadgetFilterDef_SetAll", out da));
        }

        /// <summary>
        /// Builds a WHERE-style condition on the company id column of one of three nesting tables;
        /// for example ("N_Nesting_NES", 5) gives "NES_CPY_ID = 5". Matching is exact and
        /// case-sensitive, so "n_nesting_nes" or any other table name yields an empty string.
        /// </summary>
        public static string GetCompanyFilter(string tableName, int cpyId)
        {
            string filter = "";
            if (tableName == "N_NestBar_NTB")
            {
                filter = "NTB_CPY_ID = " + cpyId.ToString();
            }
            else if (tableName == "N_NestTrame_ENT")
            {
                filter = "ENT_CPY_ID = " + cpyId.ToString();
            }
            else if (tableName == "N_Nesting_NES")
            {
                filter = "NES_CPY_ID = " + cpyId.ToString();
            }
            return filter;
        }

        /// <summary>
        /// Retourne les paramètres de filtrage selon le type de filtre et la table
        /// </summary>
        /// <param name="gadgetFilterType">Type de filtre</param>
        /// <param name="tableName">Nom de la table</param>
        /// <returns></returns>
        public static System.Tuple<string, string> GetFilterParams(ValvoNia.Base.Enums.GadgetFilterType gadgetFilterType, string tableName)
        {
            // Stays null, and is returned as null, when the filter type is not Company, Machine or
            // Material or the table name matches none of the three.
            System.Tuple<string, string> filterCondiion = null;

            // Item1 is a column expression and Item2 a second expression that is filled only for
            // Company and left empty for Machine and Material. For example, Company with "o_of" is
            // uppercased to "O_OF" and returns "ofCpy.CPY_NAM AS Cpy" in both items.
            if (gadgetFilterType == ValvoNia.Base.Enums.GadgetFilterType.Company)
            {
                // Uppercasing makes the match case-insensitive here, unlike GetCompanyFilter, and
                // a null tableName throws at this call.
                tableName = tableName.ToUpper();
                if (tableName == "N_NESTING_NES")
                    filterCondiion = Tuple.Create("nesCpy.CPY_NAM AS Cpy", "CPY_NAM");
                else if (tableName == "P_PART_PRT")
                    filterCondiion = Tuple.Create("prtCpy.CPY_NAM AS Cpy", "CPY_NAM");
                else if (tableName == "O_OF")
                    filterCondiion = Tuple.Create("ofCpy.CPY_NAM AS Cpy", "ofCpy.CPY_NAM AS Cpy");
            }
            else if (gadgetFilterType == ValvoNia.Base.Enums.GadgetFilterType.Machine)
            {
                tableName = tableName.ToUpper();
                if (tableName == "N_NESTING_NES")
                    filterCondiion = Tuple.Create("nesCpy.CPY_NAM AS Cpy", string.Empty);
                else if (tableName == "P_PART_PRT")
                    filterCondiion = Tuple.Create("prtCpy.CPY_NAM AS Cpy", string.Empty);
                else if (tableName == "O_OF")
                    filterCondiion = Tuple.Create("ofCpy.CPY_NAM AS Cpy", string.Empty);
            }
            else if (gadgetFilterType == ValvoNia.Base.Enums.GadgetFilterType.Material)
            {
                tableName = tableName.ToUpper();
                if (tableName == "N_NESTING_NES")
                    filterCondiion = Tuple.Create("CPY_NAM", string.Empty);
                else if (tableName == "P_PART_PRT")
                    filterCondiion = Tuple.Create("CPY_NAM", string.Empty);
                else if (tableName == "O_OF")
                    filterCondiion = Tuple.Create("ofCpy.CPY_NAM AS Cpy", string.Empty);
            }

            return filterCondiion;
        }


        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("PriroBexPs_Analysis_GadgetFilterDef_DeleteAll");
        }

        /// <summary>
        /// fonction renvoie le nombre d'enregistrement de la table GadgetFilterDef
        /// </summary>
        /// <returns>int</returns>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("PriroBexPs_Analysis_GadgetFilterDef_HowManyRows");
        }

        /// <summary>
        /// Procedure stockée permettant de modifier une table GadgetFilterDef
        /// </summary>
        /// <param name="tblGadgetFilterDef"></param>
        public static void Save(GadgetFilterDef_Table tblGadgetFilterDef)
        {
            // Writes through the adapter left by the most recent fetch of this factory, which is
            // not tied to the table passed in.
            ConnexionManager.PlmMain.SaveTable(da, tblGadgetFilterDef);
        }
        #endregion
    }
}
