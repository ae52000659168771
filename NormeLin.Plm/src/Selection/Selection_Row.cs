/*
 * Row wrapper over a selection record, giving read-only SLC_ID and read-write SLC_COMPUTER, which
 * SetDefaultValue fills with this machine's name.
 */
using System.Data;
using System;

namespace NormeLin.Plm.Selection
{
	public class Selection_Row : Row
	{
		public object SLC_ID
		{
			get
			{
				return this["SLC_ID"];
			}
		}

		public object SLC_COMPUTER
		{
			get
			{
				return this["SLC_COMPUTER"];
			}
			set
			{
				this["SLC_COMPUTER"] = value;
			}
		}

		public Selection_Row(DataRow dtRow) : base(dtRow)
		{
		}

		public Selection_Row(DataTable dt) : base(dt)
		{
		}

		public override void SetDefaultValue()
		{
			this.SLC_COMPUTER = Environment.MachineName;
		}
	}
}
