/*
 * Reads and saves UGR_FUNCTION rights rows, with each fetch returning an Ugr_Function_Table and
 * leaving its data adapter in one static field. GetByGrpId loads rows by group through a stored
 * procedure. The two rights methods build SQL text that joins functions and modules, add optional
 * joins and filters from RightsArgs, bind parameters and run the command. Save writes changes back
 * through the adapter stored by the most recent fetch, so a table should be saved after the fetch
 * that produced it and before another fetch replaces that adapter.
 */
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Rights;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace NormeLin.Base.Ugr_Function
{
  public static class Ugr_Function_Factory
  {
    /// <summary>
    /// Every method of the class shares this field, and each fetch overwrites it, so interleaved
    /// fetches leave Save using the adapter of the last one.
    /// </summary>
    private static DbDataAdapter dataAdapter;

    /// <summary>
    /// Runs the stored procedure on PlmMain with the group id bound under the parameter name
    /// iIdGrp, and keeps the resulting adapter for Save.
    /// </summary>
    public static Ugr_Function_Table GetByGrpId(int iIdGrp)
    {
      return new Ugr_Function_Table(ConnexionManager.PlmMain.GetSPById("Sp_Ugr_Function_By_Grp_Id", nameof (iIdGrp), iIdGrp, ref dataAdapter));
    }

    /// <summary>
    /// Commits the table on PlmMain through the adapter kept by the latest fetch, whichever
    /// connection that fetch used.
    /// </summary>
    public static void Save(Ugr_Function_Table tblUgrFunctionTable)
    {
      ConnexionManager.PlmMain.SaveTable(dataAdapter, (SOLVEVAN_Table) tblUgrFunctionTable);
    }

    /// <summary>
    /// Builds and runs a query for one user's function rights, found by UserId or UserLogin. Module
    /// function ids, module category and company can narrow it, and ExpandMode chooses extra joins.
    /// Falls back to PlmMain when no connection is given.
    /// </summary>
    public static Ugr_Function_Table GetUserModuleFunctionRights(
      RightsArgs rightsArgs,
      ConnectionFlavorBase cnxObject = null)
    {
      if (cnxObject == null)
        cnxObject = (ConnectionFlavorBase) ConnexionManager.PlmMain;
      string str1 = "";
      string userLogin = rightsArgs.UserLogin;
      int userId = rightsArgs.UserId;
      HashSet<int> moduleFunctionIds = rightsArgs.ModuleFunctionIds;
      int moduleCategoryId = rightsArgs.ModuleCategoryId;
      int companyId = rightsArgs.CompanyId;
      // A blank login with no positive id leaves nothing to identify the user, so the call fails
      // before any SQL is built.
      if (string.IsNullOrWhiteSpace(userLogin) && userId <= 0)
        throw new ArgumentException("Au moins userId ou userLogin doivent être renseignés.", nameof (rightsArgs));
      // The login filter applies only when there is no positive id. With userId 5 and login
      // "jdoe", only EMPLOYEE_ID = @userId applies and the login is ignored.
      if (!string.IsNullOrEmpty(userLogin) && userId <= 0)
        str1 = "and u.USER_ACTIVE = 1 and u.USER_LOGIN = @userLogin";
      SP_DataTable dt = null;
      // Placeholders {1} to {4} are optional joins, and {0}, {5} and {7} are extra WHERE
      // conditions, each fragment tied to its condition through If. {6} also puts the company
      // condition in the ON clause of the functions join. The select list and both user filters
      // use alias u, which is joined only when ExpandMode includes Employees.
      string str2 = string.Format("SELECT uf.*, f.FCT_NAME, f.FCT_FCM_ID, f.FCT_TYPE, fm.FCM_CODE, u.USER_LOGIN, uf.UFC_COMPANY_ID, uf.UFC_USER_ID " + Environment.NewLine + 
                     "FROM UGR_FUNCTION uf  " + Environment.NewLine + 
                     "INNER JOIN FCT_FUNCTIONS f on f.FCT_ID = uf.UFC_FUNCTION_ID {6}" + Environment.NewLine + 
                     "INNER JOIN FCM_MODULES fm on fm.FCM_ID = f.FCT_FCM_ID" + Environment.NewLine + 
                     "{1}" + Environment.NewLine + 
                     "{2}" + Environment.NewLine + 
                     "{3}" + Environment.NewLine + 
                     "{4}" + Environment.NewLine + 
                     "WHERE uf.UFC_DEL_DATE IS NULL " + Environment.NewLine + 
                     (userId > 0 ? "AND u.EMPLOYEE_ID = @userId " : "") + Environment.NewLine + 
                     "{0} {5} {7}",
                     str1,
                     "INNER JOIN EMP_EMPLOYEES u ON u.EMPLOYEE_ID = uf.UFC_USER_ID AND u.EMPLOYEE_ID > 0 ".If(rightsArgs.ExpandMode.HasFlag(RightsExpandMode.Employees)),
                     "INNER JOIN UGR_USER_GROUP ug ON ug.USRG_ID = uf.UFC_USER_GROUP_ID ".If(rightsArgs.ExpandMode.HasFlag(RightsExpandMode.Groups)),
                     "INNER JOIN FMF_MOD_FUNCTION fmf on fmf.FMF_FUNCTION_ID = uf.UFC_FUNCTION_ID AND fmf.FMF_ID in @fmfIds ".If(moduleFunctionIds != null && moduleFunctionIds.Count > 0),
                     "INNER JOIN FMC_MOD_CATEGORY fmc on fmc.FMC_ID = fm.FCM_FMC_ID ".If(moduleCategoryId > 0 || rightsArgs.ExpandMode.HasFlag(RightsExpandMode.Modules)),
                     "AND fmc.FMC_ID = @fmcId ".If(moduleCategoryId > 0),
                     "AND uf.UFC_COMPANY_ID = @cpyId ".If(companyId > 0),
                     "AND uf.UFC_COMPANY_ID = @cpyId ".If(companyId > 0));
      DbCommand command = cnxObject.GetCommand(str2);
      // Binds exactly one identifier, the one matching the branch that chose the WHERE condition
      // above.
      if (userId > 0)
        cnxObject.AddIntParameter(command, "userId", userId);
      else
        cnxObject.AddStringParameter(command, "userLogin", userLogin);
      // Both ids are bound even when they are zero and their conditions are left out of the text.
      cnxObject.AddIntParameter(command, "cpyId", companyId);
      cnxObject.AddIntParameter(command, "fmcId", moduleCategoryId);
      // Only an MS SQL connection can bind the id list, and this check runs even when no list is
      // given.
      if (!(cnxObject is ConnectionMsSqlBase mSqLcnx))
        throw new ArgumentOutOfRangeException("SqlCnx expected");
      if (moduleFunctionIds != null && moduleFunctionIds.Count > 0)
        mSqLcnx.AddIdListParameter(command, moduleFunctionIds, "fmfIds");
      Ugr_Function_Factory.dataAdapter = cnxObject.GetSPTableEtDataAdapter(command, ref dt);
      return new Ugr_Function_Table(dt);
    }

    /// <summary>
    /// Follows the same query and flow as GetUserModuleFunctionRights but is keyed by EmployeeId or
    /// EmployeeBadge. The badge is selected as USER_LOGIN so the result columns match, and its
    /// value is bound under the userLogin parameter name.
    /// </summary>
    public static Ugr_Function_Table GetEmployeeModuleFunctionRights(
      RightsArgs rightsArgs,
      ConnectionFlavorBase cnxObject = null)
    {
      if (cnxObject == null)
        cnxObject = (ConnectionFlavorBase) ConnexionManager.PlmMain;
      string str1 = "";
      string employeeBadge = rightsArgs.EmployeeBadge;
      int employeeId = rightsArgs.EmployeeId;
      HashSet<int> moduleFunctionIds = rightsArgs.ModuleFunctionIds;
      int moduleCategoryId = rightsArgs.ModuleCategoryId;
      int companyId = rightsArgs.CompanyId;
      if (string.IsNullOrWhiteSpace(employeeBadge) && employeeId <= 0)
        throw new ArgumentException("Au moins userId ou userLogin doivent être renseignés.", nameof (rightsArgs));
      if (!string.IsNullOrEmpty(employeeBadge) && employeeId <= 0)
        str1 = "and u.USER_ACTIVE = 1 and u.EMPLOYEE_BADGE = @userLogin";
      SP_DataTable dt = null;
      string str2 = string.Format("SELECT uf.*, f.FCT_NAME, f.FCT_FCM_ID, f.FCT_TYPE, fm.FCM_CODE, u.EMPLOYEE_BADGE USER_LOGIN, uf.UFC_COMPANY_ID, uf.UFC_USER_ID " + Environment.NewLine + 
                     "FROM UGR_FUNCTION uf  " + Environment.NewLine + 
                     "INNER JOIN FCT_FUNCTIONS f on f.FCT_ID = uf.UFC_FUNCTION_ID {6}" + Environment.NewLine + 
                     "INNER JOIN FCM_MODULES fm on fm.FCM_ID = f.FCT_FCM_ID" + Environment.NewLine + 
                     "{1}" + Environment.NewLine + 
                     "{2}" + Environment.NewLine + 
                     "{3}" + Environment.NewLine + 
                     "{4}" + Environment.NewLine + 
                     "WHERE uf.UFC_DEL_DATE IS NULL " + Environment.NewLine + 
                     (employeeId > 0 ? "AND u.EMPLOYEE_ID = @userId " : "") + Environment.NewLine + 
                     "{0} {5} {7}",
                     str1,
                     "INNER JOIN EMP_EMPLOYEES u ON u.EMPLOYEE_ID = uf.UFC_USER_ID AND u.EMPLOYEE_ID > 0 ".If(rightsArgs.ExpandMode.HasFlag(RightsExpandMode.Employees)),
                     "INNER JOIN UGR_USER_GROUP ug ON ug.USRG_ID = uf.UFC_USER_GROUP_ID ".If(rightsArgs.ExpandMode.HasFlag(RightsExpandMode.Groups)),
                     "INNER JOIN FMF_MOD_FUNCTION fmf on fmf.FMF_FUNCTION_ID = uf.UFC_FUNCTION_ID AND fmf.FMF_ID in @fmfIds ".If(moduleFunctionIds != null && moduleFunctionIds.Count > 0),
                     "INNER JOIN FMC_MOD_CATEGORY fmc on fmc.FMC_ID = fm.FCM_FMC_ID ".If(moduleCategoryId > 0 || rightsArgs.ExpandMode.HasFlag(RightsExpandMode.Modules)),
                     "AND fmc.FMC_ID = @fmcId ".If(moduleCategoryId > 0),
                     "AND uf.UFC_COMPANY_ID = @cpyId ".If(companyId > 0),
                     "AND uf.UFC_COMPANY_ID = @cpyId ".If(companyId > 0));
      DbCommand command = cnxObject.GetCommand(str2);
      if (employeeId > 0)
        cnxObject.AddIntParameter(command, "userId", employeeId);
      else
        cnxObject.AddStringParameter(command, "userLogin", employeeBadge);
      cnxObject.AddIntParameter(command, "cpyId", companyId);
      cnxObject.AddIntParameter(command, "fmcId", moduleCategoryId);
      if (!(cnxObject is ConnectionMsSqlBase mSqLcnx))
        throw new ArgumentOutOfRangeException("SqlCnx expected");
      if (moduleFunctionIds != null && moduleFunctionIds.Count > 0)
        mSqLcnx.AddIdListParameter(command, moduleFunctionIds, "fmfIds");
      Ugr_Function_Factory.dataAdapter = cnxObject.GetSPTableEtDataAdapter(command, ref dt);
      return new Ugr_Function_Table(dt);
    }
  }
}
