using System.Data.SqlClient;
using System.Data.Common;

namespace NormeLin.Plm.Ship.PackageType
{
	public class PackageType_Table : Table<PackageType_Row> 
    {
		public PackageType_Table(SP_DataTable dt)
			: base(dt)
		{
		}

		public PackageType_Table()
			: base()
		{
		}
		/// <summary>
		/// Maximum length allowed for a package type name.
		/// </summary>
		public static int PKG_TYP_NAM_LENGTH { get { return 31; } }

		protected override void SetDescription()
		{
			this.nomTable = "PACKAGE_TYPE";
			base.CreateStandardColumn(new string[] { "PKG_TYP_ID", "PKG_TYP_NAM", "PKG_TYP_MOD", "CPY_ID" });
			base.CreateKey(new string[] { "PKG_TYP_ID" });
			base.CreateColumn(new string[] { "VHC_CLS_ID", "PKG_TYP_LEN", "PKG_TYP_WID", "PKG_TYP_HGT", "FCY_DLT", "FCY_HDT", "FCY_HSP", "FCY_HFC", "PKG_DATA_UPDATE_DATE", "PLM_RWS_MOD_RWS_ID", "PLM_RWS_CRT_RWS_ID" });
			// The id column is named again here because the key alone is ambiguous for the base
			// class.
			sChampId = "PKG_TYP_ID";//Ambigüité sur la clé
		}


		protected override void GoFactorySave()
		{
			PackageType_Factory.Save(this);
		}
	}
}
