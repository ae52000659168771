/*
 * Reads traceability report rows through stored procedures or a dynamic query, saves edits back,
 * and joins drawing names into a quoted list. Every read method stores its data adapter in the
 * shared static field da, and Save writes through that adapter, so Save uses whichever read ran
 * last.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Plm.Report.Report_Traceability
{
	public static class Report_Traceability_Factory
	{
		static DbDataAdapter da;
		public static Report_Traceability_Table GetAll()
		{
			return new Report_Traceability_Table(ConnexionManager.PlmMain.GetSPAll("PLM.REP_ANA_ALL", ref da));

		}
		public static Report_Traceability_Table GetTblEmpty()
		{
			return new Report_Traceability_Table(ConnexionManager.PlmMain.GetSPById("PLM.REP_ANA_SEL_BY_ID", "PID", -1, ref da));
		}
		public static Report_Traceability_Table GetForGuid(string guid, ConnectionFlavorBase cnxObject = null)
		{
            // With no connection given, the default connection is used, not PlmMain, which the
            // other reads and Save use.
            if(cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
			DbCommand cmd;
			Report_Traceability_Table obj;
			SP_DataTable dt = null;
			try
			{
                var query = "PLM.REP_ANA_SEL_BY_ID_DYNAMIC" + System.Environment.NewLine;
				query += "WHERE REP_ANA.GUID IN (@PGUID)" + System.Environment.NewLine;
				query += "ORDER BY SORT_ORDER;" + System.Environment.NewLine;

				cmd = cnxObject.GetCommand(query);
                // The guid is bound as one string parameter, so the IN clause matches that single
                // value.
                cnxObject.AddParameter(cmd, "PGUID", DbType.String, guid);
				da = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);
				obj = new Report_Traceability_Table(dt);
			}
			catch
			{
				obj = null;
			}

			return obj;
		}
		public static void Save(Report_Traceability_Table table)
		{

			ConnexionManager.PlmMain.SaveTable(da, table);
		}
		public static string GetTrackingIds(Report_Traceability_Table table)
		{
			string s = string.Empty;
			// Rows whose DWGNAM is empty are skipped; every other name is wrapped in single quotes
			// and appended after a comma.
			foreach (var row in table)
			{
				if (string.IsNullOrEmpty(row["DWGNAM"].ToString()))
					continue;

				if (s != string.Empty)
					s += ",";

				s += "'" + row["DWGNAM"].ToString() + "'";
			}

			char c = ',';
			// Splitting on commas and keeping the distinct trimmed parts removes repeated names:
			// names A, B, A give 'A','B','A' and then 'A','B'. An empty table returns an empty
			// string.
			var list = s.Split(c).Select(x => x.Trim()).Distinct();
			s = string.Join(c.ToString(), list);

			return s;
		}
	}
}
