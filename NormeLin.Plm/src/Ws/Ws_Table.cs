/*
 * Wraps the workstation table: it declares the columns and key, saves through the workstation
 * factory, and expands workstation hierarchies. A workstation of type Commun or Site is resolved
 * recursively into the ids reached through rows selected for it, returned either as one joined
 * filter string or as a list of ints. Deletes are extended so the macro cleanup statements run in
 * the same command, ahead of the base delete text. The tool table is loaded for the current
 * company on first access and then kept in a field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base;

namespace NormeLin.Plm.Ws
{
    using WorkstationType = ValvoNia.Base.WorkstationType;
	/// <summary>
	/// Row storage, key lookup and selection come from the Table&lt;Ws_Row&gt; base; this class
	/// adds the schema and the hierarchy lookups.
	/// </summary>
	public class Ws_Table : Table<Ws_Row>
	{
		// The workstation id column the production pieces filter by (Ws_Row.WS_ID).
		public const string WS_ID = "WS_ID";
		/// <summary>
		/// Backing field for WsToolTable; it stays null until the property is first read.
		/// </summary>
		private WsTool.WsTool_Table wsToolTable;
		
		public const string FK_WS_IT_COMPANY = "FK_WS_IT_COMPANY";

		public WsTool.WsTool_Table WsToolTable
		{
			get
			{
				// Loaded once per table instance, because the field is only checked for null; a
				// later change of CurrentCompany does not reload it.
				if (this.wsToolTable == null)
				{
					this.wsToolTable = WsTool.WsTool_Factory.GetByCpyId(CurrentCompany.ID, false);
				}
				return this.wsToolTable;
			}
		}

		public Ws_Table(SP_DataTable dt) : base(dt)
		{
		}

		public Ws_Table()
		{
		}

		/// <summary>
		/// Read from the column's MaxLength in the underlying DataTable on every access, so it
		/// follows the schema loaded at run time; DataTable reports -1 when no limit is set.
		/// </summary>
		public int WS_NAM_LENGTH
		{
			get
			{
				return base.GetTable().Columns[lm.iwe(22607)].MaxLength;
			}
		}

		public int WS_DES_LENGTH
		{
			get
			{
				return base.GetTable().Columns[lm.iwe(22598)].MaxLength;
			}
		}

		/// <summary>
		/// Sets the table name and id field first, then registers the columns, the primary key and
		/// the standard columns on the base.
		/// </summary>
		protected override void SetDescription()
		{
			this.nomTable = lm.iwe(22614);
			this.sChampId = lm.iwe(25387);
			base.CreateColumn(new string[]
			{
				lm.iwe(25698),
				lm.iwe(25721),
				lm.iwe(25712),
				lm.iwe(25719),
				lm.iwe(25642),
				lm.iwe(25633),
				lm.iwe(25656),
				lm.iwe(26515),
				lm.iwe(26474),
				lm.iwe(26436),
				lm.iwe(26353),
				lm.iwe(26312),
				lm.iwe(26328),
				lm.iwe(26949),
				lm.iwe(26864),
				lm.iwe(27325),
				lm.iwe(30070),
				lm.iwe(30534),
				lm.iwe(30505),
				lm.iwe(30527),
				lm.iwe(30477),
				lm.iwe(30471),
				lm.iwe(30481),
				lm.iwe(30434),
				lm.iwe(30415),
				lm.iwe(30428),
				lm.iwe(30379),
				lm.iwe(30336),
				lm.iwe(30355),
				lm.iwe(31120),
				lm.iwe(31086),
				lm.iwe(31100),
				lm.iwe(31093),
				lm.iwe(31067),
				lm.iwe(31058),
				lm.iwe(31017),
				lm.iwe(31010),
				lm.iwe(31033),
				lm.iwe(31029),
				lm.iwe(30978),
				lm.iwe(31824),
				lm.iwe(31760),
				lm.iwe(32756),
				lm.iwe(32681),
				lm.iwe(32642),
				lm.iwe(32638)
			});
			// The key is built from the same looked-up name that was assigned to sChampId, so key
			// lookups and the id field refer to one column.
			base.CreateKey(new string[]
			{
				lm.iwe(25387)
			});
			base.CreateStandardColumn(new string[]
			{
				lm.iwe(25843),
				lm.iwe(25817),
				lm.iwe(25813),
				lm.iwe(25782)
			});
		}

		protected override void GoFactorySave()
		{
			Ws_Factory.Save(this);
		}

		/// <summary>
		/// Reuses the base delete command and its parameters, but replaces its text with a batch in
		/// which the macro cleanup queries from three factories and fixed statements come first.
		/// </summary>
		protected override DbCommand BuildDeleteCommand(SP_DataRow row)
		{
			DbCommand dbCommand = base.BuildDeleteCommand(row);
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine(NormeLin.Plm.WsMacro.MacroDetails_Factory.GetResetMacroDetailsQueryString());
			stringBuilder.AppendLine(NormeLin.Plm.WsMacro.WsMacroDetails_Factory.GetDeleteMacroInfosQueryString());
			stringBuilder.AppendLine(NormeLin.Plm.WsMacro.MacroDef_Factory.GetDeleteUnusedMacroDefinitionsQueryString());
			stringBuilder.AppendLine(global::lm.iwe(223) + Environment.NewLine);
			stringBuilder.AppendLine(global::lm.iwe(32573));
			stringBuilder.AppendLine(global::lm.iwe(56));
			stringBuilder.AppendLine("");
			// The base delete statement goes last, so it runs after the cleanup statements in the
			// same command.
			stringBuilder.AppendLine(dbCommand.CommandText);
			dbCommand.CommandText = stringBuilder.ToString();
			return dbCommand;
		}

		/// <summary>
		/// For a type other than Commun or Site, the id itself is returned. Otherwise rows selected
		/// with a filter formatted with wsId are expanded recursively and joined with a separator.
		/// Example: Site 5 whose selected rows point to plain workstations 7 and 8 yields "7", the
		/// separator, then "8". A group with no selected rows yields an empty string. wsId must
		/// exist, since FindById returns null for an unknown id.
		/// </summary>
		public string GetWorkstationFilter(int wsId)
		{
			// WS_TYP becomes 0 when it cannot be converted, and is then cast to the enum.
			WorkstationType.WsType wsType = (WorkstationType.WsType)this.FindById(wsId).WS_TYP.ToInt32(0);
			if (wsType != WorkstationType.WsType.Commun && wsType != WorkstationType.WsType.Site)
			{
				return wsId.ToString();
			}
			DataRow[] array = base.SelectDataRows(string.Format(lm.iwe(9019), wsId));
			string text = string.Empty;
			for (int i = 0; i < array.Length; i++)
			{
				DataRow dataRow = array[i];
				// The separator is added only before the second and later parts, never at the
				// start.
				if (text != string.Empty)
				{
					text += lm.iwe(8968);
				}
				text += this.GetWorkstationFilter(dataRow[lm.iwe(8962)].ToInt32(-1));
			}
			return text;
		}

		/// <summary>
		/// Same expansion as GetWorkstationFilter, but the resulting ids go into a list; a group
		/// with no selected rows adds nothing, so the list can be empty.
		/// </summary>
		public List<int> GetWorkstation(int wsId)
		{
			List<int> list = new List<int>();
			ValidationGetWorkstation(wsId, list);
			return list;
		}

		/// <summary>
		/// True when the select built by formatting the looked-up filter with 1000 returns at least
		/// one row.
		/// </summary>
		public bool ContainSite()
		{
			return base.Select(string.Format(global::lm.iwe(8923), 1000)).Length != 0;
		}

		/// <summary>
		/// Uses the DataTable primary-key lookup when the key is the given column; otherwise falls
		/// back to a select and returns the first matching row, or null when none match.
		/// </summary>
		public Ws_Row FindById(int wsId)
		{
			if (base.IsPrimaryKey(new string[]
			{
				global::lm.iwe(8889)
			}))
			{
				return base.FindPrimaryKey(new object[]
				{
					wsId
				}) as Ws_Row;
			}
			DataRow[] array = base.SelectDataRows(string.Format(global::lm.iwe(8895), wsId));
			if (array.Length == 0)
			{
				return null;
			}
			return array[0].ToSpRow<Ws_Row>();
		}
		
		/// <summary>
		/// Depth-first: every id that is neither Commun nor Site is appended in the order the
		/// selects return rows, and each one is added every time it is reached.
		/// </summary>
		private void ValidationGetWorkstation(int wsId, List<int> wshlist)
		{
			WorkstationType.WsType wsType = (WorkstationType.WsType)this.FindById(wsId).WS_TYP.ToInt32(0);
			if (wsType != WorkstationType.WsType.Commun && wsType != WorkstationType.WsType.Site)
			{
				wshlist.Add(wsId);
				return;
			}
			DataRow[] array = base.SelectDataRows(string.Format(global::lm.iwe(8839), wsId));
			for (int i = 0; i < array.Length; i++)
			{
				DataRow dataRow = array[i];
				this.ValidationGetWorkstation(dataRow[global::lm.iwe(10149)].ToInt32(-1), wshlist);
			}
		}

		/// <summary>
		/// Plain string names for the table and its columns; they are not checked against the
		/// columns created in SetDescription.
		/// </summary>
		public static class Description
		{
			public const string Name = "WS";

			public static class Fields
			{
				public const string WS_ID = "WS_ID";

				public const string WS_NAM = "WS_NAM";

				public const string WS_DES = "WS_DES";

				public const string CPY_ID = "CPY_ID";

				public const string WS_TYP = "WS_TYP";

				public const string WS_PRM = "WS_PRM";

				public const string LNK_ID = "LNK_ID";

				public const string FDB_TYP_ID = "FDB_TYP_ID";

				public const string WS_GAP_DATE = "WS_GAP_DATE";

				public const string WS_GAP = "WS_GAP";

				public const string WS_END = "WS_END";

				public const string WS_CSH = "WS_CSH";

				public const string WS_PID = "WS_PID";

				public const string WS_CON = "WS_CON";

				public const string WS_CON_CPY_ID = "WS_CON_CPY_ID";

				public const string WS_CON_FBK_DETAIL = "WS_CON_FBK_DETAIL";

				public const string RSC_ID = "RSC_ID";

				public const string WS_BUNDLE = "WS_BUNDLE";

				public const string WS_END_CTL = "WS_END_CTL";

				public const string WS_BRAND = "WS_BRAND";

				public const string WS_TYP_CNC = "WS_TYP_CNC";

				public const string WS_IP_ADDRESS = "WS_IP_ADDRESS";

				public const string WS_FF_DAT_FIN = "WS_FF_DAT_FIN";

				public const string WS_FFR_ID = "WS_FFR_ID";

				public const string WS_FFC_ID = "WS_FFC_ID";

				public const string WS_BKMRK = "WS_BKMRK";

				public const string WS_DLL_POSTPRO = "WS_DLL_POSTPRO";

				public const string WS_DLL_TRANS = "WS_DLL_TRANS";

				public const string WS_POSTPRO_OPT = "WS_POSTPRO_OPT";

				public const string WS_TRANS_OPT = "WS_TRANS_OPT";

				public const string WS_REP_ID_PCE = "WS_REP_ID_PCE";

				public const string WS_REP_ID_PKG = "WS_REP_ID_PKG";

				public const string WS_REP_ID_CHU = "WS_REP_ID_CHU";

				public const string WS_FBK_AUTO = "WS_FBK_AUTO";

				public const string WS_ALIAS = "WS_ALIAS";

				public const string DATC = "DATC";

				public const string DATM = "DATM";

				public const string USR_IDC = "USR_IDC";

				public const string USR_IDM = "USR_IDM";

				public const string WS_CNC_FBK = "WS_CNC_FBK";

				public const string WS_IMG = "WS_IMG";

				public const string SEC_ID = "SEC_ID";

				public const string WS_TELSAZO = "WS_TELSAZO";

				public const string WS_WINCN_VER = "WS_WINCN_VER";

				public const string WS_PEGASO_VER = "WS_PEGASO_VER";

				public const string WS_CN_SERIAL = "WS_CN_SERIAL";

				public const string WS_CN_TANG = "WS_CN_TANG";

				public const string WS_SCH = "WS_SCH";

				public const string WS_DDX_OPT = "WS_DDX_OPT";

				public const string WS_PALLET_OPT = "WS_PALLET_OPT";

				public const string ASS_CAT_ID = "ASS_CAT_ID";

			}
		}

		/// <summary>
		/// Field names for quantity, weight and time values, each with a remaining and an unsent
		/// variant.
		/// </summary>
		public const string QuantityFieldName = "QTY";

		public const string WeightFieldName = "WGT";

		public const string TimeFieldName = "TIM";

		public const string RemainQuantityFieldName = "REMAIN_QTY";

		public const string RemainWeightFieldName = "REMAIN_WGT";

		public const string RemainTimeFieldName = "REMAIN_TIM";

		public const string UnsentQuantityFieldName = "UNSENT_QTY";

		public const string UnsentWeightFieldName = "UNSENT_WGT";

		public const string UnsentTimeFieldName = "UNSENT_TIM";
	}
}
