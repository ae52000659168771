/*
 * Reads, saves and deletes welder approval renewal rows through the connection layer. GetAll and
 * GetById call named stored procedures, while GetByWappId builds its own SQL. Every read stores
 * the data adapter it used in the shared _dataAdapter field, and Save writes a table back through
 * that adapter. A table should therefore be saved after the read that produced it and before
 * another read replaces the adapter. GetCommandDeleteByWappIds only builds a delete command for
 * the caller to run.
 */
using System;
using System.Data;
using System.Data.Common;

using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Plm.WelderApprovalRenewal
{
	public  static class WelderApprovalRenewal_Factory
	{
		/// <summary>
		/// Shared by all reads and by Save across the whole process, and each read overwrites it.
		/// </summary>
		private static DbDataAdapter _dataAdapter;
					public static WelderApprovalRenewal_Table GetAll(ConnectionFlavorBase  cnxObject = null)
					{
						// A null connection falls back to ConnexionManager.Default, and every
						// method taking cnxObject follows the same rule.
						if (cnxObject == null) cnxObject = ConnexionManager.Default;
						return new WelderApprovalRenewal_Table(cnxObject.GetSPAll("NormeLin.Plm.WelderApprovalRenewal.Factory.GetAll", ref _dataAdapter));
					}

					public static WelderApprovalRenewal_Table GetById(int idWelderApprovalRenewal,  ConnectionFlavorBase cnxObject= null)
					{
						if (cnxObject == null) cnxObject = ConnexionManager.Default;
						return new WelderApprovalRenewal_Table(cnxObject.GetSPById("NormeLin.Plm.WelderApprovalRenewal.Factory.GetById", "@WAPR_ID", idWelderApprovalRenewal, ref _dataAdapter, ""));
					}

					/// <summary>
					/// Fetches the renewals of one approval, newest WAPR_DATE first, with only
					/// WAPR_ID, WAPR_DATE and WAPR_VALID filled. Any exception yields null instead
					/// of a table.
					/// </summary>
					public static WelderApprovalRenewal_Table GetByWappId(int wappId)
        {
            try
            {
                SP_DataTable spDt = null;

                string sSql = "select WAPR_ID";
                sSql += Environment.NewLine;
                sSql += "  , WAPR_DATE";
                sSql += Environment.NewLine;
                sSql += "  , WAPR_VALID";
                sSql += Environment.NewLine;
                sSql += " from WelderApprovalRenewal";
                sSql += Environment.NewLine;
                sSql += " where WAPP_ID = @WAPP_ID";
                sSql += Environment.NewLine;
                sSql += " order by WAPR_DATE desc";

                DbCommand command = ConnexionManager.Default.GetCommand(sSql);
				ConnexionManager.PlmMain.AddParameter(command, "WAPP_ID", DbType.Int32, wappId);
                _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref spDt);

                return new WelderApprovalRenewal_Table( spDt);
            }
            catch
            {
                return null;
            }
		}

					public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
					{
						if (cnxObject == null) cnxObject = ConnexionManager.Default;
						cnxObject.DeleteAll("NormeLin.Plm.WelderApprovalRenewal.Factory.DeleteAll");
					}

					public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
					{
						if (cnxObject == null) cnxObject = ConnexionManager.Default;
						return cnxObject.GetRowCount("NormeLin.Plm.WelderApprovalRenewal.Factory.NbEnregistrement");
					}

					public static void Save (WelderApprovalRenewal_Table tblWelderApprovalRenewal,ConnectionFlavorBase cnxObject = null )
					
				{
    
					if (cnxObject == null) 
						cnxObject = ConnexionManager.Default;
					cnxObject.SaveTable(_dataAdapter, tblWelderApprovalRenewal);
				
				}


        /// <summary>
        /// Returns a command that deletes renewals whose WAPP_ID is in the list. It returns null
        /// when the list is empty or when building the command throws, which includes PlmMain not
        /// being a ConnectionMsSqlBase. The command is not executed here.
        /// </summary>
        public static DbCommand GetCommandDeleteByWappIds(List<int> wappIds)
        {
            if (wappIds.Count > 0)
            {
                try
                {
                    string sql = "";
                    sql = sql + "delete" + " WelderApprovalRenewal" + Environment.NewLine;
                    sql = sql + " where " + " WAPP_ID in @intList" + Environment.NewLine;
                    DbCommand command = ConnexionManager.PlmMain.GetCommand(sql);
					((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "@intList", wappIds.ToArray());
                    return command;
                }
                catch
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
	}
}
