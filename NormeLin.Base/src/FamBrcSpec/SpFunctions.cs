/*
 * Loads specification rows for a family branch, links them by name and saves them back.
 * GetByCpyIdAndFamTyp runs a parameterized join for one company and family type and wraps the
 * result in a table. It then fills each row's enum items through GetEnumVals, groups rows by name
 * through MakeDepends, and makes the key and name columns writable. The factory keeps one static
 * data adapter, which GetAll, SetAll and GetByCpyIdAndFamTyp each overwrite. Save writes through
 * whichever adapter was assigned last.
 */
using ValvoNia.Base.Tools;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.FamBrcSpec
{
	public class FamBrcSpecView_Table : Table<FamBrcSpecView_Row>
	{
		public FamBrcSpecView_Table(SP_DataTable dt) : base(dt)
		{
		}

		public FamBrcSpecView_Table() : base()
		{
		}
		/// <summary>
		/// The name is passed through StringToRowFilter before it is placed in the quoted filter.
		/// When several rows share the name, only the first row returned by the select is used, and
		/// null is returned when none match.
		/// </summary>
		public FamBrcSpecView_Row FindByName(string name)
		{
			DataRow[] rows = SelectDataRows("FAM_SPEC_RAT_NAM = '" + StringFunctions.StringToRowFilter(name) + "'");

			if (rows.Length == 0)
			{
				return null;
			}
			else
			{
				return (FamBrcSpecView_Row)((SP_DataRow)rows[0]).Row;
			}
		}
		/// <summary>
		/// Rows whose IsHiddenRow is true are left out. A filter that matches nothing gives an
		/// empty list, not null.
		/// </summary>
		public SortableBindingList<FamBrcSpecView_Row> GetFiltered(string rFilter)
		{
			SortableBindingList<FamBrcSpecView_Row> result = new SortableBindingList<FamBrcSpecView_Row>();
			DataRow[] rows = SelectDataRows(rFilter);
			for (int r = 0; r < rows.Length; r++)
			{
				DataRow dr = rows[r];
				bool deleted = ((SP_DataRow)dr).Row.IsHiddenRow;
				if (!deleted)
				{
					result.Add(((SP_DataRow)dr).Row as FamBrcSpecView_Row);
				}
			}
			return result;
		}

		protected override void SetDescription()
		{
			nomTable = "FamBrcSpecView";
			CreateStandardColumn("CPY_ID", "CPY_NAM", "FAM_BRC_ID", "FAM_TYP_NUM");
			CreateColumn("FAM_SPEC_RAT_ID", "FAM_SPEC_RAT_NAM", "FAM_SPEC_RAT_TYP_LNG", "ENUM_ID");
			// The key is the pair CPY_ID and FAM_BRC_ID.
			CreateKey("CPY_ID", "FAM_BRC_ID");
			sChampId = "";
		}
		protected override void GoFactorySave()
		{
			FamBrcSpecView_Factory.Save(this);
		}

		protected override void OnBeforeCancel()
		{
			// Hidden rows are restored before the base cancel runs, so the cancel also covers
			// them.
			ReintroduceHiddenRows();
			base.OnBeforeCancel();
		}

		#region Fonctions ajoutées
		/// <summary>
		/// Rows whose ENUM_ID converts to 0 get no items. Each other row runs its own query, so two
		/// rows with the same ENUM_ID each query the database and each get their own set of items.
		/// </summary>
		internal void LoadEnums()
		{
			for (int r = 0; r < Items.Count; r++)
			{
				if (this[r].ENUM_ID.ToInt32(0) != 0)
				{
					foreach (KeyValuePair<int, string> pair in FamBrcSpecView_Factory.GetEnumVals(this[r].ENUM_ID.ToInt32(0)))
					{
						ParamEnumItem santeNum = new ParamEnumItem(pair.Key, pair.Value);
						Items[r].AddEnumItem(santeNum);
					}
				}
			}
		}


		/// <summary>
		/// Each row with a non-empty name is passed to the first row that FindByName returns for
		/// that name. For example, if rows 0 and 3 are both named X, rows 0 and 3 are each added as
		/// children of row 0.
		/// </summary>
		internal void MakeDepends()
		{
			for (int r = 0; r < Items.Count; r++)
			{
				if (this[r].FAM_SPEC_RAT_NAM.ToString() != "")
				{
					FamBrcSpecView_Row parentFamBrcSpec = FindByName(this[r].FAM_SPEC_RAT_NAM.ToString());

					if (parentFamBrcSpec != null)
					{
						parentFamBrcSpec.AddChildRow(this[r]);
					}
				}
			}
		}
		#endregion
	}

	public static class FamBrcSpecView_Factory
	{
		/// <summary>
		/// This adapter is shared by every load and save, so loading another table changes which
		/// adapter a later Save uses.
		/// </summary>
		static DbDataAdapter myDataAdapter;

		public static FamBrcSpecView_Table GetAll()
		{
			return new FamBrcSpecView_Table(ConnexionManager.PlmMain.GetSPAll("SELECT * FROM FamBrcSpecView", ref myDataAdapter));
		}

		/// <summary>
		/// Any exception in the query, load or linking steps is caught and turns into a null
		/// return. Callers cannot tell a failure apart from other null results.
		/// </summary>
		public static FamBrcSpecView_Table GetByCpyIdAndFamTyp(int cpyId, string famTyp)
		{
			SP_DataTable dt = null;
			try
			{
				string sSql = "";
				sSql += "SELECT	FAM_T.ENUM_ID, FSRT.FAM_SPEC_RAT_ID, FSRT.FAM_SPEC_RAT_NAM, FSRT.FAM_SPEC_RAT_TYP_LNG,"+ "\r\n";
				sSql += "		FSR.CPY_ID, t_Cpy.CPY_NAM, FSR.FAM_BRC_ID,"+ "\r\n";
				sSql += "		FSR.FAM_TYP_NUM, FSR.IHM_VIS_NUM"+ "\r\n";
				sSql += "FROM	FamSpecRat FSR"+ "\r\n";
				sSql += "INNER JOIN t_Cpy t_Cpy ON t_Cpy.CPY_ID = FSR.CPY_ID"+ "\r\n";
				sSql += "INNER JOIN FamSpecRatTyp FSRT ON FSRT.FAM_SPEC_RAT_ID = FSR.FAM_SPEC_RAT_ID"+ "\r\n";
				sSql += "INNER JOIN FamTyp FAM_T ON FAM_T.CPY_ID = FSR.CPY_ID AND FAM_T.FAM_BRC_ID = FSR.FAM_BRC_ID AND FAM_T.FAM_TYP_NUM = FSR.FAM_TYP_NUM"+ "\r\n";
				sSql += "WHERE	FSR.CPY_ID = @CPY_ID"+ "\r\n";
				sSql += "AND	FAM_T.FAM_TYP_NUM = @FAM_TYP_NUM"+ "\r\n";

				DbCommand command = ConnexionManager.PlmMain.GetCommand(sSql);
				ConnexionManager.PlmMain.AddParameter(command, "@CPY_ID", DbType.Int32, cpyId);
				ConnexionManager.PlmMain.AddParameter(command, "@FAM_TYP_NUM", DbType.String, famTyp);

				myDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dt);
				FamBrcSpecView_Table tableResult = new FamBrcSpecView_Table(dt);
				tableResult.LoadEnums();
				tableResult.MakeDepends();
				// These columns are made writable only after LoadEnums and MakeDepends have run on
				// the table built from dt.
				dt.Columns["CPY_ID"].ReadOnly = false;
				dt.Columns["CPY_NAM"].ReadOnly = false;
				dt.Columns["FAM_BRC_ID"].ReadOnly = false;
				dt.Columns["FAM_TYP_NUM"].ReadOnly = false;
				dt.Columns["FAM_SPEC_RAT_ID"].ReadOnly = false;
				dt.Columns["FAM_SPEC_RAT_NAM"].ReadOnly = false;
				dt.Columns["FAM_SPEC_RAT_TYP_LNG"].ReadOnly = false;
				return tableResult;
			}
			catch
			{
				return null;
			}
		}

		public static void SetAll(SOLVEVAN_Table tbl)
		{
			tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("SELECT * FROM FamBrcSpecView", ref myDataAdapter));
		}

		public static void DeleteAll()
		{
			ConnexionManager.PlmMain.DeleteAll("FamBrcSpecView");
		}



		public static int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount("FamBrcSpecView");
		}
		#region template for create

		/// <summary>
		/// The save uses the adapter from the most recent load, not necessarily the one that
		/// produced tblFamBrcSpec.
		/// </summary>
		public static void Save(FamBrcSpecView_Table tblFamBrcSpec)
		{
			ConnexionManager.PlmMain.SaveTable(myDataAdapter, tblFamBrcSpec);
		}
		#endregion
		#region Fonctions ajoutées

		public static Dictionary<int, string> GetEnumVals(int enumId)
		{
			Dictionary<int, string> dictEnums = new Dictionary<int, string>();
			DbCommand command = ConnexionManager.PlmMain.GetCommand("Select Enum_VAL_NUM, ENUM_VAL_LIB from EnumVal	Where ENUM_ID = @ENUM_ID");
			ConnexionManager.PlmMain.AddParameter(command, "@ENUM_ID", DbType.Int32, enumId);

			using (DbDataReader reader = command.ExecuteReader())
			{
				// When the enum has no values, an empty dictionary is returned.
				if (reader.HasRows)
				{
					while (reader.Read())
					{
						// A repeated Enum_VAL_NUM within one ENUM_ID makes Add throw, and the reader
						// is then closed when the using block is left.
						dictEnums.Add(reader.GetInt32(0), reader.GetString(1));
					}
				}
			}
			return dictEnums;
		}

		#endregion
	}

}
