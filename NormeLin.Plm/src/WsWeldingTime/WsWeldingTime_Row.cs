/*
 * Wraps one welding time row with properties for WS_ID, WWT_THK and WWT_TIM, each read and written
 * by column name.
 */
using Core = ValvoNia;
using System.Data;
using System.Diagnostics;
using ValvoNia;

namespace NormeLin.Plm.WsWeldingTime
{
	[DebuggerDisplay("WS_ID={this.WS_ID}, WWT_THK={this.WWT_THK}, WWT_TIM={this.WWT_TIM}")]
	public class WsWeldingTime_Row : Row
	{
		public object WS_ID
		{
			get { return this["WS_ID"]; }
			set { this["WS_ID"] = value; }
		}

		public object WWT_THK
		{
			get { return this["WWT_THK"]; }
			set { this["WWT_THK"] = value; }
		}

		public object WWT_TIM
		{
			get { return this["WWT_TIM"]; }
			set { this["WWT_TIM"] = value; }
		}

		public WsWeldingTime_Row(DataRow dtRow) : base(dtRow) {}

	    /// <summary>
	    /// Unlike the DataRow constructor, this one creates a new row, but it does not call
	    /// SetDefaultValue itself.
	    /// </summary>
	    public WsWeldingTime_Row(System.Data.DataTable dt) : base(dt) {}

		public override void SetDefaultValue()
		{
		    // WWT_TIM gets no default, and both user columns take the current user's ID.
		    this["WS_ID"] = default(int);
		    this["WWT_THK"] = 0;
		    
		    this["WWT_CREUSR"] = Core.Base.CurrentUser.ID;
            this["WWT_MODUSR"] = Core.Base.CurrentUser.ID;
		}
	}
}
