/*
 * Describes the vehicle class table for the generic Table base and sends its saves to
 * VehicleClass_Factory. It names the table VEHICLE_CLASS, declares four standard columns with
 * VHC_CLS_ID as key and id column, and adds five more columns.
 */
using System.Data.SqlClient;
using System.Data.Common;

namespace NormeLin.Plm.Ship.VehicleClass
{	
	public class VehicleClass_Table : Table<VehicleClass_Row> 
	{
		public VehicleClass_Table(SP_DataTable dt)
			: base(dt)
		{
		}

		public VehicleClass_Table()
			: base()
		{
		}
		/// <summary>
		/// Fixed value 31 for the length of VHC_CLS_NAM.
		/// </summary>
		public static int VHC_CLS_NAM_LENGTH { get { return 31; } }

		protected override void SetDescription()
		{
			this.nomTable = "VEHICLE_CLASS";
			base.CreateStandardColumn(new string[] { "VHC_CLS_ID", "VHC_CLS_NAM", "VHC_CLS_MOD", "VHC_CLS_REQ_SRT" });
			base.CreateKey(new string[] { "VHC_CLS_ID" });
			base.CreateColumn(new string[] { "VHC_CLS_WGT", "VHC_CLS_LEN", "VHC_CLS_VOL", "PLM_RWS_MOD_RWS_ID", "PLM_RWS_CRT_RWS_ID" });
			sChampId = "VHC_CLS_ID";//Ambigüité sur la clé
		}


		protected override void GoFactorySave()
		{
			VehicleClass_Factory.Save(this);
		}
	}
}
