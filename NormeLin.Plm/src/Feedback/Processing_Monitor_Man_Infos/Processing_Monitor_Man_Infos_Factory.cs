/*
 * Loads, counts, clears and saves the Processing_Monitor_Man_Infos table through ConnexionManager
 * connections. Both loaders keep the data adapter they obtain in the shared static field da, and
 * Save passes that same adapter to SaveTable. A table must therefore be loaded before it is saved,
 * and each later load replaces the adapter that every save uses. Methods taking a cnxObject fall
 * back to ConnexionManager.Default when it is null.
 */
using System;
using ValvoNia.Base;
using System.Data;
using ValvoNia.Cn;
using System.Data.Common;
using ValvoNia.Base.Data;
using System.Resources;
using ValvoNia.Services;

namespace NormeLin.Plm.Feedback.Processing_Monitor_Man_Infos
{
	public static class Processing_Monitor_Man_Infos_Factory
	{
        /// <summary>
        /// Shared by all callers and null until GetAll or GetByMefId runs; it always holds the
        /// adapter from the latest load.
        /// </summary>
        static DbDataAdapter da;

        public static Processing_Monitor_Man_Infos_Table GetAll()
		{
			return new Processing_Monitor_Man_Infos_Table(ConnexionManager.PlmMain.GetSPAll("Processing_Monitor_Man_Infos", ref da));
		}
		
        public static Processing_Monitor_Man_Infos_Table GetByMefId(int mefId)
		{
			string strSql = string.Empty;
			DbCommand dbCom;
			SP_DataTable dt = null;

			strSql = "";
            strSql += "SELECT *" + Environment.NewLine;
            strSql += " FROM [Processing_Monitor_Man_Infos]" + Environment.NewLine;
            strSql += " ;";
			
			dbCom = ConnexionManager.Default.GetCommand(strSql);

            ConnexionManager.Default.AddParameter(dbCom, "@mefId", DbType.Int32, mefId);
            
			// dt is filled through ref, and the adapter returned here overwrites the one an
			// earlier GetAll stored.
			da = ConnexionManager.Default.GetSPTableEtDataAdapter(dbCom, ref dt);
			dt.TableName = "Processing_Monitor_Man_Infos";
			return new Processing_Monitor_Man_Infos_Table(dt);
		}
		
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.Default;

			cnxObject.DeleteAll("Processing_Monitor_Man_Infos");			
		}
		
		public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.Default;

			return cnxObject.GetRowCount("Processing_Monitor_Man_Infos");
		}
		
        public static void Save(Processing_Monitor_Man_Infos_Table tblProcessing_Monitor_Man_Infos, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.Default;
			
			cnxObject.SaveTable(da, tblProcessing_Monitor_Man_Infos);
		}
	}
}
