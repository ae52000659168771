/*
 * Describes the vehicle table for the generic Table base. SetDescription names the database table
 * and id column and declares its columns and key. GoFactorySave routes saves to Vehicle_Factory,
 * which relies on that factory's last adapter.
 */
using System.Data.Common;
using NormeLin.Base.Resource;
namespace NormeLin.Plm.Ship.Vehicle
{
	public class Vehicle_Table : Table<Vehicle_Row>
	{
		public Vehicle_Table(SP_DataTable dt) : base(dt)
		{
		}
		public Vehicle_Table()
		{
		}
        /// <summary>
        /// Both limits are 31 characters, for VHC_NAM and VHC_IMM values.
        /// </summary>
        public static int  VHC_NAM_LENGTH => 31;
        public static int  VHC_IMM_LENGTH => 31;
		protected override void SetDescription()
		{
			nomTable = "TBL_VHC_VEHICULE";
            sChampId = "VHC_ID";
            base.CreateStandardColumn(new string[]
			{
                "RSC_ID","CPY_ID","CST_ID","VHC_COD"
			});
            base.CreateKey(new string[]
			{
				"VHC_ID"
			});
            base.CreateColumn(new string[]
			{
                "VHC_NAM",
                "VHC_CLS_ID",
                "VHC_IMM",
                "VHC_IMM2",
                "VHC_TYP",
                "VHC_MANUAL",
                "VHC_COMMENT",
            });
		}
		/// <summary>
		/// Goes through the factory's shared adapter, so the table should come from the factory's
		/// latest read.
		/// </summary>
		protected override void GoFactorySave()
		{
			Vehicle_Factory.Save(this);
		}
	}
}
