/*
 * Loads, counts, deletes and saves detail rows through database connection objects, and wraps each
 * loaded result in a WelderApprovalDet_Table. The loaders share the static adapter
 * QrpWelderApprovalDet. GetAll and GetById pass it by ref to the connection, while GetAllWithTrad
 * and GetByWappId assign it from GetSPTableEtDataAdapter. Save then hands that same adapter to
 * SaveTable, so a load must come before a save, and the most recent load decides which adapter the
 * save uses. The two custom queries run on ConnexionManager.PlmMain with the current language as a
 * parameter; the other methods use the passed connection or ConnexionManager.Default.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using ValvoNia.Cn;

namespace NormeLin.Plm.WelderApprovalDet
{
	public static class WelderApprovalDet_Factory
	{
		/// <summary>
		/// Set by the most recent load and read only by Save, so loading something else before
		/// saving changes which adapter Save passes on.
		/// </summary>
		private static DbDataAdapter QrpWelderApprovalDet;
		
		public static WelderApprovalDet_Table GetAll(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
			// Passing the adapter by ref lets the connection assign it, which Save later relies
			// on.
			return new WelderApprovalDet_Table(cnxObject.GetSPAll(lm.iwe(490514), ref QrpWelderApprovalDet));
		}
		
		public static WelderApprovalDet_Table GetById(int id, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
			return new WelderApprovalDet_Table(cnxObject.GetSPById(lm.iwe(491518), lm.iwe(491216),
			                       id, ref QrpWelderApprovalDet));
		}
		
		public static WelderApprovalDet_Table GetAllWithTrad()
		{
            try
            {
                DbCommand c;
                SP_DataTable t = null;
                string cmd = string.Empty;
                // Each line is appended with a newline, and the joined text becomes the command
                // run on PlmMain, whatever ConnexionManager.Default is.
                cmd+=lm.iwe(461018) + Environment.NewLine;
                cmd+=lm.iwe(460980) + Environment.NewLine;
                cmd+=lm.iwe(461002) + Environment.NewLine;
                cmd+=lm.iwe(460943) + Environment.NewLine;
                cmd+=lm.iwe(461098) + Environment.NewLine;
                cmd+=lm.iwe(461108) + Environment.NewLine;
                cmd+=lm.iwe(460929) + Environment.NewLine;
                cmd+=lm.iwe(461009) + Environment.NewLine;
                c = ConnexionManager.PlmMain.GetCommand(cmd);
                // The language is bound as the Int32 value of Variables.Langue, so the result rows
                // follow the current language.
                ConnexionManager.PlmMain.AddParameter(c, lm.iwe(461137), DbType.Int32, (int)ValvoNia.Base.Variables.Langue);
                QrpWelderApprovalDet = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(c, ref t);
                // This must run on the loaded table before it is wrapped, so the two columns it
                // unlocks can be written in the rows.
                SetQrpAllowDBNull(t);
                return new WelderApprovalDet_Table(t);
            }
            catch
            {
                // Any failure while building or running the query returns null instead of
                // throwing, so callers must check the result.
                return null;
            }
		}
		
		public static WelderApprovalDet_Table GetByWappId(int wappId)
		{
            try
            {
                DbCommand c;
                SP_DataTable t = null;
                string cmd = string.Empty;
                cmd+=lm.iwe(461052) + Environment.NewLine;
                cmd+=lm.iwe(461219) + Environment.NewLine;
                cmd+=lm.iwe(461348) + Environment.NewLine;
                cmd+=lm.iwe(462284) + Environment.NewLine;
                cmd+=lm.iwe(460929) + Environment.NewLine;
                cmd+=lm.iwe(462174) + Environment.NewLine;
                cmd+=lm.iwe(462099) + Environment.NewLine;
                cmd+=lm.iwe(462077) + Environment.NewLine;
                cmd+=lm.iwe(461009) + Environment.NewLine;
                c = ConnexionManager.PlmMain.GetCommand(cmd);
                // wappId is bound as a parameter rather than joined into the command text.
                ConnexionManager.PlmMain.AddParameter(c, lm.iwe(462330), DbType.Int32, wappId);
                ConnexionManager.PlmMain.AddParameter(c, lm.iwe(462323), DbType.Int32, (int)ValvoNia.Base.Variables.Langue);
                QrpWelderApprovalDet = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(c, ref t);
                SetQrpAllowDBNull(t);
                return new WelderApprovalDet_Table(t);
            }
            catch
            {
                return null;
            }
		}
		
		public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
			cnxObject.DeleteAll(lm.iwe(461890));
		}
		
		public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
			return cnxObject.GetRowCount(lm.iwe(461858));
		}

		/// <summary>
		/// The connection argument chooses only the connection object; the adapter always comes
		/// from the last load.
		/// </summary>
		public static void Save(WelderApprovalDet_Table tblWelderApprovalDet, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
			cnxObject.SaveTable(QrpWelderApprovalDet, tblWelderApprovalDet);
		}

		public static DbCommand GetCommandDeleteByWappIds(List<int> wappIds)
		{
			// An empty list returns null before any command is built. Otherwise the caller gets an
			// unexecuted command to run, with all ids bound as one integer-list parameter.
			if (wappIds.Count > 0)
			{
				try
				{
					DbCommand c;
					string cmd = string.Empty;
					cmd+=lm.iwe(461878) + Environment.NewLine;
					cmd+=lm.iwe(462800) + Environment.NewLine;
					cmd+=lm.iwe(461842) + Environment.NewLine;
					c = ConnexionManager.PlmMain.GetCommand(cmd);
                    ConnexionManager.PlmMain.AddIntListParameter(c, lm.iwe(462811), wappIds.ToArray());
					return c;
				}
				catch
				{
					return null;
				}
			}
            else return null;
		}

		public static string GetTestTypeFilter(int wappId)
		{
			// The filter selects one approval's rows in Test mode under the test-type enumeration,
			// the same rows AddDefaultTestTypes checks before seeding.
			return GetEnumFilter(wappId, (int)WelderApprovalMode.Test, (int)NormeLin.Base.EnumTable.WeldingEnumId.TestType);
		}

		public static string GetEnumFilter(int wappId, int mode, int enumId)
		{
			// The three integers are formatted into one row filter, which the table passes to
			// SelectDataRows or Filter.
			return string.Format(lm.iwe(462778),wappId,mode,enumId);
		}

		private static void SetQrpAllowDBNull(SP_DataTable dt)
		{
			// Each column is checked first, so a result lacking either one is left unchanged
			// instead of failing.
			if (dt.Columns.Contains(lm.iwe(462661))) { dt.Columns[lm.iwe(462661)].ReadOnly = false; }
			if (dt.Columns.Contains(lm.iwe(463994))) { dt.Columns[lm.iwe(463994)].ReadOnly = false; }
		}
	}
}
