/*
 * Static data access for the NEWS table: each method calls one stored procedure, and the two reads
 * wrap the returned SP_DataTable in a News_Table.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Common;
using ValvoNia;
using NormeLin;
using static NormeLin.Base.Properties.Resources;

namespace NormeLin.Base.News 
{
    #region FACTORY
	
	public static class News_Factory 
	{
        /// <summary>
        /// Shared by every method here; it is null until GetAll or GetByGuid passes it by
        /// reference, and Save reuses whatever it then holds.
        /// </summary>
        static DbDataAdapter adapter;
		
		public static News_Table GetAll(ConnectionMsSql cnxObject = null) {
			// A null argument falls back to the main PLM connection, which the other methods
			// always use.
			if(cnxObject == null) cnxObject = ConnexionManager.PlmMain;
			SP_DataTable dt = ((ConnectionFlavorBase)cnxObject).GetSPAll("News_GetAll", ref adapter);
			return new News_Table(dt);
		}


        public static News_Table GetByGuid(System.Guid guid) {
				SP_DataTable result = ConnexionManager.PlmMain.GetSPByGuid("News_GetByGuid", "@NEW_GUID", guid, ref adapter);
				return new News_Table(result);
		}

		public static void DeleteAll() {
			ConnexionManager.PlmMain.DeleteAll("News_DeleteAll");
		}

		public static int NbEnregistrement() {
			return ConnexionManager.PlmMain.GetRowCount("News_RowCount");
		}
		public static void Save(News_Table table) {
			ConnexionManager.PlmMain.SaveTable(adapter, table);
		}

    }
    #endregion FACTORY
}
