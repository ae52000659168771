/*
 * Holds ASSEMBLY_CATEGORY_TIME rows, which give a time for a category, a count and a weight, and
 * loads and saves them through Assembly_Category_Time_Factory. The table builds DataTable filter
 * strings to find rows by count, weight or both, and to pick a time for a heavier weight. It also
 * adds or removes rows in memory. The factory reads through stored procedures or, in GetByComId,
 * an inline joined query. It keeps the returned adapter in a static field that Save reuses, so a
 * save should follow a read from this factory.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data;
using System;
using System.Globalization;
using ValvoNia.Base.Extensions;
using NormeLin;

namespace NormeLin.Base.Assembly_Category_Time{
	public class Assembly_Category_Time_Table : Table<Assembly_Category_Time_Row>
	{
		public  Assembly_Category_Time_Table(SP_DataTable dt) : base(dt)
		{

		}

		public  Assembly_Category_Time_Table() : base()
		{

		}

		protected override void SetDescription()
		{
			nomTable = "ASSEMBLY_CATEGORY_TIME";
			CreateStandardColumn(Description.Fields.DATC,
								Description.Fields.DATM,Description.Fields.USR_IDC,Description.Fields.USR_IDM);
			CreateColumn(Description.Fields.ASS_CAT_TIM_TIME);
			// The key is the combination of category id, count and weight, so the same count and
			// weight can recur across categories.
			CreateKey( Description.Fields.ASS_CAT_ID,Description.Fields.ASS_CAT_TIM_NB,
						 Description.Fields.ASS_CAT_TIM_WEIGHT);
		}

		protected override void GoFactorySave()
		{
			Assembly_Category_Time_Factory.Save(this);
		}

		/// <summary>
		/// Returns null rather than an empty array when no row has the given count; callers check
		/// for null before using the result.
		/// </summary>
		public  Assembly_Category_Time_Row[] FindByNb(int nb)
		{
			DataRow[] rows = SelectDataRows(string.Format(Description.Fields.ASS_CAT_TIM_NB + "={0}", nb));
			if (rows.Length > 0)
				return new List<Assembly_Category_Time_Row>(from row in rows select row.ToSpRow<Assembly_Category_Time_Row>()).ToArray();
			else
				return null;
		}

		public  Assembly_Category_Time_Row[] FindByWeight(double weight)
		{
			// The double is formatted with the invariant culture, so the filter text always uses a
			// dot decimal separator.
			DataRow[] rows = SelectDataRows(string.Format(CultureInfo.InvariantCulture, Description.Fields.ASS_CAT_TIM_WEIGHT + "={0}", weight));
			if (rows.Length > 0)
				return new List<Assembly_Category_Time_Row>(from row in rows select row.ToSpRow<Assembly_Category_Time_Row>()).ToArray();
			else
				return null;
		}

		/// <summary>
		/// For nb 3 and weight 2.5 the filter is ASS_CAT_TIM_NB=3 and ASS_CAT_TIM_WEIGHT=2.5; when
		/// rows of several categories match, only the first is returned, and null is returned when
		/// none match.
		/// </summary>
		public Assembly_Category_Time_Row FindByNbAndWeight(int nb,double weight)
		{
			DataRow[] rows = SelectDataRows(string.Format(CultureInfo.InvariantCulture, Description.Fields.ASS_CAT_TIM_NB + "={0} and " + Description.Fields.ASS_CAT_TIM_WEIGHT + "={1}", nb,weight));
			if (rows.Length > 0)
				return rows[0].ToSpRow<Assembly_Category_Time_Row>();
			else
				return null;
		}

		/// <summary>
		/// Uses a strict greater-than on weight, so a row whose weight equals the argument is not
		/// chosen, and takes the first matching row in the table's order rather than the one with
		/// the smallest heavier weight; returns 0.0 when no row matches.
		/// </summary>
		public double FindBestByAssIdNbAndWeight(int assId, int nb, double weight)
		{
			DataRow[] rows = SelectDataRows(string.Format(CultureInfo.InvariantCulture, Description.Fields.ASS_ID + "={0} and " + Description.Fields.ASS_CAT_TIM_NB + "={1} and " + Description.Fields.ASS_CAT_TIM_WEIGHT + ">{2}", assId, nb, weight));
			if (rows.Length > 0)
				return rows[0].ToSpRow<Assembly_Category_Time_Row>().ASS_CAT_TIM_TIME.ToDouble(0d);
			else
				return 0.0;
		}


		public void AddNewRow(int assCatId,
							  int nb,
							  double weight,
							  double time)
		{
			// The row is created against the underlying DataTable so its columns exist before the
			// four values are set, and is then handed to NewRow.
			var r = new Assembly_Category_Time_Row((DataTable)this.GetTable());
			r.ASS_CAT_ID = assCatId;
			r.ASS_CAT_TIM_NB = nb;
			r.ASS_CAT_TIM_WEIGHT = weight;
			r.ASS_CAT_TIM_TIME = time;
			NewRow(r);
		}

		public void RemoveByNbAndWeight(int nb,double weight)
		{
			// Removes at most one row, the first found for this count and weight.
			var row=FindByNbAndWeight(nb, weight);
			if(row!=null)
				Remove(row);
		}

		public void RemoveByNb(int nb)
		{
			var rows = FindByNb(nb);
			// The null check is needed because FindByNb returns null, not an empty array, when
			// nothing matches.
			if(rows!=null)
				if (rows.Length > 0)
				{
					foreach (var row in rows)
						Remove(row);
				}
		}

		public void RemoveByWeight(double weight)
		{
			var rows = FindByWeight(weight);
			if (rows != null)
				if (rows.Length > 0)
				{
					foreach (var row in rows)
						Remove(row);
				}
		}

		public static class Description
		{
			public const string Name = "ASSEMBLY_CATEGORY_TIME";
			public static class Fields
			{
				public const string ASS_CAT_ID = "ASS_CAT_ID";
				public const string ASS_CAT_TIM_NB = "ASS_CAT_TIM_NB";
				public const string ASS_CAT_TIM_WEIGHT = "ASS_CAT_TIM_WEIGHT";
				public const string ASS_CAT_TIM_TIME = "ASS_CAT_TIM_TIME";
				public const string ASS_ID = "ASS_ID";
				public const string DATC = "DATC";
				public const string DATM = "DATM";
				public const string USR_IDC = "USR_IDC";
				public const string USR_IDM = "USR_IDM";
			}
		}
	}

	public static class Assembly_Category_Time_Factory
	{
		private static DbDataAdapter _da;
		public static Assembly_Category_Time_Table GetAll()
		{
			return new Assembly_Category_Time_Table((SP_DataTable)ConnexionManager.PlmMain.GetSPAll("SPRC_ASSEMBLY_CATEGORY_TIME_GET", ref _da));
		}

		public static Assembly_Category_Time_Table GetById(Int32 id)
		{
			return new Assembly_Category_Time_Table((SP_DataTable)ConnexionManager.PlmMain.GetSPById("SPRC_ASSEMBLY_CATEGORY_TIME_GET_BY_ID", "@id", id, ref _da));
		}
		public static void DeleteAll()
		{
			ConnexionManager.PlmMain.DeleteAll("SPRC_ASSEMBLY_CATEGORY_TIME_DELETE_ALL");
		}

		public static int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount("SPRC_ASSEMBLY_CATEGORY_TIME_GET_NB");
		}

		public static void Save(Assembly_Category_Time_Table table)
		{
			ConnexionManager.PlmMain.SaveTable(_da, table);
		}

		public static Assembly_Category_Time_Table GetByComId(int comId)
		{
			try
			{
				var commandText = "";
				commandText += "SELECT DISTINCT ASSEMBLY_CATEGORY_TIME.* " + Environment.NewLine;
				commandText += "FROM ASSEMBLY_CATEGORY_TIME  " + Environment.NewLine;
				commandText += " INNER JOIN ASSEMBLY ON ASSEMBLY_CATEGORY_TIME.ASS_ID=ASSEMBLY.ASS_ID " + Environment.NewLine;
				commandText += "INNER JOIN COMPANY_ITEM ON COMPANY_ITEM.ITEM_ID=ASSEMBLY.ITEM_ID " + Environment.NewLine;
				commandText += "INNER JOIN COMPANY ON COMPANY.COM_ID=COMPANY_ITEM.COM_ID " + Environment.NewLine;
				// Joining SITE repeats a row for each site of the company; DISTINCT collapses them.
				commandText += "INNER JOIN SITE ON SITE.COM_ID = COMPANY.COM_ID " + Environment.NewLine;
				commandText += "WHERE SITE.COM_ID = @COMID" + Environment.NewLine;

				SP_DataTable tbl = null;
				var cmd = ConnexionManager.PlmMain.GetCommand(commandText);
				ConnexionManager.PlmMain.AddIntParameter(cmd, "@COMID", comId);
				// The adapter built for this query replaces the shared one, so a following Save
				// goes through it.
				_da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
				return new Assembly_Category_Time_Table(tbl);
			}
			catch
			{
				// Any failure while building or running the query yields null instead of an
				// exception.
				return null;
			}
		}
	}
}
