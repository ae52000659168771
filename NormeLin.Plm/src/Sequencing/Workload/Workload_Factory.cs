/*
 * Reads workload rows through the PLM.WKL procedures, deletes or counts them, and saves a changed
 * table back. Each read method stores its data adapter in the shared static field da, and Save
 * writes through that field, so a table should be saved right after the read that produced it. For
 * example, after GetById and then GetByPcsIds, Save uses the adapter from GetByPcsIds. DeleteAll
 * and NbEnregistrement do not touch da.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Plm.Sequencing.Workload
{
	public static class Workload_Factory
	{
		static DbDataAdapter da;
		public static Workload_Table GetAll()
		{
			return new Workload_Table(ConnexionManager.PlmMain.GetSPAll("PLM.WKL_SEL", ref da));

		}
		public static Workload_Table GetById(int id)
		{
			return new Workload_Table(ConnexionManager.PlmMain.GetSPById("PLM.WKL_SEL_BY_ID", "PWKLID", id, ref da));
		}
		public static Workload_Table GetForRscIdListBetweenDates(List<int> ids, DateTime s, DateTime e)
		{
			DbCommand cmd;
			Workload_Table obj;
			SP_DataTable dt = null;
			try
			{
				var query = "PLM.WKL_SEL_FOR_RSC_ID_TABLE_BETWEEN_WKL_DATE";

				cmd = ConnexionManager.PlmMain.GetCommand(query);
				ConnexionManager.PlmMain.AddParameter(cmd, "PWKLDATESTART", DbType.DateTime, s);
				ConnexionManager.PlmMain.AddParameter(cmd, "PWKLDATEEND", DbType.DateTime, e);
				// The resource ids go as one table-valued parameter built by ToSqlDataRecordList,
				// so the whole list travels in a single call rather than one query per id.
				ConnexionManager.PlmMain.AddTableParameter(cmd,
					"TVP_RESOURCE_ID",
					ids.ToSqlDataRecordList("TInteger"),
					"TVP_ID");
				// The date bounds and the id table are all bound before the adapter is built,
				// since the adapter runs the command as configured.
				da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

				obj = new Workload_Table(dt);
			}
			catch
			{
				obj = null;
			}

			return obj;
		}
        public static Workload_Table GetByPcsIds(IEnumerable<int> pcsIds)
		{
			DbCommand cmd;
			Workload_Table obj;
			SP_DataTable dt = null;
			try
			{
				var query = "PLM.WKL_SEL_BY_PCS_ID_TABLE";

				cmd = ConnexionManager.PlmMain.GetCommand(query);
				// As in the date query, the ids go as one table parameter, here named @PCS_ID with
				// column ID.
				ConnexionManager.PlmMain.AddTableParameter(cmd,
					"@PCS_ID",
					pcsIds.ToSqlDataRecordList("TInteger"),
					"ID");
				da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
				obj = new Workload_Table(dt);
			}
			catch
			{
				obj = null;
			}

			return obj;
		}
        public static Workload_Table GetBySomeParam(int someParam)
		{
			DbCommand cmd;
			Workload_Table obj;
			SP_DataTable dt = null;
			try
			{
				var query = "PLM.WKL_SEL_SOMEPARAM";

				cmd = ConnexionManager.PlmMain.GetCommand(query);
				ConnexionManager.PlmMain.AddParameter(cmd, "PIWEID", DbType.Int32, someParam);
				da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
				obj = new Workload_Table(dt);
			}
			catch
			{
				obj = null;
			}

			return obj;
		}
		public static void DeleteAll()
		{
			ConnexionManager.PlmMain.DeleteAll("PLM.WKL_DEL_ALL");
		}
		public static int NbEnregistrement()
		{
			// Counts the rows of PLM.WKL by table name rather than through a procedure.
			return ConnexionManager.PlmMain.GetRowCount("PLM.WKL");
		}

		public static void Save(Workload_Table table)
		{

			ConnexionManager.PlmMain.SaveTable(da, table);
		}
	}
}
