/*
 * Describes the package type table for the generic Table base and sends its saves to
 * PackageType_Factory. The description covers the internal table name, the standard, key and other
 * columns, and the id column. Column name strings and a fixed name length are exposed as static
 * members, so callers need no instance.
 */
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
		/// Fixed value 31 for the length of PKG_TYP_NAM, readable without an instance.
		/// </summary>
		public static int PKG_TYP_NAM_LENGTH { get { return 31; } }

		// Names of the columns the rows read; each is the name of the same spelling.
		public const string CPY_ID = "CPY_ID";
		public const string PKG_CRE_DAT = "PKG_CRE_DAT";
		public const string PKG_CRE_USR = "PKG_CRE_USR";
		public const string PKG_GRS_HGT = "PKG_GRS_HGT";
		public const string PKG_GRS_LEN = "PKG_GRS_LEN";
		public const string PKG_GRS_WDT = "PKG_GRS_WDT";
		public const string PKG_GRS_WGT = "PKG_GRS_WGT";
		public const string PKG_MAX_WGT = "PKG_MAX_WGT";
		public const string PKG_MOD = "PKG_MOD";
		public const string PKG_NET_HGT = "PKG_NET_HGT";
		public const string PKG_NET_LEN = "PKG_NET_LEN";
		public const string PKG_NET_WDT = "PKG_NET_WDT";
		public const string PKG_NET_WGT = "PKG_NET_WGT";
		public const string PKG_NUM = "PKG_NUM";
		public const string PKG_RES_PGM = "PKG_RES_PGM";
		public const string PKG_TAR_WGT = "PKG_TAR_WGT";
		public const string PKG_TYP_ID = "PKG_TYP_ID";
		public const string PKG_TYP_NAM = "PKG_TYP_NAM";
		public const string PKG_UPD_DAT = "PKG_UPD_DAT";
		public const string PKG_UPD_STA = "PKG_UPD_STA";
		public const string PKG_UPD_USR = "PKG_UPD_USR";
		public const string PKG_USR_SID = "PKG_USR_SID";

		/// <summary>
		/// The internal name PACKAGE_TYPE differs from PLM_SHIP_PACKAGE_TYPE, which the factory's
		/// SQL uses.
		/// </summary>
		protected override void SetDescription()
		{
			this.nomTable = "PACKAGE_TYPE";
			base.CreateStandardColumn(new string[] { "PKG_TYP_ID", "PKG_TYP_NAM", "PKG_TYP_MOD", "CPY_ID" });
			base.CreateKey(new string[] { "PKG_TYP_ID" });
			base.CreateColumn(new string[] { "VHC_CLS_ID", "PKG_TYP_LEN", "PKG_TYP_WID", "PKG_TYP_HGT", "FCY_DLT", "FCY_HDT", "FCY_HSP", "FCY_HFC", "PKG_DATA_UPDATE_DATE", "PLM_RWS_MOD_RWS_ID", "PLM_RWS_CRT_RWS_ID" });
			sChampId = "PKG_TYP_ID";//Ambigüité sur la clé
		}


		/// <summary>
		/// Goes through the factory's shared adapter, so what is written depends on the latest
		/// package type load.
		/// </summary>
		protected override void GoFactorySave()
		{
			PackageType_Factory.Save(this);
		}
	}
}
