/*
 * Builds SQL text for menu categories and startup modules, runs it through
 * ConnexionManager.PlmMain, and turns the results into module IDs, authorisation checks and an
 * ID-to-name map. The query text is assembled by string concatenation and reads
 * CurrentCompany.Multi, CurrentCompany.ID and CurrentUser.ID at call time, so results follow the
 * current session. GetAuthorisedModuleByGroup and GetLabelTraductionForStartupModule both go
 * through GetMenuCategoryByUserGroupForStartup, and IsModuleAuthorised sits on top of
 * GetAuthorisedModuleByGroup. Readers returned by drAllModule and drAllFunctionForModule belong to
 * the caller, while methods that open their own readers close them in finally blocks.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using Jalvavel.Processes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Base.Module
{
    public static class Module_Factory
    {
        /// <summary>
        /// Shared by all calls: GetMenuCategory and GetMenuCategoryByUserGroupForStartup each
        /// overwrite it with the adapter from their latest query.
        /// </summary>
        static DbDataAdapter dadapter;
        #region Menu
        /// <summary>
        /// Builds the admin menu query over Sp_Vue_Menu_Admin, ordered by CAT_ID. In single-company
        /// mode the current company ID follows the COM_ID comparison directly, while multi-company
        /// mode takes its own branch at three points.
        /// </summary>
        private static string GetSQLRequestMenuCategory()
        {
            string strSQLRequest = "Select * " + Environment.NewLine;
            strSQLRequest = strSQLRequest + "From Sp_Vue_Menu_Admin " + Environment.NewLine;
            strSQLRequest = strSQLRequest + "where COM_ID = " + Environment.NewLine;
            if (CurrentCompany.Multi)
            {
                strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            }
            else
            {
                // The company ID is concatenated into the text rather than bound as a parameter,
                // so the query text changes with the company.
                strSQLRequest = strSQLRequest + CurrentCompany.ID + "";
            }
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            if (CurrentCompany.Multi)
            {
                strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            }
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            if (CurrentCompany.Multi)
            {
                strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            }
            strSQLRequest = strSQLRequest + "Order by CAT_ID;";
            return strSQLRequest;
        }
        #endregion
        private static string GetSQLRequestMenuCategoryForStartupModule()
        {
            string strSQLRequest = "SELECT DISTINCT Sp_Menu_Category.CATEGORY_ID " + Environment.NewLine;
            strSQLRequest = strSQLRequest + "FROM Sp_Menu_Category INNER JOIN" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "Sp_Vue_Menu_NonAdmin_2 ON Sp_Menu_Category.CATEGORY_ID = Sp_Vue_Menu_NonAdmin_2.CAT_ID" + Environment.NewLine;
            if (CurrentCompany.Multi)
            {
                strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            }
            else
            {
                strSQLRequest = strSQLRequest + CurrentCompany.ID + "";
            }
            strSQLRequest = strSQLRequest + "WHERE (Sp_Vue_Menu_NonAdmin_2.FUN_FOR_STA = 1)" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "" + CurrentUser.ID + Environment.NewLine;
            if (!CurrentCompany.Multi)
            {
                strSQLRequest = strSQLRequest + "" + CurrentCompany.ID + Environment.NewLine;
            }
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "" + CurrentUser.ID + Environment.NewLine;
            if (!CurrentCompany.Multi)
            {
                strSQLRequest = strSQLRequest + "" + CurrentCompany.ID + Environment.NewLine;
            }
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            // This is the only place in either menu query that uses the MOD_NAME parameter bound
            // in GetMenuCategory.
            strSQLRequest = strSQLRequest + "AND (Sp_Vue_Menu_NonAdmin_2.MOD_ID IN (SELECT MOD_ID FROM SP_VUE_MODULE_UserGroup WHERE MOD_NAME = @MOD_NAME))" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            // Inserts the comma-separated forced startup function values, or the literal (0) when
            // none is forced.
            strSQLRequest = strSQLRequest + GetSQLListModuleForcedStartup() + Environment.NewLine;
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            if (CurrentCompany.Multi)
            {
                strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            }
            strSQLRequest = strSQLRequest + " ORDER BY Sp_Menu_Category.CATEGORY_ID";
            return strSQLRequest;
        }
        /// <summary>
        /// Builds a distinct MOD_ID query over Sp_Vue_Menu_NonAdmin_3 for rows with FUN_FOR_STA =
        /// 1. A non-empty group list adds a USG_ID IN filter ending in OR, and a null or empty list
        /// adds no group filter text. The closing parenthesis after the enum values is appended in
        /// every case.
        /// </summary>
        private static string GetSQLRequestMenuCategoryByUserGroupForStartupModule(List<int> listUserGroup)
        {
            string forcedStartupFilterModuleName = string.Empty;
            if (listUserGroup != null && listUserGroup.Count > 0)
            {
                // Example: groups [3, 7] give "AND (Sp_Vue_Menu_NonAdmin_3.USG_ID IN (3,7) OR ",
                // which leaves a parenthesis open for the enum-value clause to close.
                forcedStartupFilterModuleName = "AND (Sp_Vue_Menu_NonAdmin_3.USG_ID IN (" + string.Join(",", listUserGroup.ToArray()) + ") OR " + Environment.NewLine;
            }
            string strSQLRequest = "SELECT DISTINCT Sp_Vue_Menu_NonAdmin_3.MOD_ID " + Environment.NewLine;
            strSQLRequest = strSQLRequest + "FROM Sp_Vue_Menu_NonAdmin_3 " + Environment.NewLine;
            strSQLRequest = strSQLRequest + "WHERE (Sp_Vue_Menu_NonAdmin_3.FUN_FOR_STA = 1) " + Environment.NewLine;
            if (listUserGroup != null)
            {
                strSQLRequest = strSQLRequest + "" + forcedStartupFilterModuleName + "";
            }
            // Appends every ModuleFunctionForStartup value as an integer, whether or not it is
            // forced, followed by a closing parenthesis.
            strSQLRequest = strSQLRequest + "" + string.Join(",", Enum.GetValues(typeof(ModuleFunctionForStartup)).Cast<ModuleFunctionForStartup>().Select(moduleFunctionForStartup => (int)moduleFunctionForStartup)) + ")" + Environment.NewLine;
            // Extra text is added only for multi-company with a group list, so the null-list call
            // from GetLabelTraductionForStartupModule never gets it.
            if (CurrentCompany.Multi && listUserGroup != null)
            {
                strSQLRequest = strSQLRequest + "" + Environment.NewLine;
            }
            strSQLRequest = strSQLRequest + "";

            return strSQLRequest;
        }

        /// <summary>
        /// Returns an open reader over every module ID and name pair, and the caller must close it,
        /// as GetLabelTraductionForStartupModule does.
        /// </summary>
        public static DbDataReader drAllModule()
        {
            return ConnexionManager.PlmMain.GetReader("SELECT MOD_ID, MOD_NAME FROM SP_VUE_MODULE_UserGroup");
        }

        /// <summary>
        /// Returns an open reader with module ID, function ID, name and authorisation for each
        /// function of the module whose name matches the bound parameter. The caller owns the
        /// reader and must close it.
        /// </summary>
        public static DbDataReader drAllFunctionForModule(string moduleName)
        {
            DbCommand cmd;
            string strSQLRequest = "SELECT Sp_Function.MOD_ID, Sp_Function.FUN_ID, Sp_Function.FUN_NAME, Sp_Function.FUN_AUTH" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "FROM Sp_Function, Sp_Module" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "WHERE Sp_Function.MOD_ID = Sp_Module.MOD_ID" + Environment.NewLine;
            strSQLRequest = strSQLRequest + "and MOD_NAME=@MOD_NAME";
            cmd = ConnexionManager.PlmMain.GetCommand(strSQLRequest);
            ConnexionManager.PlmMain.AddParameter(cmd, "MOD_NAME", DbType.String, moduleName);
            return ConnexionManager.PlmMain.GetReader(cmd);
        }

        /// <summary>
        /// Admin query when the user is not IsUserSelbeRel and is either in a single-company setup
        /// or not an administrator. Otherwise the startup module query. MOD_NAME is always added as
        /// a parameter, even when the query text does not use it.
        /// </summary>
        public static SP_DataTable GetMenuCategory(string sModule)
        {
            DbCommand cmd;
            string strSQLRequest;
            SP_DataTable dtableAll = null;
            if (CurrentUser.IsUserSelbeRel == false && (CurrentCompany.Multi == false || CurrentUser.IsAdministrator == false))
            {
                strSQLRequest = GetSQLRequestMenuCategory();
            }
            else
            {
                strSQLRequest = GetSQLRequestMenuCategoryForStartupModule();
            }

            cmd = ConnexionManager.PlmMain.GetCommand(strSQLRequest);
            ConnexionManager.PlmMain.AddParameter(cmd, "MOD_NAME", DbType.String, sModule);
            // The table comes back through the ref argument, and the returned adapter replaces the
            // shared static one.
            dadapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtableAll, false, false);
            return dtableAll;
        }

        /// <summary>
        /// Runs the group-filtered startup module query with MOD_NAME bound to
        /// Variables.ModuleName. A null list gives the form of the query with no group filter.
        /// </summary>
        public static SP_DataTable GetMenuCategoryByUserGroupForStartup(List<int> listUserGroup)
        {
            SP_DataTable dataTable = null;
            DbCommand cmd;
            string sqlResult = GetSQLRequestMenuCategoryByUserGroupForStartupModule(listUserGroup);

            cmd = ConnexionManager.PlmMain.GetCommand(sqlResult);
            ConnexionManager.PlmMain.AddParameter(cmd, "MOD_NAME", DbType.String, Variables.ModuleName);
            dadapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, false, false);
            return dataTable;
        }
        /// <summary>
        /// Looks up a module ID by name, reading only the first row, and returns -1 when no row
        /// matches. The reader is closed in finally even if the conversion throws.
        /// </summary>
        public static int GetIdModule(string sModule)
        {
            DbCommand cmd;
            int iRslt = -1;
            cmd = ConnexionManager.PlmMain.GetCommand("Select MOD_ID FROM SP_VUE_MODULE_UserGroup WHERE MOD_NAME = @MOD_NAME");
            ConnexionManager.PlmMain.AddParameter(cmd, "MOD_NAME", DbType.String, sModule);
            DbDataReader dr = ConnexionManager.PlmMain.GetReader(cmd);
            try
            {
                if (dr.Read())
                {
                    iRslt = Convert.ToInt32(dr["MOD_ID"]);
                }
            }
            finally
            {
                dr.Close();
                dr.Dispose();
            }
            return iRslt;
        }

        #region FunctionManager
        /// <summary>
        /// Returns the module IDs the given groups may start. An empty list returns an empty list
        /// without running a query, while null runs the query with no group filter.
        /// </summary>
        public static List<int> GetAuthorisedModuleByGroup(List<int> listUserGroup)
        {
            List<int> listIdModuleForUserGrou = new List<int>();
            if (listUserGroup != null && listUserGroup.Count == 0)
                return listIdModuleForUserGrou;
            SP_DataTable dtableAuto = GetMenuCategoryByUserGroupForStartup(listUserGroup);
            if (dtableAuto != null)
            {
                for (int i = 0; i < dtableAuto.Rows.Count; i++)
                {
                    listIdModuleForUserGrou.Add(dtableAuto.Rows[i]["MOD_ID"].ToInt32());
                }
            }
            return listIdModuleForUserGrou;
        }
        #region Traduction
        /// <summary>
        /// Maps each startup module ID from the unfiltered group query to its name from
        /// drAllModule, using an empty string for IDs that have no name. Names are loaded into a
        /// dictionary first, so the reader is closed before the table is walked, and a repeated
        /// MOD_ID in the reader keeps the last name.
        /// </summary>
        public static Dictionary<int, string> GetLabelTraductionForStartupModule()
        {
            Dictionary<int, string> dicoLabel = new Dictionary<int, string>();
            SP_DataTable dtableAuto = GetMenuCategoryByUserGroupForStartup(null);
            if (dtableAuto != null)
            {
                Dictionary<int, string> dicoName = new Dictionary<int, string>();
                DbDataReader dr = drAllModule();
                try
                {
                    while (dr.Read())
                    {
                        dicoName[Convert.ToInt32(dr["MOD_ID"])] = dr["MOD_NAME"].ToString();
                    }
                }
                finally
                {
                    dr.Close();
                    dr.Dispose();
                }
                for (int i = 0; i < dtableAuto.Rows.Count; i++)
                {
                    int idModule = dtableAuto.Rows[i]["MOD_ID"].ToInt32();
                    // Add would throw on a duplicate ID, but the query selects DISTINCT MOD_ID, so
                    // each ID arrives once.
                    dicoLabel.Add(idModule, dicoName.TryGetValue(idModule, out string name) ? name : string.Empty);
                }
            }
            return dicoLabel;
        }
        #endregion
        /// <summary>
        /// Treats -1, the not-found result of GetIdModule, as authorised for every caller.
        /// Otherwise a null group list is refused, and a non-null list runs the group query and
        /// checks membership. An empty list yields false because GetAuthorisedModuleByGroup returns
        /// no IDs for it.
        /// </summary>
        public static bool IsModuleAuthorised(List<int> listIdGroup, int iDModule)
        {
            if (iDModule == -1)
            {
                return true;
            }
            else
            {
                if (listIdGroup == null)
                {
                    return false;
                }
                else
                {
                    return GetAuthorisedModuleByGroup(listIdGroup).Contains(iDModule);
                }
            }
        }
        /// <summary>
        /// Collects the ModuleFunctionForStartup values that ModuleFunctionForcedHelper reports as
        /// forced and joins them with commas, so forced values 2 and 5 would give "2,5". When none
        /// is forced it returns "(0)" instead.
        /// </summary>
        private static string GetSQLListModuleForcedStartup()
        {
            var listModuleForcedStartup = new List<int>();
            foreach (ModuleFunctionForStartup moduleFunctionForStartup in Enum.GetValues(typeof(ModuleFunctionForStartup)))
            {
                if (ModuleFunctionForcedHelper.IsModuleFunctionForced(moduleFunctionForStartup))
                {
                    listModuleForcedStartup.Add((int)moduleFunctionForStartup);
                }
            }

            return (listModuleForcedStartup.Count > 0)
                ? string.Join(",", listModuleForcedStartup)
                : "(0)";
        }
        #endregion
    }
}
