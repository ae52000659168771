/*
 * Exposes the technology table's columns as object properties that read and write the underlying
 * row through WsMacroTechnology_Table's column-name constants. WSMACT_ID is read-only here.
 * SetDefaultValue stamps the current user and the current time and sets three further columns to
 * 0, 0 and 1.
 */
using System;
using System.Data;

using Jalvavel.Logic.Objects;
using ValvoNia.Base;
using System.Data.SqlClient;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Diagnostics;

namespace NormeLin.Plm.WsMacro
{
	[DebuggerDisplay("WSMACT_ID={this.WSMACT_ID}, WSMACD_ID={this.WSMACD_ID}, WSMACT_DELTA={this.WSMACT_DELTA}, WSMACT_MCW1={this.WSMACT_MCW1}")]
	public class WsMacroTechnology_Row : Row
	{
		/// <summary>
		/// This property has no setter, so the id can only be read through this wrapper, while the
		/// other eight columns can also be written.
		/// </summary>
		public object WSMACT_ID { get { return this[WsMacroTechnology_Table.WSMACT_ID]; } }
		public object WSMACD_ID { get { return this[WsMacroTechnology_Table.WSMACD_ID]; } set { this[WsMacroTechnology_Table.WSMACD_ID] = value; } }
		public object WSMACT_TECHNO { get { return this[WsMacroTechnology_Table.WSMACT_TECHNO]; } set { this[WsMacroTechnology_Table.WSMACT_TECHNO] = value; } }
		public object WSMACT_PARAMS { get { return this[WsMacroTechnology_Table.WSMACT_PARAMS]; } set { this[WsMacroTechnology_Table.WSMACT_PARAMS] = value; } }
		public object WSMACT_IMG  { get { return this[WsMacroTechnology_Table.WSMACT_IMG]; } set { this[WsMacroTechnology_Table.WSMACT_IMG] = value; } }
		public object WSMACT_ENABLED { get { return this[WsMacroTechnology_Table.WSMACT_ENABLED]; } set { this[WsMacroTechnology_Table.WSMACT_ENABLED] = value; } }
		public object WSMACT_DEFAULT { get { return this[WsMacroTechnology_Table.WSMACT_DEFAULT]; } set { this[WsMacroTechnology_Table.WSMACT_DEFAULT] = value; } }
		public object WSMACT_DELTA { get { return this[WsMacroTechnology_Table.WSMACT_DELTA]; } set { this[WsMacroTechnology_Table.WSMACT_DELTA] = value; } }
		public object WSMACT_MCW1 { get { return this[WsMacroTechnology_Table.WSMACT_MCW1]; } set { this[WsMacroTechnology_Table.WSMACT_MCW1] = value; } }

		public WsMacroTechnology_Row(System.Data.DataRow dtRow) : base(dtRow) { }
		public WsMacroTechnology_Row(DataTable dt) : base(dt) { }

		public override void SetDefaultValue()
		{
			this[global::lm.iwe(403152)] = CurrentUser.ID;
			// DateTime.Now gives the machine's local time, not UTC.
			this[global::lm.iwe(403068)] = DateTime.Now;
			this[global::lm.iwe(402968)] = 0;
			this[global::lm.iwe(403014)] = 0;
			this[global::lm.iwe(403081)] = 1;
		}
	}
}
