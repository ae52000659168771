/*
 * Loads rows of the technology table into WsMacroTechnology_Table, or into a plain DataTable, and
 * writes changes back. Each method uses the connection passed in, or ConnexionManager.PlmMain when
 * none is given. Every loader stores its data adapter in the static dataAdapter field, and Save
 * writes through that field rather than through anything on the table. So a Save must come after a
 * load, and it pairs with the most recent load. Query text is built from fixed pieces, and values
 * are bound as parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.WsMacro
{
	public static class WsMacroTechnology_Factory
	{
		/// <summary>
		/// GetAll, GetEmptyTable, the three GetBy methods and GetDistinctMillingMacroByProfile each
		/// assign this field; DeleteAll leaves it as it is.
		/// </summary>
		static System.Data.Common.DbDataAdapter dataAdapter;

		public static WsMacroTechnology_Table GetAll(ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;

			// The adapter returned here replaces the shared one in dataAdapter, so a later Save writes
			// back through the adapter of whichever load ran last.
			return new WsMacroTechnology_Table(cnxObject.GetSPAll(global::lm.iwe(422487), out dataAdapter));
		}

		public static void DeleteAll(ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;

			cnxObject.DeleteAll(global::lm.iwe(422459));
		}

		public static WsMacroTechnology_Table GetEmptyTable(ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;

			// The returned table has no rows, but the adapter is still kept, so rows added to this
			// table can later go through Save.
			return new WsMacroTechnology_Table(cnxObject.GetEmptyDataTable(global::lm.iwe(422415), out dataAdapter));
		}

		public static WsMacroTechnology_Table GetByWsId(int wsId, ConnectionMsSql cnxObject = null) 
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;
			SP_DataTable spd = null;
			string set = global::lm.iwe(423412) + Environment.NewLine +
				global::lm.iwe(423515) + Environment.NewLine + global::lm.iwe(424408) + Environment.NewLine +
				global::lm.iwe(423449) + Environment.NewLine + global::lm.iwe(423460) + Environment.NewLine;
			// The command comes from the passed connection, or from PlmMain when none is passed.
			System.Data.Common.DbCommand cm = cnxObject.GetCommand(set);
			cnxObject.AddIntParameter(cm, global::lm.iwe(423426), wsId);
			dataAdapter = cnxObject.GetSPTableEtDataAdapter(cm, out spd);

			return new WsMacroTechnology_Table(spd); 
		}

		public static WsMacroTechnology_Table GetByCpyId(int cpyId, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;
			SP_DataTable spd = null;

			string slct =
				global::lm.iwe(424292) + Environment.NewLine +
				global::lm.iwe(394160) + Environment.NewLine +
				global::lm.iwe(394220) + Environment.NewLine +
				global::lm.iwe(394065) + Environment.NewLine +
				global::lm.iwe(393321) + Environment.NewLine +
				global::lm.iwe(393309) + Environment.NewLine;
			System.Data.Common.DbCommand cm = cnxObject.GetCommand(slct);
			cnxObject.AddIntParameter(cm, global::lm.iwe(393903), cpyId);
			dataAdapter = cnxObject.GetSPTableEtDataAdapter(cm, out spd);

			return new WsMacroTechnology_Table(spd);
		}

		public static WsMacroTechnology_Table GetByWsIdAndMacroTechnology(int wsId, MacroTechnology[] macroTechnologies, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;
			SP_DataTable spd = null;
			HashSet<int> technoSet = new HashSet<int>();
			// Each enum value is cast to int and collected into a set, which drops repeats, so an
			// input of [X, X, Y] binds two ids.
			technoSet.UnionWith(macroTechnologies.Select(macroTech => (int)macroTech));
			string set;

			set =
				global::lm.iwe(396367) + Environment.NewLine +
				global::lm.iwe(393833) + Environment.NewLine +
				global::lm.iwe(394722) + Environment.NewLine +
				global::lm.iwe(396344) + Environment.NewLine +
				global::lm.iwe(395869) + Environment.NewLine +
				global::lm.iwe(393841);

			// The extra text and the wsId parameter are both added only when wsId > 0, and the two
			// checks must stay alike so that the command text and its parameters agree.
			if (wsId > 0)
				set += global::lm.iwe(397260);
			set += global::lm.iwe(397264) + Environment.NewLine +
				global::lm.iwe(398233) + Environment.NewLine + Environment.NewLine + global::lm.iwe(397987) + Environment.NewLine;
			set += global::lm.iwe(398062) + global::lm.iwe(398320) + Environment.NewLine;

			DbCommand cm = cnxObject.GetCommand(set);
			if (wsId > 0)
				cnxObject.AddIntParameter(cm, global::lm.iwe(399278), wsId);

			// Only ConnectionMsSqlBase can bind the id list. Any other connection type throws
			// before a query runs, which leaves dataAdapter unchanged.
			if (cnxObject is ConnectionMsSqlBase)
				((ConnectionMsSqlBase)cnxObject).AddIdListParameter(cm, technoSet, global::lm.iwe(399126));
			else
				throw new ArgumentOutOfRangeException(global::lm.iwe(400988));

			dataAdapter = cnxObject.GetSPTableEtDataAdapter(cm, out spd);
			return new WsMacroTechnology_Table(spd);
		}

		public static System.Data.DataTable GetDistinctMillingMacroByProfile(int cpyId = -1, int wsId = -1, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;
			SP_DataTable spd = null;

			// The two slots are filled exclusively, and wsId wins over cpyId: cpyId 5 with wsId 3
			// binds only wsId, cpyId 5 with wsId -1 binds cpyId, and both left at -1 bind no
			// filter parameter.
			string set = String.Format(
				global::lm.iwe(401798),
				global::lm.iwe(402823).If(cpyId > 0 && wsId <= 0),
				global::lm.iwe(402772).If(wsId > 0));
			System.Data.Common.DbCommand cm = cnxObject.GetCommand(set);

			if (wsId > 0)
				cnxObject.AddIntParameter(cm, global::lm.iwe(402746), wsId);
			else if (cpyId > 0)
				cnxObject.AddIntParameter(cm, global::lm.iwe(402737), cpyId);

			dataAdapter = cnxObject.GetSPTableEtDataAdapter(cm, out spd);
			// Sets a two-column primary key on the result so rows can be looked up by both values;
			// if the loaded rows repeat a pair of values, this assignment fails.
			spd.PrimaryKey = new System.Data.DataColumn[]
			{
				spd.Columns[global::lm.iwe(402649)],
				spd.Columns[global::lm.iwe(402531)]
			};

			return spd;
		}
		/// <summary>
		/// tbl is passed to SaveTable, but the adapter is the shared one, so a load of another
		/// table in between changes which adapter does the writing.
		/// </summary>
		public static void Save(WsMacroTechnology_Table tbl, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;

			cnxObject.SaveTable(dataAdapter, tbl);
		}

	}
}
