/*
 * Reads FPI rows through ConnexionManager.PlmMain and wraps them in FabjobPi_Table, and each row
 * exposes its columns plus two computed display values. The MEF queries take a stored command
 * text, append their own where clause and bind @MEF_ID as a parameter. The type query can add an
 * IN list built from enum integer values, and it always sorts by FPI_TYP descending. A row builds
 * a progress-monitor bar for percent rows of type "D" and caches it, and it formats FPI_N for rows
 * of type "C".
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.Cn;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using NormeLin.Plm.PartContour;
using ValvoNia.Base.Enums;
using ValvoNia.Base.ProgressMonitor;

namespace NormeLin.Plm.FabjobPi
{
	/// <summary>
	/// Data access for FPI rows. Every read stores its adapter in the shared static dataAdapter, and Save
	/// writes through whichever adapter was stored last, so a table should be saved before another
	/// read replaces it.
	/// </summary>
	public static class FabjobPi_Factory
	{
		static System.Data.Common.DbDataAdapter dataAdapter;

		public static FabjobPi_Table GetAll()
		{
			return new FabjobPi_Table(ConnexionManager.PlmMain.GetSPAll(Sps.FabJobPi__FabJobPi_List, out dataAdapter));
		}

		public static FabjobPi_Table GetById(int fpiId)
		{
			return new FabjobPi_Table(ConnexionManager.PlmMain.GetSPById(Sps.FabJobPi__FabJobPi_GetById, FabjobPi_Table.Description.Fields.FJP_ID, fpiId, out dataAdapter));
		}

		public static FabjobPi_Table GetByMefId(int MefId)
		{
			System.Data.Common.DbCommand cmd;
			FabjobPi_Table tbl;
			SP_DataTable ds = null;

			try
			{
				// The newline puts the appended where clause on its own line after the stored
				// command text.
				string sqlcmd = Sps.FabJobPi__FabJobPi_GetByMefId + Environment.NewLine;
				sqlcmd += "where(MEF_ID = @MEF_ID)";

				cmd = ConnexionManager.PlmMain.GetCommand(sqlcmd);
				ConnexionManager.PlmMain.AddParameter(cmd, "@MEF_ID", DbType.Int32, MefId);

				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out ds);
				tbl = new FabjobPi_Table(ds);
			}
			catch
			{
				tbl = null;
			}

			return tbl;
		}

		public static FabjobPi_Table GetByMefIdAndType(int mefId, params ValvoNia.Base.Enums.FabJobPiType[] types)
		{
			System.Data.Common.DbCommand cmd;
			FabjobPi_Table tbl;
			SP_DataTable ds = null;

			try
			{
				string sqlcmd = "";
				sqlcmd += Sps.FabJobPi__FabJobPi_GetByMefIdAndType + Environment.NewLine;
				
				sqlcmd += "where(MEF_ID = @MEF_ID)" + Environment.NewLine;
				// With no types passed, only the MEF filter applies. For example, two types whose
				// integer values are 2 and 5 add "and (FPI_TYP IN(2,5))".
				if (types.Length > 0)
				{
					string ssqty = string.Empty;
					foreach (var t in types)
					{
						// A comma goes before every value except the first, so the list never
						// starts or ends with one.
						if (ssqty != string.Empty)
							ssqty += ",";
						ssqty += ((int)t).ToString();
					}
					sqlcmd += "and" + Environment.NewLine;
					sqlcmd += "(FPI_TYP IN(" + ssqty + "))" + Environment.NewLine;
				}
				// The sort is appended after the optional type filter, so it is present in both
				// cases.
				sqlcmd += "order by FPI_TYP DESC";

				cmd = ConnexionManager.PlmMain.GetCommand(sqlcmd);
				ConnexionManager.PlmMain.AddParameter(cmd, "@MEF_ID", DbType.Int32, mefId);

				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out ds);
				tbl = new FabjobPi_Table(ds);
			}
			catch
			{
				tbl = null;
			}

			return tbl;
		}

		public static FabjobPi_Table GetByMefIds(int[] mefIds)
		{
			System.Data.Common.DbCommand cmd;
			FabjobPi_Table tbl;
			SP_DataTable ds = null;

			try
			{
				string sqlcmd = Sps.FabJobPi__FabJobPi_GetByMefIds + Environment.NewLine;
				// The placeholder follows the stored text, and AddIntListParameter binds it to the
				// id array.
				sqlcmd += "@WhereMefIds";

				cmd = ConnexionManager.PlmMain.GetCommand(sqlcmd);
				ConnexionManager.PlmMain.AddIntListParameter(cmd, "@WhereMefIds", mefIds);

				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out ds);
				tbl = new FabjobPi_Table(ds);
			}
			catch
			{
				tbl = null;
			}

			return tbl;
		}

		public static void SetAll(SOLVEVAN_Table tbl)
		{
			// The given table is filled in place instead of a new one being returned, and the
			// shared adapter is still replaced.
			tbl.SetTable(ConnexionManager.PlmMain.GetSPAll(Sps.FabJobPi__FabJobPi_SetAll, out dataAdapter));
		}

		public static void DeleteAll()
		{
			ConnexionManager.PlmMain.DeleteAll(Sps.FabJobPi__FabJobPi_DeleteAll);
		}

		public static int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount(Sps.FabJobPi__Get_FabJobPi);
		}

		public static void Save(FabjobPi_Table tblFabjonPi)
		{
			ConnexionManager.PlmMain.SaveTable(dataAdapter, tblFabjonPi);
		}
	}

	public partial class FabjobPi_Row : Row
	{
		public object FPI_ID { get { return this["FPI_ID"]; } set { this["FPI_ID"] = value; } }
		public object MEF_ID { get { return this["MEF_ID"]; } set { this["MEF_ID"] = value; } }
		public object WS_ID { get { return this["WS_ID"]; } set { this["WS_ID"] = value; } }
		public object FPI_SRC { get { return this["FPI_SRC"]; } set { this["FPI_SRC"] = value; } }
		public object FPI_KIND { get { return this["FPI_KIND"]; } set { this["FPI_KIND"] = value; } }
		public object FPI_NAME { get { return this["FPI_NAME"]; } set { this["FPI_NAME"] = value; } }
		public object FPI_UNIT { get { return this["FPI_UNIT"]; } set { this["FPI_UNIT"] = value; } }
		public object FPI_TYP { get { return this["FPI_TYP"]; } set { this["FPI_TYP"] = value; } }
		public object FPI_N { get { return this["FPI_N"]; } set { this["FPI_N"] = value; } }
		public object FPI_D { get { return this["FPI_D"]; } set { this["FPI_D"] = value; } }
		public object FPI_C { get { return this["FPI_C"]; } set { this["FPI_C"] = value; } }
		public object FPI_XML { get { return this["FPI_XML"]; } set { this["FPI_XML"] = value; } }

		/// <summary>
		/// Holds the bar built on first access. A row that doesn't qualify keeps this null, so it
		/// re-runs the checks on every read and returns DBNull.Value.
		/// </summary>
		private ProgressMonitorData lck = null;
		public object PercentValue
		{
			get
			{
				if (lck == null)
				{
					// Unit and type are both checked for null before ToString is called. After
					// trimming, the unit must be "%" and the type "D".
					if (CompareFunctions.NullOrDbNull(FPI_UNIT) == false)
					{
						if (CompareFunctions.NullOrDbNull(FPI_TYP) == false)
						{
							if (FPI_UNIT.ToString().Trim() == "%")
							{
								if (FPI_TYP.ToString().Trim() == "D")
								{
									String IbtNom = FPI_NAME.ToString().Trim();
									ProgressMonitorValues lckbar = new ProgressMonitorValues(IbtNom, (ProgressMonitorPercentValue)(float)FPI_N.ToDouble(0d), Color.Blue.ToArgb(), ValvoNia.Base.Traduction.TradWord("Historique"));

									lck = new ProgressMonitorData("");
									lck.AddValues(lckbar);
								}
							}
						}
					}
				}

				if (lck != null)
					return lck;

				return DBNull.Value;
			}
		}

		/// <summary>
		/// Only type "C" gives text. An FPI_N of 12.5 becomes "12.50", and any other type or a null
		/// type gives DBNull.Value.
		/// </summary>
		public object formattedValue
		{
			get
			{
				if (CompareFunctions.NullOrDbNull(FPI_TYP) == false)
				{
					if (FPI_TYP.ToString().Trim() == ("C"))
					{
						return String.Format("{0:0.00}", FPI_N);
					}
					return DBNull.Value;
				}
				return DBNull.Value;
			}
		}

		/// <summary>
		/// The column exists only when the read that filled the row returned it; otherwise this is
		/// DBNull.Value.
		/// </summary>
		public object WS_NAM { get { if (ContainProperty("WS_NAM")) return this["WS_NAM"]; return DBNull.Value; } }

		public FabjobPi_Row(DataRow dtRow) : base(dtRow)	{ }
		public FabjobPi_Row(DataTable dt) : base(dt)		{ }

		/// <summary>
		/// Does nothing, so new rows get no default values from this class.
		/// </summary>
		public override void SetDefaultValue()	{ }
	}
}
