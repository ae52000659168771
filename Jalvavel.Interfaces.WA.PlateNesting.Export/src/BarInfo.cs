/*
 * Holds one bar's data for the export. GUID, remark and cast come from the bar's data row, and the
 * program name is filled in later from the nesting result. The debugger display shows the GUID,
 * program name and remark.
 */
using System.Diagnostics;

namespace Jalvavel.Interfaces.WA.PlateNesting.Export
{
	[DebuggerDisplay("BarGuid={this.BarGuid}, PgmName={this.PgmName}, BarRemark={this.BarRemark}")]
	internal class BarInfo
	{
		#region Fields

		/// <summary>
		/// Backs BarCast. When the Cast option is set and this is non-empty, the bar's program is
		/// rewritten before it is copied.
		/// </summary>
		private string castValue;
		private string barGuid;
		private string barRemark;
		private string pgmName;

		#endregion Fields

		#region Properties

		public string BarCast
		{
			get => this.castValue;
			set => this.castValue = value;
		}

		public string BarGuid
		{
			get => this.barGuid;
			set => this.barGuid = value;
		}

		public string BarRemark
		{
			get => this.barRemark;
			set => this.barRemark = value;
		}

		public string PgmName
		{
			get => this.pgmName;
			set => this.pgmName = value;
		}

		#endregion Properties
	}
}
