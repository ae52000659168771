/*
 * Gives named, untyped access to the columns of one vehicle class row through the base Row
 * indexer, so each getter returns object and callers cast it. SetDefaultValue puts zero in the
 * length, weight, volume and mode columns and leaves the id and name as they were.
 */
using System.Data;


namespace NormeLin.Plm.Ship.VehicleClass
{
	[System.Diagnostics.DebuggerDisplay("VHC_CLS_ID={this.VHC_CLS_ID}, VHC_CLS_NAM={this.VHC_CLS_NAM}")]
	public class VehicleClass_Row : Row
	{
	
		public object VHC_CLS_ID
		{
			get { return this["VHC_CLS_ID"]; }
			set { this["VHC_CLS_ID"] = value; }
		}		

		public object VHC_CLS_NAM
		{
			get { return this["VHC_CLS_NAM"]; }
			set { this["VHC_CLS_NAM"] = value; }
		}		

		public object VHC_CLS_MOD
		{
			get { return this["VHC_CLS_MOD"]; }
			set { this["VHC_CLS_MOD"] = value; }
		}
		
		public object VHC_CLS_WGT
		{
			get { return this["VHC_CLS_WGT"]; }
			set { this["VHC_CLS_WGT"] = value; }
		}		

		public object VHC_CLS_LEN
		{
			get { return this["VHC_CLS_LEN"]; }
			set { this["VHC_CLS_LEN"] = value; }
		}		

		public object VHC_CLS_VOL
		{
			get { return this["VHC_CLS_VOL"]; }
			set { this["VHC_CLS_VOL"] = value; }
		}				
		

		#region Constructeurs
		public VehicleClass_Row(DataRow dtRow)
			: base(dtRow)
		{
		}

		public VehicleClass_Row (DataTable dt)
			: base(dt)
		{
		}

		/// <summary>
		/// The table also declares VHC_CLS_REQ_SRT, which gets no property or default here.
		/// </summary>
		public override void SetDefaultValue()
		{
			this.VHC_CLS_LEN = 0;
			this.VHC_CLS_WGT = 0;
			this.VHC_CLS_VOL = 0;
			this.VHC_CLS_MOD = 0;
		}		
		#endregion
	}
}
