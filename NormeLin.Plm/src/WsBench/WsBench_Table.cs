/*
 * Describes the WS_BENCH table for the Table<WsBench_Row> base: its name, columns, id field and
 * key, plus the column-name constants in Description. New rows added through binding are created
 * as WsBench_Row, so they get the row's defaults. Saving is routed to WsBench_Factory.Save, which
 * relies on the adapter of the most recent factory query.
 */
using System.ComponentModel;
using ValvoNia.Base;

namespace NormeLin.Plm.WsBench
{
	public class WsBench_Table : Table<WsBench_Row>
	{
		public WsBench_Table(SP_DataTable dt) : base(dt)
		{
			AllowNew = true;
		}

		public WsBench_Table()
		{
			AllowNew = true;
		}

		protected override void SetDescription()
		{
			nomTable = "WS_BENCH";
			base.CreateColumn(new string[]
			{
				"WSB_ID",
				"WS_ID",
				"WSB_LIB",
				"WSB_COD",
				"WSB_TYP",
				"WSB_WS_ID_OUT",
				"WSB_LEN",
				"WSB_WID",
				"WSB_PMIN"
			});
			// WSB_ID is both the id field and the only key column.
			sChampId = "WSB_ID";
			// Only four of the nine declared columns are listed as standard ones.
			base.CreateStandardColumn(new string[]
			{
				"WS_ID",
				"WSB_LIB",
				"WSB_COD",
				"WSB_TYP"
			});
			base.CreateKey(new string[]
			{
				"WSB_ID"
			});
		}

		protected override void OnAddingNew(AddingNewEventArgs e)
		{
			// An object already supplied by another handler is kept. Otherwise a row is created on
			// this table's DataTable and registered with NewRow before binding receives it.
			if (e.NewObject == null)
			{
				WsBench_Row row = new WsBench_Row(GetTable());
				NewRow(row, false);
				e.NewObject = row;
			}
			base.OnAddingNew(e);
		}

		protected override void GoFactorySave()
		{
			WsBench_Factory.Save(this);
		}

		public static class Description
		{
			public const string Name = "WS_BENCH";

			public static class Fields
			{
				public const string WSB_ID = "WSB_ID";
				public const string WS_ID = "WS_ID";
				public const string WSB_LIB = "WSB_LIB";
				public const string WSB_COD = "WSB_COD";
				public const string WSB_TYP = "WSB_TYP";
				public const string WSB_WS_ID_OUT = "WSB_WS_ID_OUT";
				public const string WSB_LEN = "WSB_LEN";
				public const string WSB_WID = "WSB_WID";
				public const string WSB_PMIN = "WSB_PMIN";
				public const string WSB_POS_ROLLS = "WSB_POS_ROLLS";
				public const string DATC = "DATC";
				public const string DATM = "DATM";
				public const string USR_IDC = "USR_IDC";
				public const string USR_IDM = "USR_IDM";
			}
		}
	}
}
