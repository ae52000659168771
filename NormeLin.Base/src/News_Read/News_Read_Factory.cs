/*
 * Static data access for NEWS_READ through stored procedures on the main PLM connection, plus two
 * helpers keyed on the current machine and user: SetExcluded records one GUID with the current
 * time, and GetExcluded returns every GUID stored for that pair.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Common;
using System.Collections.Generic;
using ValvoNia;
using ValvoNia.Base;
using NormeLin;
using static NormeLin.Base.Properties.Resources;

namespace NormeLin.Base.News_Read 
{
    #region FACTORY
	
	public static class News_Read_Factory 
	{
        /// <summary>
        /// Shared by GetAll, GetByGuid and Save; it is null until one of the two fetches passes it
        /// by reference.
        /// </summary>
        static DbDataAdapter adapter;
		
		public static News_Read_Table GetAll(ConnectionMsSql cnxObject = null) {
			if(cnxObject == null) cnxObject = ConnexionManager.PlmMain;
			SP_DataTable dt = ((ConnectionFlavorBase)cnxObject).GetSPAll("News_Read_GetAll", ref adapter);
			return new News_Read_Table(dt);
		}


        public static News_Read_Table GetByGuid(System.Guid guid) {
				SP_DataTable result = ConnexionManager.PlmMain.GetSPByGuid("News_Read_GetByGuid", "@NEW_GUID", guid, ref adapter);
				return new News_Read_Table(result);
		}

		public static void DeleteAll() {
			ConnexionManager.PlmMain.DeleteAll("News_Read_DeleteAll");
		}

		public static int NbEnregistrement() {
			return ConnexionManager.PlmMain.GetRowCount("News_Read_RowCount");
		}
		public static void Save(News_Read_Table table) {
			ConnexionManager.PlmMain.SaveTable(adapter, table);
		}

		public static void SetExcluded(Guid guid) {
			string sql = "News_Read_InsertOnDup";
			DbCommand cmd;
			{
				cmd  = ConnexionManager.PlmMain.GetCommand(sql);
				ConnexionManager.PlmMain.AddGuidParameter(cmd, "@NEW_GUID", new Guid?(guid));	
				ConnexionManager.PlmMain.AddStringParameter(cmd, "@NWR_COMPUTER", Env.MachineID);
				ConnexionManager.PlmMain.AddIntParameter(cmd,"@USR_ID",CurrentUser.ID);
				// DateTime.Now is local machine time, not UTC.
				ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "@NWR_DTE", DateTime.Now);
				int nbLines = cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Queries the database on every call with no caching; ExcludedManager keeps the copy it
		/// loads.
		/// </summary>
		public static HashSet <Guid> GetExcluded() {
			HashSet<Guid> ret = new HashSet<Guid>();
			string sql = "News_Read_SelectByComputer";
			DbCommand cmd;
			SP_DataTable dt = null;
			{
				cmd  = ConnexionManager.PlmMain.GetCommand(sql);
				ConnexionManager.PlmMain.AddStringParameter(cmd, "@NWR_COMPUTER", Env.MachineID);
				ConnexionManager.PlmMain.AddIntParameter(cmd,"@USR_ID",CurrentUser.ID);
				ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
				foreach(System.Data.DataRow row in dt.Rows) 
					ret.Add((Guid)row["NEW_GUID"]);
			}
			return ret;
		}

    }
    #endregion FACTORY
}
