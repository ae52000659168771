/*
 * Gives typed access to one position record: each property reads or writes a column through the
 * base indexer, fetching the column name from lm.iwe on every access, and SetDefaultValue stamps
 * the current user and time.
 */
using System;
using System.Data;
using System.Diagnostics;
using NormeLin;
using Jalvavel.Logic.Objects;
using ValvoNia.Base;

namespace NormeLin.Plm.WsMacro
{
		[DebuggerDisplay("WSMACP_ID={this.WSMACP_ID}, WSMACD_ID={this.WSMACD_ID}, WSMACP_NAM={this.WSMACP_NAM}")]
	public class WsMacroPosition_Row : Row
	{
		#region Properties
			/// <summary>
			/// The id has only a getter; every other property can also be set.
			/// </summary>
			public object WSMACP_ID { get { return this[lm.iwe(404546)]; } }
			public object WSMACD_ID { get { return this[lm.iwe(404529)]; } set { this[lm.iwe(405489)] = value; } }
			public object WSMACP_NAM { get { return this[lm.iwe(405451)]; } set { this[lm.iwe(405457)] = value; } }
			public object WSMACP_VX { get { return this[lm.iwe(405535)]; } set { this[lm.iwe(406505)] = value; } }
			public object WSMACP_VY { get { return this[lm.iwe(407524)]; } set { this[lm.iwe(407550)] = value; } }
			public object WSMACP_SIDE { get { return this[lm.iwe(407468)]; } set { this[lm.iwe(408852)] = value; } }
		#endregion

		public WsMacroPosition_Row(System.Data.DataRow dtRow)
			: base(dtRow)
		{
		}

		public WsMacroPosition_Row(System.Data.DataTable dt)
			: base(dt)
		{
		}

		public override void SetDefaultValue()
		{
			this[lm.iwe(408800)] = CurrentUser.ID;
			// Local time from DateTime.Now, not UTC.
			this[lm.iwe(408724)] = DateTime.Now;
		}
	}
}
