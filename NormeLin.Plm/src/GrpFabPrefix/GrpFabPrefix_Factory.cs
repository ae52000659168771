/*
 * Loads, queries and saves prefix-group definition rows through ConnexionManager.PlmMain, and
 * tests part names against a set of prefixes. GetById, GetByGrpId, GetAll and
 * DataTableAllGrpPrefixForCompany each leave the adapter of their load in the shared static
 * dataAdapter. Save writes a table back through whichever adapter the latest load left there, so a
 * table should be saved before another load replaces it. TestPrefixForPart wraps raw DataRows as
 * GrpFabPrefix_Row and leaves the matching to GrpFabPrefix_Row.CheckPartName.
 */
using System;
using System.Linq;
using System.Data.Common;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data;

using NormeLin;
using NormeLin.Base;

using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Tools;

using NormeLin.Plm.OptimizeCuttingView;

namespace NormeLin.Plm.GrpFabPrefix
{
    public static class GrpFabPrefix_Factory
    {
        /// <summary>
        /// The loads set this field and Save reads it; one static field serves every caller of the
        /// class at once.
        /// </summary>
        static DbDataAdapter dataAdapter;

        #region RequeteGetGrpPrefix
        /// <summary>
        /// Permet de récuperer les groupes de prefix si le groupe a une différence d'un prefix
        /// </summary>
        /// <param name="CPY_ID">Id du client</param>
        /// <returns>request sql</returns>
        public static string RequeteGetGrpPrefixeForCompany(int CPY_ID)
        {
            // CPY_ID is an int, so only digits are appended; for CPY_ID 42 the query ends with
            // "Where CPY_ID = 42", and each clause is on its own line.
            return
                  @"" + "Select" + System.Environment.NewLine
                + @"     GRP_NAME," + System.Environment.NewLine
                + @"     GDP_IDS," + System.Environment.NewLine
                + @"     GRP_ID" + System.Environment.NewLine
                + @"From" + System.Environment.NewLine
                + @"     V_PROD_GRP_DEF_PREFIX" + System.Environment.NewLine
                + @"Where CPY_ID = " + CPY_ID.ToString();
        }
        #endregion
        #region RequeteGetGrpPrefixeFiltreForGroupe
        public static string RequeteGetGrpPrefixeFiltreForGroupe(int CPY_ID, int GRP_ID, string partName)
        {
            return "";
        }
        #endregion

        public static GrpFabPrefix_Table GetById(int iIdFabPrefix)
        {
            // dataAdapter is passed by reference, so this load may replace the adapter that Save
            // later uses.
            return new GrpFabPrefix_Table(ConnexionManager.PlmMain.GetSPById("SelectProd_Grp_Def_Prefix", "PROD_GRP_DEF_PREFIX", iIdFabPrefix, ref dataAdapter, ""));
        }

        /// <summary>
        /// Provide a Sorted by Def POSITION ascending
        /// </summary>
        /// <param name="iIdGrpFabPrefix"></param>
        /// <returns></returns>
        public static GrpFabPrefix_Table GetByGrpId(int iIdGrpFabPrefix)
        {
            GrpFabPrefix_Table grp = new GrpFabPrefix_Table(ConnexionManager.PlmMain.GetSPById("SelectProd_Grp_Def_Prefix_ForProdGrp", "PROD_GRP_DEF_PREFIX_GRP", iIdGrpFabPrefix, ref dataAdapter, ""));
            // The table is ordered by GDP_POSITION ascending before it is returned, so callers see
            // definitions in position order; rows created by SetDefaultValue hold -1 there and
            // sort ahead of any non-negative position.
            PropertyDescriptor prop = TypeDescriptor.GetProperties(typeof(GrpFabPrefix_Row))["GDP_POSITION"];
            grp.Sort(prop, ListSortDirection.Ascending);
            return grp;
        }

        public static GrpFabPrefix_Table GetAll()
        {
            SP_DataTable dtt = null;
            GrpFabPrefix_Factory.dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter("SelectProd_Grp_Def_PrefixAll", ref dtt);
            return new GrpFabPrefix_Table(dtt);

        }

        public static System.Data.DataTable DataTableAllGrpPrefixForCompany(int iIdCompany)
        {
            DbCommand sqlCom = ConnexionManager.PlmMain.GetCommand(RequeteGetGrpPrefixeForCompany(iIdCompany));
            SP_DataTable dtt = null;
            GrpFabPrefix_Factory.dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlCom, ref dtt);

            return dtt;
        }

        public static void Save(GrpFabPrefix_Table tblGrpPrefix)
        {
            ConnexionManager.PlmMain.SaveTable(GrpFabPrefix_Factory.dataAdapter, tblGrpPrefix);
        }

        /// <summary>
        /// Return true for Client or Group prefix
        /// </summary>
        /// <param name="dtrCollGrpFabPrefix"></param>
        /// <param name="partName"></param>
        /// <returns></returns>
        public static bool TestPrefixForPart(DataRow[] dtrCollGrpFabPrefix, string partName)
        {
            // A null or empty set means there is no prefix restriction, so every part name passes.
            if (dtrCollGrpFabPrefix == null || dtrCollGrpFabPrefix.Count() == 0)
            {
                return true;
            }

            GrpFabPrefix_Row grpPrefixRow;
            // The loop returns on the first matching prefix: with prefixes A and B where only B
            // fits the part, it wraps A, fails, wraps B and returns true; it returns false only
            // when no prefix matches.
            foreach (DataRow dtrGrpFabPrefix in dtrCollGrpFabPrefix)
            {
                grpPrefixRow = new GrpFabPrefix_Row(dtrGrpFabPrefix);
                if (GrpFabPrefix_Row.CheckPartName(partName, grpPrefixRow.GDP_PRE.ToString()))
                    return true;
            }
            return false;
        }
    }
}
